/*
 * Menu view models: an ItemMenu is a section with a header, an icon and sub-entries, and each
 * SubItem pairs a label with the screen control it shows. Properties are set only through the
 * constructors and are read-only from outside.
 */
using MaterialDesignThemes.Wpf;
using System.Collections.Generic;
using System.Windows.Controls;

namespace ToolConfig.ViewModel
{
    public class ItemMenu
    {
        public ItemMenu(string header, List<SubItem> subItems, PackIconKind icon)
        {
            Header = header;
            SubItems = subItems;
            Icon = icon;
        }
        public string Header { get; private set; }
        public PackIconKind Icon { get; private set; }
        public List<SubItem> SubItems { get; private set; }
        public UserControl Screen { get; private set; }
    }

    public class SubItem
    {
        /// <summary>
        /// screen defaults to null, which gives an entry with no control.
        /// </summary>
        public SubItem(string name, UserControl screen = null)
        {
            Name = name;
            Screen = screen;
        }
        public string Name { get; private set; }
        public UserControl Screen { get; private set; }
    }
}
