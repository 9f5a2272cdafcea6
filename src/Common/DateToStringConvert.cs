/*
 * Turns a numeric date value into dash-separated text for one-way WPF binding. The value is read
 * as an integer, and zero becomes empty text. Shorter values are left-padded with zeros to eight
 * digits, and dashes are placed after the fourth and sixth digits.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alnonex.Plugins.FundFlow.Common
{
    public class DateToStringConvert : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string date = value.ToString();
            // Text that is not a number makes Convert.ToInt32 throw, so only digit strings are
            // expected here.
            if (System.Convert.ToInt32(date) == 0) return "";
            switch (date.Length)
            {
                case 1:
                    date = "0000000" + date;
                    break;
                case 2:
                    date = "000000" + date;
                    break;
                case 3:
                    date = "00000" + date;
                    break;
                case 4:
                    date = "0000" + date;
                    break;
                case 5:
                    date = "000" + date;
                    break;
                case 6:
                    date = "00" + date;
                    break;
                case 7:
                    date = "0" + date;
                    break;
                default:
                    break;
            }
            // Inserting at index 6 before index 4 keeps the first insertion point unshifted; 12345
            // pads to 00012345 and ends as 0001-23-45.
            date = date.Insert(6, "-");
            date = date.Insert(4, "-");
            return date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
