using System;
using System.Collections.Generic;
using System.Globalization;

namespace DYMO.Common
{
	/// <summary>
	/// Value conversions for text read from files.
	/// </summary>
	public static class VC
	{
		/// <summary>
		/// The invariant-culture integer in the text; throws FormatException when there is none.
		/// </summary>
		public static int AsInt32(string text)
		{
			return int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Small functional helpers over sequences.
	/// </summary>
	public static class FP
	{
		/// <summary>
		/// Applies the action to each item that passes the filter.
		/// </summary>
		public static void Mapply<T>(IEnumerable<T> items, Action<T> action, Predicate<T> filter)
		{
			foreach (T item in items)
				if (filter(item))
					action(item);
		}

		public static bool Exists<T>(IEnumerable<T> items, T value)
		{
			foreach (T item in items)
				if (EqualityComparer<T>.Default.Equals(item, value))
					return true;
			return false;
		}
	}
}
