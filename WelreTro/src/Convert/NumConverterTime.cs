/*
 * Turns a number of hours into text in hours and minutes, reading the two formatted decimal digits
 * as hundredths of an hour.
 */
namespace WelreTro.Convert
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class NumConverterTime : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strResult = string.Empty;
            // The N format rounds to two decimals using the current culture's separators; zero
            // returns an empty string.
            string strHours = decimal.Parse(value.ToString()).ToString("N");
            if (strHours.Equals("0.00"))
            {
                return strResult;
            }
            int iIndex = strHours.IndexOf(".");
            int iHours = int.Parse(strHours.Substring(0, iIndex));
            // Hundredths times 0.6 give minutes: 1.5 formats as 1.50 and gives 1 hour 30 minutes,
            // 0.25 gives only 15 minutes, and 2 gives only 2 hours.
            double dMinutes = int.Parse(strHours.Substring(iIndex + 1)) * 0.6;
            if ((iHours > 0) && (dMinutes > 0.0))
            {
                return string.Format("{0}小时{1}分钟", iHours, dMinutes);
            }
            if ((iHours == 0) && (dMinutes > 0.0))
            {
                return string.Format("{0}分钟", dMinutes);
            }
            if ((iHours > 0) && (dMinutes <= 0.0))
            {
                return string.Format("{0}小时", iHours);
            }
            // Negative values reach this return, because every branch above needs hours of 0 or
            // more.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
