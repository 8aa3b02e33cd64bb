/*
 * Main window that builds a side menu of four sections, each holding sub-entries tied to a screen
 * control, and swaps the visible screen in its main panel. Each UserControlMenuItem receives this
 * window so it can call SwitchScreen with the control it should show. All screen controls are
 * created up front in the constructor.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ToolConfig.Controls;
using ToolConfig.ViewModel;

namespace ToolConfig
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            var lockerItems = new List<SubItem>()
            {
                new SubItem("Config", new UserControlLockerAdd())
            };
            var userItems = new List<SubItem>()
            {
                new SubItem("List", new UserControlUserList())
            };
            var eventItems = new List<SubItem>()
            {
                new SubItem("List", new UserControlEventsList()),
                new SubItem("Export", new UserControlExport())
            };
            var productItems = new List<SubItem>()
            {
                new SubItem("Types", new UserControlProductType()),
                new SubItem("List", new UserControlProductList())
            };
            var lockerMenu = new ItemMenu("Locker", lockerItems, MaterialDesignThemes.Wpf.PackIconKind.Locker);
            var menuEvents = new ItemMenu("Events", eventItems, MaterialDesignThemes.Wpf.PackIconKind.Event);
            var menuProducts = new ItemMenu("Products", productItems, MaterialDesignThemes.Wpf.PackIconKind.TagAdd);
            var menuUsers = new ItemMenu("Users", userItems, MaterialDesignThemes.Wpf.PackIconKind.Employees);
            // The order of these Add calls sets the order of the sections in the menu panel.
            Menu.Children.Add(new UserControlMenuItem(lockerMenu, this));
            Menu.Children.Add(new UserControlMenuItem(menuEvents, this));
            Menu.Children.Add(new UserControlMenuItem(menuProducts, this));
            Menu.Children.Add(new UserControlMenuItem(menuUsers, this));
        }

        internal void SwitchScreen(object sender)
        {
            // A sender that is not a UserControl makes this cast throw, while a null sender passes
            // the cast and is then skipped by the check.
            UserControl control = (UserControl)sender;
            if (control != null)
            {
                // Clearing first keeps exactly one screen in the panel at a time.
                StackPanelMain.Children.Clear();
                StackPanelMain.Children.Add(control);
            }
        }
    }
}
