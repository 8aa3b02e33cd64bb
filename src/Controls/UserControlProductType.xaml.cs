/*
 * Product types use the same load and save pair as the other grid screens: Fill replaces the rows
 * with the hub's list, and Save sends every row back at once.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ToolConfig.SignalR;
using ToolConfig.SignalR.Models;

namespace ToolConfig.Controls;

/// <summary>
/// The connected locker's product types: loaded from its hub, edited in the grid, saved back.
/// </summary>
public partial class UserControlProductType : UserControl
{
    public ObservableCollection<ProductType> ProductTypes { get; } = new ObservableCollection<ProductType>();

    public UserControlProductType()
    {
        InitializeComponent();
        DataContext = this;
    }

    private async void Load(object sender, RoutedEventArgs e)
    {
        // Loading again throws away edits not yet saved, since Fill clears the rows first.
        await LockerScreens.Fill(ProductTypes, LockerHubClient.Instance.GetProductTypesAsync);
    }

    private async void Save(object sender, RoutedEventArgs e)
    {
        if (LockerScreens.LockerConnected())
            await LockerHubClient.Instance.UpdateProductTypesAsync(ProductTypes.ToList());
    }
}
