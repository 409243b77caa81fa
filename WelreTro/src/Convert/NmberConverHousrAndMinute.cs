namespace WelreTro.Convert
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The input is a position from 0 to 100 across one day, shown as hh:mm.
    /// </summary>
    public class NmberConverHousrAndMinute : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int num = int.Parse(value.ToString());
            // 100 would be a full 24 hours, which TimeSpan prints as a day, so it is capped at
            // 23:59.
            if (num == 100)
            {
                return string.Format("{0}:{1}", 0x17, 0x3b);
            }
            // Each step is 1440/100 = 14.4 minutes. For example, 50 gives 43200 seconds, which
            // shows as "12:00".
            int num2 = int.Parse(Math.Floor((double)((num * 14.4) * 60.0)).ToString());
            TimeSpan span = new TimeSpan(0, 0, num2);
            string str = span.ToString();
            return str.Substring(0, 5);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
