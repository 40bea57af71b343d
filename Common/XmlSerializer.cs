/*
 * Turns a TDictionary into property-list XML and back. WriteValue recurses through nested
 * dictionaries and arrays, choosing one element per value type, and ReadValue recurses through the
 * parsed document, mapping each element name back to a value. The path overloads only open the
 * file and hand the stream to the stream overloads. Reading loads the whole document with
 * XmlDocument before any value is built.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace DYMO.Common
{
	/// <summary>
	/// Writes and reads a <see cref="TDictionary"/> as property-list XML:
	/// dict (key, value pairs), array, string, integer, real, true, false, data (base64) and
	/// char (the character code). Integers come back as Int32, reals as Single.
	/// </summary>
	public class XmlSerializer
	{
		public void WritePropertyList(TDictionary dict, string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
				WritePropertyList(dict, stream);
		}

		public void WritePropertyList(TDictionary dict, Stream stream)
		{
			// No byte-order mark is written. CloseOutput false leaves the caller's stream open
			// after the writer is disposed, so in the path overload the using block closes the
			// file.
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
			using (XmlWriter writer = XmlWriter.Create(stream, settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("plist");
				writer.WriteAttributeString("version", "1.0");
				WriteValue(writer, dict);
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		public TDictionary ReadPropertyList(string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
				return ReadPropertyList(stream);
		}

		public TDictionary ReadPropertyList(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "plist")
				throw new FormatException("Not a property list.");
			// Only the first element under plist is read; whitespace and comment nodes are skipped
			// and any later elements are ignored. If that element is not a dict, a FormatException
			// follows.
			foreach (XmlNode node in root.ChildNodes)
				if (node is XmlElement)
					return ReadValue((XmlElement)node) as TDictionary ?? throw new FormatException("The property list holds no dictionary.");
			throw new FormatException("The property list is empty.");
		}

		/// <summary>
		/// Types are tested in order. A double is narrowed to float and written with the round-trip
		/// format, so it reads back as a Single; a double 0.1 is written as 0.1 and returns as
		/// 0.1f. Any other type, null or a long included, throws ArgumentException.
		/// </summary>
		private static void WriteValue(XmlWriter writer, object value)
		{
			if (value is TDictionary)
			{
				writer.WriteStartElement("dict");
				foreach (var pair in (TDictionary)value)
				{
					writer.WriteElementString("key", pair.Key);
					WriteValue(writer, pair.Value);
				}
				writer.WriteEndElement();
			}
			else if (value is TArray)
			{
				writer.WriteStartElement("array");
				foreach (object item in (TArray)value)
					WriteValue(writer, item);
				writer.WriteEndElement();
			}
			else if (value is string)
				writer.WriteElementString("string", (string)value);
			else if (value is bool)
				writer.WriteElementString((bool)value ? "true" : "false", "");
			else if (value is int)
				writer.WriteElementString("integer", ((int)value).ToString(CultureInfo.InvariantCulture));
			else if (value is float || value is double)
				writer.WriteElementString("real", Convert.ToSingle(value).ToString("R", CultureInfo.InvariantCulture));
			else if (value is char)
				writer.WriteElementString("char", ((int)(char)value).ToString(CultureInfo.InvariantCulture));
			else if (value is byte[])
				writer.WriteElementString("data", Convert.ToBase64String((byte[])value));
			else
				throw new ArgumentException("A property list cannot hold a value of type " + (value == null ? "null" : value.GetType().FullName) + ".");
		}

		private static object ReadValue(XmlElement element)
		{
			switch (element.Name)
			{
				case "dict":
					TDictionary dict = new TDictionary();
					// Key holds the last key element seen, and each value element is stored under
					// it, so a repeated key leaves only its later value.
					string key = null;
					foreach (XmlNode node in element.ChildNodes)
					{
						XmlElement child = node as XmlElement;
						if (child == null)
							continue;
						if (child.Name == "key")
							key = child.InnerText;
						else
							dict[key] = ReadValue(child);
					}
					return dict;
				case "array":
					TArray array = new TArray();
					foreach (XmlNode node in element.ChildNodes)
						if (node is XmlElement)
							array.Add(ReadValue((XmlElement)node));
					return array;
				case "string":
					return element.InnerText;
				case "true":
					return true;
				case "false":
					return false;
				case "integer":
					// Leading and trailing whitespace and a sign are accepted; text outside the
					// Int32 range throws OverflowException.
					return int.Parse(element.InnerText, CultureInfo.InvariantCulture);
				case "real":
					return float.Parse(element.InnerText, CultureInfo.InvariantCulture);
				case "char":
					// The element holds the UTF-16 code in decimal, so 65 reads back as 'A'.
					return (char)int.Parse(element.InnerText, CultureInfo.InvariantCulture);
				case "data":
					return Convert.FromBase64String(element.InnerText);
				default:
					// An unknown element anywhere in the tree aborts the whole read.
					throw new FormatException("Unknown property-list element <" + element.Name + ">.");
			}
		}
	}
}
