using System.Windows;
using System.Windows.Controls;
using ToolConfig.ViewModel;

namespace ToolConfig.Controls;

/// <summary>
/// One menu group: its icon and header, and a button per sub-item that switches to its screen.
/// </summary>
public partial class UserControlMenuItem : UserControl
{
    private readonly MainWindow _context;

    public UserControlMenuItem(ItemMenu itemMenu, MainWindow context)
    {
        InitializeComponent();
        _context = context;
        DataContext = itemMenu;
    }

    // A button, unlike a list selection, fires again when the same entry is chosen twice.
    private void Choose(object sender, RoutedEventArgs e)
    {
        _context.SwitchScreen(((SubItem)((FrameworkElement)sender).DataContext).Screen);
    }
}
