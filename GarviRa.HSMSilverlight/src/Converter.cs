/*
 * Value converters for XAML bindings that turn a bound value into a Visibility.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Globalization;

namespace GarviRa.HSMSilverlight
{
	public partial class BoolToVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// Visible for true, Collapsed for anything else.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only a boxed true gives Visible; false, null or the string "true" all give
			// Collapsed.
			return true.Equals(value) ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// ConvertBack throws, so BoolToVisibilityConverter fits one-way bindings only.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
	public class VisibleConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The input is ignored, so a binding through this converter always shows its target.
			return Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Like BoolToVisibilityConverter, this fits one-way bindings only.
			throw new NotImplementedException();
		}
	}
}
