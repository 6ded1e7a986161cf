/*
 * Single-value converters used by the graph window. They map a bool to an inverted Visibility, a
 * cardio fitness record to a visibility based on whether it has session data, an int list to
 * comma-separated text, and blood pressure status flags to localized labels separated by line
 * breaks. Each ConvertBack returns null, so these converters are meant only for one-way bindings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RENVOTIX.HDP.HDPData;
using System.Windows.Data;
using System.Globalization;

namespace RENVOTIX.HDP.UI
{
	[ValueConversion(typeof(bool), typeof(Visibility))]
	public class PopupVisibileConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The unboxing cast requires a non-null bool. True hides the element and false shows
			// it.
			bool val = (bool)value;
			if (val == true)
				return Visibility.Hidden;
			else
				return Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
	[ValueConversion(typeof(HdpCardioFitnessEx), typeof(Visibility))]
	public class SessionListVisibileConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			HdpCardioFitnessEx fitness = value as HdpCardioFitnessEx;
			if (fitness != null)
			{
				// A null value, a value of another type, or a null or empty sdataList all give
				// Collapsed, which frees the layout space, unlike Hidden.
				if(fitness.sdataList == null || fitness.sdataList.Count == 0)
					return Visibility.Collapsed;
				else
					return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
	[ValueConversion(typeof(List<int>), typeof(string))]
	public class ListOfIntConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value, or a value that is not a List<int>, becomes an empty list and produces
			// an empty string.
			List<int> intList = value as List<int> ?? new List<int>();
			StringBuilder sb = new StringBuilder();
			foreach (var item in intList)
			{
				sb.Append(item.ToString());
				sb.Append(",");
			}
			// The trailing comma is trimmed. For example, [3,7] builds "3,7," and returns "3,7",
			// and [5] gives "5".
			if(sb.Length > 1)
				sb = sb.Remove(sb.Length-1,1);
			return sb.ToString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
	[ValueConversion(typeof(HdpBloodPressureData), typeof(string))]
	public class MeasureStatusConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value gives an empty string, not the normal label.
			if (value == null)
				return string.Empty;
			HdpBloodPressureData pData = value as HdpBloodPressureData;
			StringBuilder sb = new StringBuilder();
			string str = string.Empty;
			if (pData.BodyMoved())
			{
				// A line break is added only when a label is already present, so [moved, irregular
				// pulse] gives two lines with no leading break. Labels always appear in the order
				// checked here.
				if (sb.Length > 0)
					sb.Append(Environment.NewLine);
				str = Application.Current.FindResource("Label_Moved") as string;
				sb.Append(str);
			}
			if (pData.CuffNotFit())
			{
				if (sb.Length > 0)
					sb.Append(Environment.NewLine);
				str = Application.Current.FindResource("Label_Cuff_Loose") as string;
				sb.Append(str);
			}
			if (pData.IrregularPulse())
			{
				if (sb.Length > 0)
					sb.Append(Environment.NewLine);
				str = Application.Current.FindResource("Label_Irregular_Pulse") as string;
				sb.Append(str);
			}
			if (pData.LowPulseRate())
			{
				if (sb.Length > 0)
					sb.Append(Environment.NewLine);
				str = Application.Current.FindResource("Label_Less_Lower") as string;
				sb.Append(str);
			}
			if (pData.HighPulseRate())
			{
				if (sb.Length > 0)
					sb.Append(Environment.NewLine);
				str = Application.Current.FindResource("Label_Exceed_Upper") as string;
				sb.Append(str);
			}
			if (pData.IncorrectMeasurePos())
			{
				if (sb.Length > 0)
					sb.Append(Environment.NewLine);
				str = Application.Current.FindResource("Label_Improper_Pos") as string;
				sb.Append(str);
			}
            // When no flag is set, the single normal label is returned.
            if (sb.Length == 0)
            {
                str = Application.Current.FindResource("Label_Normal") as string;
                sb.Append(str);
            }
			return sb.ToString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			////-- We don't need this
			return null;
		}
	}
}
