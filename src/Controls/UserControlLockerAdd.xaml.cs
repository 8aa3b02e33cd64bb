using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using ToolConfig.Models;
using ToolConfig.Context;

namespace ToolConfig.Controls;

/// <summary>
/// UserControlLockerAdd.xaml 的交互逻辑
/// </summary>
public partial class UserControlLockerAdd : UserControl
{
    /// <summary>
    /// Holds whatever InfoContext.Lockers returns at construction, so Remove, Clear and Select act
    /// on that collection.
    /// </summary>
    public ObservableCollection<LockerModel> LockerList { get; }

    public UserControlLockerAdd()
    {
        InitializeComponent();
        LockerList = InfoContext.Lockers;

        // Bindings in the XAML resolve against this control, so they can reach LockerList.
        DataContext = this;
    }


    private void Remove(object sender, System.EventArgs e)
    {
        if (DataGridLockers.SelectedIndex != -1)
        {
            // Skips removal when the selected index is past the end of the list.
            if (DataGridLockers.SelectedIndex < LockerList.Count)
                LockerList.RemoveAt(DataGridLockers.SelectedIndex);

            return;
        }
    }

    private void Clear(object sender, System.EventArgs e)
    {
        LockerList.Clear();
    }


    private void Select(object sender, System.EventArgs e)
    {
        // With no row selected (-1), no flags change and ConnectedLocker keeps its value.
        if (DataGridLockers.SelectedIndex != -1)
        {
            // With four lockers and row 2 selected, only locker 2 gets Selected true and becomes
            // ConnectedLocker; the others are cleared.
            for (int i = 0; i < LockerList.Count; i++)
            {
                var locker = LockerList.ElementAt(i);

                if (i == DataGridLockers.SelectedIndex)
                {
                    locker.Selected = true;

                    InfoContext.ConnectedLocker.Value = locker;
                }
                else
                {
                    locker.Selected = false;
                }
            }
        }

    }

}
