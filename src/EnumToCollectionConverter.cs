/*
 * WPF value converter that doubles as a XAML markup extension: it turns an enum value into the
 * list of values and descriptions of that enum's type, built by EnumHelper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace ToolConfig
{
    [ValueConversion(typeof(Enum), typeof(IEnumerable<ValueDescription>))]
    public class EnumToCollectionConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            // Only the runtime type of value is used, so the bound value itself is ignored, and a
            // null value throws here.
            return EnumHelper.GetAllValuesAndDescriptions(value.GetType());
        }
        public object ConvertBack(object value, Type targetType,
                                 object parameter, CultureInfo culture)
        {
            return null;
        }
        /// <summary>
        /// Returning this lets XAML use the converter inline without declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
