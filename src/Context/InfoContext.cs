using System.Collections.ObjectModel;
using ToolConfig.Models;

namespace ToolConfig.Context
{
    /// <summary>
    /// State shared by the whole program: the known lockers and the one connected to.
    /// </summary>
    public static class InfoContext
    {
        public static ObservableCollection<LockerModel> Lockers { get; } = new ObservableCollection<LockerModel>();

        public static Prop<LockerModel> ConnectedLocker { get; } = new Prop<LockerModel>();
    }
}
