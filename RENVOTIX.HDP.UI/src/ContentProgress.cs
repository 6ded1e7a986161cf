/*
 * Three multi-value converters that read the bound values as consecutive groups of four booleans.
 * Each converter looks for the first group whose first flag is false and that has a false flag
 * among its other three. VisibleConverter only reports whether such a group exists.
 * NextContentConverter and LastContentConverter return a localized week, month or year string,
 * chosen by the first false flag in that group. The array must hold a multiple of four bool
 * values, or the casts and indexing fail. ConvertBack throws, so these converters support only
 * one-way bindings.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using RENVOTIX.HDP.HDPData;


namespace RENVOTIX.HDP.UI
{
	/// <summary>
	/// Determine whether a tip visible or not
	/// </summary>
	public class VisibleConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			int i = 0;
			int stepLen = 4;
			// The loop steps in groups of four. For example, values [true,false,false,false,
			// false,true,false,true] skip group 0 and match group 1.
			while (i < values.Length)
			{
				// A group whose first flag is true never matches, whatever the other three flags
				// are.
				if ((bool)values[i] == false)
				{
					if ((bool)values[i + 1] == false
						|| (bool)values[i + 2] == false
						|| (bool)values[i + 3] == false)
					{
						return Visibility.Visible;
					}
				}
				i += stepLen;
			}
			// An empty array, or one with no matching group, hides the tip.
			return Visibility.Hidden;
		}

		public object[] ConvertBack(object values, Type[] targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}


	}
	/// <summary>
	/// Determine next content to show in toolbar
	/// </summary>
	public class NextContentConverter : IMultiValueConverter
	{

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			int i = 0;
			int stepLen = 4;
			while (i < values.Length)
			{
				if ((bool)values[i] == false)
				{
					if ((bool)values[i + 1] == false
						|| (bool)values[i + 2] == false
						|| (bool)values[i + 3] == false)
					{
						// The break leaves i at the start of the matching group, and the code
						// below reads that group's flags.
						break;
					}
				}
				i += stepLen;
			}
			string message = string.Empty;
			// i only stays below Length when a group matched; otherwise the result is an empty
			// string.
			if (i < values.Length)
			{
				// The checks run in the order week, month, year. A matched group
				// [false,true,false,false] gives "NextMonth".
				if ((bool)values[i + 1] == false)
				{
                    message = Application.Current.FindResource("NextWeek") as string; 
				}
				else if ((bool)values[i + 2] == false)
				{
					message = Application.Current.FindResource("NextMonth") as string;
				}
				else if ((bool)values[i + 3] == false)
				{
					message = Application.Current.FindResource("NextYear") as string;
				}
			}

			return message;
		}

		public object[] ConvertBack(object values, Type[] targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}


	}
	/// <summary>
	/// Determine last content to show in toolbar
	/// </summary>
	public class LastContentConverter : IMultiValueConverter
	{

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			int i = 0;
			int stepLen = 4;
			while (i < values.Length)
			{
				if ((bool)values[i] == false)
				{
					if ((bool)values[i + 1] == false
						|| (bool)values[i + 2] == false
						|| (bool)values[i + 3] == false)
					{
						break;
					}
				}
				i += stepLen;
			}
			string message = string.Empty;
			// The same group search and precedence as in NextContentConverter, but reading the
			// "Last" resource keys.
			if (i < values.Length)
			{
				if ((bool)values[i+1] == false)
				{
					message = Application.Current.FindResource("LastWeek") as string; 
				}
				else if ((bool)values[i+2] == false)
				{
					message = Application.Current.FindResource("LastMonth") as string;
				}
				else if ((bool)values[i+3] == false)
				{
					message = Application.Current.FindResource("LastYear") as string;
				}
			}
			return message;
		}

		public object[] ConvertBack(object values, Type[] targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}


	}
}
