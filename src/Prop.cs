/*
 * Generic bindable holder for one value. Every set of Value, even to an equal value, raises
 * PropertyChanged for Value, so WPF bindings refresh.
 */
using System.ComponentModel;

namespace ToolConfig
{
    public class Prop<T> : INotifyPropertyChanged
    {
        T _value;
        public T Value
        {
            get => _value;
            set
            {
                _value = value;
                NotifyPropertyChanged(nameof(Value));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        internal void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
