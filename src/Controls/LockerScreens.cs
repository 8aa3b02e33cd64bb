using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using ToolConfig.SignalR;

namespace ToolConfig.Controls;

/// <summary>
/// What the screens share: no hub call is made until a locker is connected.
/// </summary>
internal static class LockerScreens
{
    internal static bool LockerConnected()
    {
        if (LockerHubClient.Instance.IsConnected())
            return true;
        MessageBox.Show("Select a locker first (Locker / Config).");
        return false;
    }

    /// <summary>
    /// Replaces the rows with what the hub returns.
    /// </summary>
    internal static async Task Fill<T>(ObservableCollection<T> rows, Func<Task<List<T>?>> get)
    {
        if (!LockerConnected())
            return;
        rows.Clear();
        foreach (var row in await get() ?? new List<T>())
            rows.Add(row);
    }
}
