/*
 * Converts doubles to strings and back for WPF bindings, returning "0" or 0 whenever a conversion
 * throws.
 */
using System;
using System.Windows.Data;

namespace WelreTro.Components
{
    [ValueConversion(typeof(double), typeof(String))]
    public class DoubleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value throws here, so it displays as "0".
                return value.ToString();
            }
            catch (Exception)
            {
                return "0";
            }
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Parsing uses the current thread culture, not the culture argument; a non-string
                // value or unparsable text yields 0.
                return Double.Parse((string)value);
            }
            catch (Exception)
            {
                return 0D;
            }
            
        }
    }
}
