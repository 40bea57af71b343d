using System;
using System.Collections.Generic;
using System.Globalization;

namespace DYMO.Common
{
	/// <summary>
	/// A property-list dictionary. The AsX readers accept the value in whatever type it was
	/// stored or came back from a file as (an int saved as float, a bool read as text, ...).
	/// </summary>
	public class TDictionary : Dictionary<string, object>
	{
		public bool AsBool(string key)
		{
			return Convert.ToBoolean(this[key], CultureInfo.InvariantCulture);
		}

		public int AsInteger(string key)
		{
			return Convert.ToInt32(this[key], CultureInfo.InvariantCulture);
		}

		public float AsFloat(string key)
		{
			return Convert.ToSingle(this[key], CultureInfo.InvariantCulture);
		}

		public string AsString(string key)
		{
			object value;
			TryGetValue(key, out value);
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public char AsChar(string key)
		{
			object value = this[key];
			string text = value as string;
			if (text != null)
				return text[0];
			return Convert.ToChar(value, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// A property-list array.
	/// </summary>
	public class TArray : List<object>
	{
	}
}
