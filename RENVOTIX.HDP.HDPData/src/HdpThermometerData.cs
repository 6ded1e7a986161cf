/*
 * Holds thermometer readings, a manager that parses them from a byte buffer into year and
 * timestamp buckets, and three WPF value converters that show a double with zero, one or two
 * decimals. Unset values are double.MinValue or int.MinValue, and each converter turns
 * double.MinValue into an empty string, so a reading that was never filled in displays as blank.
 */
using System;

namespace RENVOTIX.HDP.HDPData
{
    /// <summary>
    /// Thermometer measurement result
    /// </summary>
    public class HdpThermometerData : HdpDataBase
    {
        #region properties
        /// <summary>
        /// temperature value
        /// </summary>
        public double Temperature { get; set; }

        /// <summary>
        /// Temperature measurement type
        /// </summary>
        public int TempType { get; set; }

        /// <summary>
        /// Temperature measurement unit
        /// </summary>
        public int TempUnit { get; set; }

        #endregion

        /// <summary>
        /// MinValue marks "not set", the same sentinel the converters test for.
        /// </summary>
        public HdpThermometerData()
        {
            Temperature = double.MinValue;
            TempType = int.MinValue;
            TempUnit = int.MinValue;
        }

    }

    /// <summary>
    /// Thermometer datas manager
    /// </summary>
    public class HdpTmDataManager : HdpDataManager
    {
        public HdpTmDataManager()
        {
        }

        /// <summary>
        /// add/overwirte from buffer
        /// </summary>
        /// <param name="buffer"></param>
        protected override void AddItems(byte[] buffer)
        {
            int Offset = 0;
            while (Offset < buffer.Length)
            {
                HdpThermometerData item = new HdpThermometerData();
                // ParseBytes returns the number of bytes read, so Offset moves to the start of the
                // next record.
                Offset += item.ParseBytes(buffer, Offset);

                //add/overwrite current data
                int tmpYear = item.dateTime.Year;
                DateTime tmpDate = item.dateTime;

                if (DataDict.ContainsKey(tmpYear))
                {
                    // Readings with the same timestamp are appended to one list. A year not seen
                    // before gets a SortedDictionary, so its timestamps stay in ascending order.
                    if (DataDict[tmpYear].ContainsKey(tmpDate))
                        DataDict[tmpYear][tmpDate].Add(item);
                    else
                        DataDict[tmpYear].Add(tmpDate, new System.Collections.Generic.List<HdpDataBase> { item });
                }
                else
                    DataDict.Add(tmpYear, new System.Collections.Generic.SortedDictionary<DateTime, System.Collections.Generic.IList<HdpDataBase>> { { tmpDate, new System.Collections.Generic.List<HdpDataBase> { item } } });
            }
        }

        /// <summary>
        /// get data type
        /// </summary>
        /// <returns></returns>
        protected override DataType GetDataType()
        {
            // Tags everything this manager holds as body temperature data.
            return DataType.BodyTemperature;
        }
    }

    /// <summary>
    /// data format Double0
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(double), typeof(string))]
    public class Double0Converter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing requires a boxed double; an int or any other boxed type throws
            // InvalidCastException.
            double dvalue = (double)value;
            if (dvalue == double.MinValue)
                return string.Empty;
            // Adds 0.5 and truncates toward zero: 36.5 gives 37 and 36.4 gives 36.
            return ((int)(dvalue + 0.5)).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Display only: every input converts back to null.
            return null;
        }
    }

    /// <summary>
    /// data format Double1
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(double), typeof(string))]
    public class Double1Converter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double dvalue = (double)value;
            if (dvalue == double.MinValue)
                return string.Empty;
            // Adds half of the last shown digit, then cuts the string one digit after the point.
            // 36.66 gives "36.71", cut to "36.7". ToString uses the current culture, so the point
            // looked for is that culture's decimal separator.
            string avalue = (dvalue + 0.05).ToString();
            int dotIndex = avalue.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // If the string has no separator, for example when the sum is a whole number, it is
            // returned as is.
            if (dotIndex < 0)
                return avalue;
            // Keeps the separator and one digit after it; Math.Min stops Substring from running
            // past the end of the string.
            return avalue.Substring(0, Math.Min(avalue.Length, dotIndex + 2));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// data format Double2
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(double), typeof(string))]
    public class Double2Converter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double dvalue = (double)value;
            if (dvalue == double.MinValue)
                return string.Empty;
            // Adds half of the second decimal before cutting: 36.666 becomes 36.671, which is cut
            // to "36.67".
            string avalue = (dvalue + 0.005).ToString();
            int dotIndex = avalue.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (dotIndex < 0)
                return avalue;
            // Math.Min matters when fewer than two digits follow the separator: "37.1" has length
            // 4 and dotIndex + 3 is 5, so the whole string "37.1" is returned.
            return avalue.Substring(0, Math.Min(avalue.Length, dotIndex + 3));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
