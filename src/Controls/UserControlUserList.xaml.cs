/*
 * Users are loaded into the grid through LockerScreens.Fill and saved back as one full list, each
 * step only once a locker is connected.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ToolConfig.SignalR;
using ToolConfig.SignalR.Models;

namespace ToolConfig.Controls;

/// <summary>
/// The connected locker's users: loaded from its hub, edited in the grid, saved back.
/// </summary>
public partial class UserControlUserList : UserControl
{
    public ObservableCollection<UserModel> Users { get; } = new ObservableCollection<UserModel>();

    public UserControlUserList()
    {
        InitializeComponent();
        DataContext = this;
    }

    private async void Load(object sender, RoutedEventArgs e)
    {
        await LockerScreens.Fill(Users, LockerHubClient.Instance.GetUsersAsync);
    }

    private async void Save(object sender, RoutedEventArgs e)
    {
        // ToList hands the hub a new List holding the grid's rows, and that list replaces the
        // locker's whole user list.
        if (LockerScreens.LockerConnected())
            await LockerHubClient.Instance.UpdateUsersAsync(Users.ToList());
    }
}
