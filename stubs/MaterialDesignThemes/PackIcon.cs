// Stand-in for the MaterialDesignThemes package, which no registry here serves: the icon kinds
// that MainWindow names and a PackIcon whose Kind can be bound. It draws nothing (no icon art).
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Locker, Event, TagAdd, Employees
    }

    public class PackIcon : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(PackIconKind), typeof(PackIcon));

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
