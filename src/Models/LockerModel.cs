using System.ComponentModel;

namespace ToolConfig.Models
{
    /// <summary>
    /// A locker from appsettings.json. Endpoint is the URL of its hub.
    /// </summary>
    public class LockerModel : INotifyPropertyChanged
    {
        bool _selected;

        public string? Name { get; set; }

        public string? Endpoint { get; set; }

        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
