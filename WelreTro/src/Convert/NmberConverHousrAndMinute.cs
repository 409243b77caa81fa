/*
 * Formats a 0 to 100 slider value as an hh:mm time of day.
 */
namespace WelreTro.Convert
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class NmberConverHousrAndMinute : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int iValue = int.Parse(value.ToString());
            // 100 units is a full day, which TimeSpan would print with a day part, so it maps to
            // 23:59 instead.
            if (iValue == 100)
            {
                return string.Format("{0}:{1}", 23, 59);
            }
            // Each unit is 14.4 minutes: 50 gives 43200 seconds, TimeSpan prints 12:00:00, and the
            // first five characters give 12:00.
            int iSeconds = int.Parse(Math.Floor((iValue * 14.4) * 60.0).ToString());
            TimeSpan objSpan = new TimeSpan(0, 0, iSeconds);
            string strTime = objSpan.ToString();
            return strTime.Substring(0, 5);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
