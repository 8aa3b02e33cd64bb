/*
 * Export first requires both dates, then a connected locker. It then fetches the report text over
 * the hub and writes it to the file picked in a save dialog.
 */
using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ToolConfig.SignalR;

namespace ToolConfig.Controls;

/// <summary>
/// Writes the connected locker's report for a date range to a file the user picks.
/// </summary>
public partial class UserControlExport : UserControl
{
    public UserControlExport()
    {
        InitializeComponent();
        DataContext = this;
    }

    private async void Export(object sender, RoutedEventArgs e)
    {
        if (Start.SelectedDate is not { } start || End.SelectedDate is not { } end)
        {
            MessageBox.Show("Pick a start and an end date.");
            return;
        }
        if (!LockerScreens.LockerConnected())
            return;
        // The report is fetched before the dialog opens, so cancelling the dialog just drops it.
        var report = await LockerHubClient.Instance.GetReportsAsync(start, end);
        var dialog = new SaveFileDialog { Filter = "CSV|*.csv", FileName = "report.csv" };
        if (dialog.ShowDialog() == true)
            File.WriteAllText(dialog.FileName, report);
    }
}
