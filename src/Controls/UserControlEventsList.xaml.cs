using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ToolConfig.Models;
using ToolConfig.SignalR;

namespace ToolConfig.Controls;

/// <summary>
/// The connected locker's deposit and retrieval events, searched by text and by a date range.
/// </summary>
public partial class UserControlEventsList : UserControl
{
    public ObservableCollection<Event> Events { get; } = new ObservableCollection<Event>();

    public UserControlEventsList()
    {
        InitializeComponent();
        DataContext = this;
    }

    private async void Search(object sender, RoutedEventArgs e)
    {
        await LockerScreens.Fill(Events, () => LockerHubClient.Instance.GetEventsAsync(SearchText.Text, Start.SelectedDate, End.SelectedDate));
    }
}
