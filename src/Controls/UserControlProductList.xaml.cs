/*
 * Load fills the grid from the connected locker's hub, and Save sends the grid's rows back. Both
 * stop with a message when no locker is connected.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ToolConfig.SignalR;
using ToolConfig.SignalR.Models;

namespace ToolConfig.Controls;

/// <summary>
/// The connected locker's products: loaded from its hub, edited in the grid, saved back.
/// </summary>
public partial class UserControlProductList : UserControl
{
    public ObservableCollection<Product> Products { get; } = new ObservableCollection<Product>();

    public UserControlProductList()
    {
        InitializeComponent();
        DataContext = this;
    }

    private async void Load(object sender, RoutedEventArgs e)
    {
        await LockerScreens.Fill(Products, LockerHubClient.Instance.GetProductsAsync);
    }

    private async void Save(object sender, RoutedEventArgs e)
    {
        // The whole list is sent and replaces the hub's list, so rows deleted in the grid are gone
        // after saving.
        if (LockerScreens.LockerConnected())
            await LockerHubClient.Instance.UpdateProductsAsync(Products.ToList());
    }
}
