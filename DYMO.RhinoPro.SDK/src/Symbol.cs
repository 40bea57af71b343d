/*
 * Holds one symbol under a table index, in one of two forms: an image passed through
 * Tools.ScaleImage with 128 and then grayscaled, or a character in a named font. SaveToDict writes
 * the index and whichever form is set. LoadFromDict clears both forms first, then reads the keys
 * that are present.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{	
	/// <summary>
	/// Provided class for symbols manipulation and creation
	/// Two constructors, It could be use to create new symbols
	/// </summary>
	public class Symbol
	{
		private const string TableIndexKey = "TableIndex";
		private const string ImageKey      = "Image";
		private const string FontKey       = "FontFamily";
		private const string CharKey       = "Char";
				
		private Image _image;
		private string _fontFamily;
		private char _char;
		private int _tableIndex;
		
		public Image Image
		{
			get { return _image; }
		}
		
		
		public string FontFamily
		{
			get { return _fontFamily; }
		}
		
		
		public char Char
		{
			get { return _char; }
		}

		public int TableIndex
		{
			get { return _tableIndex; }
		}
				
		public Symbol(int tableIndex, Image symbolImage)
		{
			_tableIndex = tableIndex;	
			_image = Tools.GrayscaleImage(Tools.ScaleImage(symbolImage, 128));
		}
		
		public Symbol(int tableIndex, string symbolFont, char symbolChar)
		{ 
			_tableIndex = tableIndex;
			_fontFamily = symbolFont;
			_char = symbolChar;
		}
		
		
		/// <summary>
		/// Leaves every field unset so that LoadFromDict can fill the symbol.
		/// </summary>
		internal Symbol()
		{
		}
		
		
		public void SaveToDict(TDictionary dict)
		{
			dict.Add(TableIndexKey, TableIndex);
			if (Image != null)
				dict.Add(ImageKey, XmlUtils.ImageToDict(Image));
			if (FontFamily != null)
			{
				dict.Add(FontKey, FontFamily);
				// Char is written only together with the font, because a font symbol needs both
				// values.
				dict.Add(CharKey, Char);
			}
		}
		
		
		public void LoadFromDict(TDictionary dict)
		{
			Clear();
			_tableIndex = dict.AsInteger(TableIndexKey);			
			if(dict.ContainsKey(ImageKey))
			{
				_image = XmlUtils.DictToImage(dict[ImageKey] as TDictionary);
			}
			
			if(dict.ContainsKey(FontKey))
			{
				_fontFamily = dict.AsString(FontKey);
				_char = dict.AsChar(CharKey);
			}
		}
		
		
		/// <summary>
		/// The table index is not reset here, because LoadFromDict overwrites it right after
		/// calling this.
		/// </summary>
		private void Clear()
		{
			_image = null;
			_fontFamily = null;
			_char ='\x0000';
		}

	}
}
