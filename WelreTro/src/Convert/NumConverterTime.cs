namespace WelreTro.Convert
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Formats a decimal count of hours as Chinese text for hours and minutes. The two digits after
    /// the point are hundredths of an hour. For example, 1.50 gives 1 hour and 30 minutes.
    /// </summary>
    public class NumConverterTime : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = string.Empty;
            string str2 = decimal.Parse(value.ToString()).ToString("N");
            // Zero hours shows as an empty string rather than "0 minutes".
            if (str2.Equals("0.00"))
            {
                return str;
            }
            int index = str2.IndexOf(".");
            int num2 = int.Parse(str2.Substring(0, index).ToString());
            // Hundredths times 0.6 give minutes. For example, "25" becomes 15 minutes.
            double num3 = int.Parse(str2.Substring(index + 1).ToString()) * 0.6;
            if ((num2 > 0) && (num3 > 0.0))
            {
                return string.Format("{0}小时{1}分钟", num2, num3);
            }
            if ((num2 == 0) && (num3 > 0.0))
            {
                return string.Format("{0}分钟", num3);
            }
            if ((num2 > 0) && (num3 <= 0.0))
            {
                return string.Format("{0}小时", num2);
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
