using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using RENVOTIX.HDP.HDPData;
using NativeAdapter;

namespace RENVOTIX.HDP.UI
{
	[ValueConversion(typeof(int), typeof(string))]
	public class UnitTypeConverter : IValueConverter
	{
		/// <summary>
		/// Takes a unit code as an int or a UnitType. A code without a symbol, such as the
		/// int.MinValue of a reading that has no unit, gives an empty string.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			switch ((UnitType)System.Convert.ToInt32(value))
			{
				case UnitType.UNIT_PERCENTAGE: return "%";
				case UnitType.UNIT_METRE: return "m";
				case UnitType.UNIT_CM: return "cm";
				case UnitType.UNIT_FOOT: return "ft";
				case UnitType.UNIT_INCH: return "in";
				case UnitType.UNIT_L: return "L";
				case UnitType.UNIT_G: return "g";
				case UnitType.UNIT_KG: return "kg";
				case UnitType.UNIT_MG: return "mg";
				case UnitType.UNIT_POUND: return "lb";
				case UnitType.UNIT_MGPERDL: return "mg/dL";
				case UnitType.UNIT_SEC: return "s";
				case UnitType.Time_Millisecond: return "ms";
				case UnitType.UNIT_MIN: return "min";
				case UnitType.UNIT_HOUR: return "h";
				case UnitType.UNIT_DAY: return "d";
				case UnitType.UNIT_YEAR: return "y";
				case UnitType.BeatPerMinutes: return "bpm";
				case UnitType.UNIT_KPA: return "kPa";
				case UnitType.UNIT_MMHG: return "mmHg";
				case UnitType.UNIT_J: return "J";
				case UnitType.UNIT_KJ: return "kJ";
				case UnitType.UNIT_WATT: return "W";
				case UnitType.UNIT_FAHRENHEIT: return "°F";
				case UnitType.UNIT_MMOLPERL: return "mmol/L";
				case UnitType.UNIT_CENTIGRADE: return "°C";
				case UnitType.UNIT_MPH: return "m/min";
				case UnitType.UNIT_STEPLEN: return "step";
				case UnitType.UNIT_FPS: return "ft/min";
				case UnitType.UNIT_KPS: return "in/min";
				case UnitType.UNIT_MPS: return "step/min";
				case UnitType.UNIT_CAL: return "cal";
				case UnitType.UNIT_KCAL: return "kcal";
				default: return string.Empty;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
	[ValueConversion(typeof(ViewType), typeof(string))]
	public class GraphLabelTextConverter : IValueConverter
	{
		/// <summary>
		/// The view's name in the current language, kept under the ViewType member's name, such
		/// as "BloodPressureView".
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Application.Current.FindResource(value.ToString()) as string;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
	[ValueConversion(typeof(string), typeof(string))]
	public class TextConverter : IValueConverter
	{
		/// <summary>
		/// The text that the current language keeps under the given key, such as "unit", "kg" or
		/// "lb".
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Application.Current.FindResource(value) as string;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
}
