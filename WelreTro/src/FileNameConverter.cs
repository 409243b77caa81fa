/*
 * Shortens bound text for display and restores it on the way back. Convert cuts strings longer
 * than seven characters to their first seven plus "..." and remembers the full string. ConvertBack
 * swaps any text ending in "..." for that remembered string.
 */
using System;
using System.Windows.Data;

namespace WelreTro
{
    //字符转换
    [ValueConversion(typeof(string), typeof(string))]
    public class FileNameConverter : IValueConverter
    {
        //截断前的全名，供ConvertBack还原
        private string strFullName;

        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws here, since ToString is called without a check.
            String strResult = value.ToString();
            // For example, "ReportFinal.doc" (15 characters) becomes "ReportF...", while a value
            // of exactly 7 characters passes through unchanged.
            if (strResult.Length > 7)
            {
                strFullName = strResult;
                return (string.Format("{0}...", strResult.Substring(0, 7)));
            }
            else
                return strResult;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            String name = value.ToString();
            // The field holds only the most recently truncated string, so one instance serving
            // several bindings returns whichever was converted last, or null if none has been
            // truncated yet.
            if (name.EndsWith("..."))
                name = strFullName;
            return name;
        }
    }
}
