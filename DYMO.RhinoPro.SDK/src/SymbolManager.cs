using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DYMO.Common;


namespace DYMO.RhinoPro.SDK
{
	public class SymbolManager
	{
		public const int FirstUserDefinedIndex = 0x600; // First User-Defined location
		public const int MaxUserDefinedSymbolCount = 512;
        /// <summary>
        /// Returned by SurrogateSymbol; index -1 lies outside both the user and the private-use
        /// ranges.
        /// </summary>
        private static Symbol _surrogateSymbol = new Symbol( -1, "Arial", '\x25A1');
		private const string BuiltInSymbolsKey = "BuiltInSymbols";
		private const string UserSymbolsKey = "UserSymbols";
		public bool IsBuiltInSymbolsPersistent = false;
		private readonly Dictionary<string, Dictionary<int, Symbol>> _builtInSymbols;
		private readonly Dictionary<int, Symbol> _userSymbols;
		private readonly AllSymbols _symbols;
        /// <summary>
        /// Column of symbols to retrieve the symbol to draw
        /// </summary>
        public class AllSymbols
        {
            /// <summary>
            /// The SymbolManager Instance
            /// </summary>
            private SymbolManager _symbolManager;

            /// <summary>
            /// Constructor, Receive the symbolmanager to retrieve info
            /// </summary>
            /// <param name="Manager"></param>
            public AllSymbols(SymbolManager Manager)
            {
                _symbolManager = Manager;
            }
            
            /// <summary>
            /// Enable the column to retrieve the code and send to the image of symbol            
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public Symbol this[int index]
            {
                get
                {

                    Dictionary<int, Symbol> BuiltSymbols;
                    // Built-in tables are searched before user symbols, so an index present in
                    // both resolves to the built-in symbol.
                    foreach (string key in _symbolManager.BuiltInSymbols.Keys)
                    {
                        BuiltSymbols = _symbolManager.BuiltInSymbols[key];
                        if (BuiltSymbols.ContainsKey(index))
                        {
                            Symbol symbol = BuiltSymbols[index];
                            return symbol;
                        }

                    }
                    if (_symbolManager.UserSymbols.ContainsKey(index))
                    {
                        Symbol symbol = _symbolManager.UserSymbols[index];
                        return symbol;
                    }
                    // An index found in no table returns null rather than throwing.
                    return null;          
                }
            }
        }
        /// <summary>
        /// User define the surrogate simbol
        /// </summary>
        public static Symbol SurrogateSymbol
        {
            get
            {
                return _surrogateSymbol;
            }
        }
        
        /// <summary>
        /// Check if it is one Table Symbol or User symbol 
        /// 0x600 = FirstUserDefinedIndex and 0x7FF = FirstUserDefinedIndex+MaxUserDefinedSymbolCount
        /// so, all the interval is to control the user symbol
        /// </summary>
        /// <param name="tableCode"></param>
		public static bool IsUserDefinedTableCode(int tableCode)
		{
			// Half-open range, so 0x600 to 0x7FF inclusive, which is 512 codes.
			return tableCode >= FirstUserDefinedIndex && tableCode < FirstUserDefinedIndex + MaxUserDefinedSymbolCount;
		}

        /// <summary>
        /// Check if it is a Table Symbol 
        /// 0xE000 = 57344
        /// 0xF8FF = 63743
        /// All the interval is to check if it is a Table Code symbol
        /// </summary>
        /// <param name="tableCode"></param>
        public static bool IsPrivateUseTableCode(int tableCode)
        {
            return tableCode >= 0xE000 &&
                   tableCode <= 0xF8FF;
        }
        
        /// <summary>
        /// Check if it is a symbol from PrivateUseTableCode
        /// </summary>
        /// <param name="tableCode"></param>
        public static bool IsBuiltInSymbol(int tableCode)
        {
            return IsPrivateUseTableCode(tableCode);
        }

		public Dictionary<string, Dictionary<int, Symbol>> BuiltInSymbols
		{
			get { return _builtInSymbols; }
		}

        /// <summary>
        /// The symbols created for the user, the SDK not controlled it
        /// </summary>
		public Dictionary<int, Symbol> UserSymbols
		{
			get { return _userSymbols; }
		}

        /// <summary>
        /// Used to get the symbol to draw
        /// </summary>
		public AllSymbols Symbols
		{
			get { return _symbols; }
		}

        /// <summary>
        /// Instanciate all symbols and prepare to use
        /// </summary>
		public SymbolManager()
		{
			_builtInSymbols = new Dictionary<string, Dictionary<int, Symbol>>();
			_userSymbols = new Dictionary<int, Symbol>();
			_symbols = new AllSymbols(this);
		}
		
		
		public Symbol AddUserSymbol(Image image)
		{
			// The lowest free index from 0x600 upward is used, so gaps left by removed symbols are
			// reused first.
			int i = FindEmptyIndexForUserSymbol();
			Symbol Symbol = new Symbol(i, image);
			// Dictionary.Add throws if the index is already present; FindEmptyIndexForUserSymbol
			// guarantees it is not.
			_userSymbols.Add(i, Symbol);
			return Symbol;
		}
		
		public Symbol AddUserSymbol(string symbolFontFamily, char symbolChar)
		{
			int i = FindEmptyIndexForUserSymbol();
			Symbol Symbol = new Symbol(i, symbolFontFamily, symbolChar);
			_userSymbols.Add(i, Symbol);
			return Symbol;
		}
		
		
		/// <summary>
		/// The search has no upper bound, so more than 512 user symbols get indices that
		/// IsUserDefinedTableCode rejects.
		/// </summary>
		private int FindEmptyIndexForUserSymbol()
		{
			int i = FirstUserDefinedIndex;
			while(UserSymbols.ContainsKey(i))
				i++;
			return i;
		}		
		
		public void SaveToDict(TDictionary dict)
		{
			// Built-in tables are written only when the flag is set; user symbols are always
			// written.
			if (IsBuiltInSymbolsPersistent)
				SaveBuiltInSymbols(dict);
			SaveUserSymbols(dict);
		}
		
		
		private void SaveUserSymbols(TDictionary dict)
		{
			TArray array = new TArray();
			SaveSymbolsToArray(UserSymbols, array);
			// TDictionary.Add is used, so calling SaveToDict twice with the same dictionary adds
			// the key again.
			dict.Add(UserSymbolsKey, array);			
		}
		
		private void SaveBuiltInSymbols(TDictionary dict)
		{
			TDictionary d = new TDictionary();
			foreach(string key in BuiltInSymbols.Keys)
			{
				TArray array = new TArray();
				SaveSymbolsToArray(BuiltInSymbols[key], array);
				d.Add(key, array);
			}
			dict.Add(BuiltInSymbolsKey, d);
		}
		
		private void SaveSymbolsToArray(Dictionary<int, Symbol> symbolList, TArray array)
		{
			foreach(KeyValuePair<int, Symbol> kvp in symbolList)
			{
				TDictionary d = new TDictionary();
				kvp.Value.SaveToDict(d);
				array.Add(d);
			}
		}
		
		
		public void SaveToFile(string path)
		{
			TDictionary dict = new TDictionary();
			SaveToDict(dict);
			XmlSerializer s = new XmlSerializer();
			s.WritePropertyList(dict, path);
		}
		
		
		public void SaveToStream(Stream stream)
		{
			TDictionary dict = new TDictionary();
			SaveToDict(dict);
			XmlSerializer s = new XmlSerializer();
			s.WritePropertyList(dict, stream);
		}
		
		
		public void LoadFromFile(string path)
		{
			XmlSerializer s = new XmlSerializer();
			TDictionary dict = s.ReadPropertyList(path) as TDictionary;
			LoadFromDict(dict);
		}
		
		
		public void LoadFromStream(Stream stream)
		{
			XmlSerializer s = new XmlSerializer();
			TDictionary dict = s.ReadPropertyList(stream) as TDictionary;
			LoadFromDict(dict);
		}
		
		
		/// <summary>
		/// A missing key leaves that table unchanged, so loading a file without built-in tables
		/// keeps the current ones.
		/// </summary>
		public void LoadFromDict(TDictionary dict)
		{
			if(dict.ContainsKey(BuiltInSymbolsKey))
			{
				// If the value is not a TDictionary the cast yields null and LoadBuiltInSymbols
				// fails.
				LoadBuiltInSymbols(dict[BuiltInSymbolsKey] as TDictionary);
			}

			if(dict.ContainsKey(UserSymbolsKey))
			{
				LoadSymbolsFromArray(UserSymbols, dict[UserSymbolsKey] as TArray);
			}
		}
		

		private void LoadBuiltInSymbols(TDictionary dict)
		{
			// Existing built-in tables are dropped before loading, so the file replaces them
			// completely.
			BuiltInSymbols.Clear();
			foreach(string key in dict.Keys)
			{
				Dictionary<int, Symbol> symbols = new Dictionary<int, Symbol>();
				LoadSymbolsFromArray(symbols, dict[key] as TArray);
				BuiltInSymbols.Add(key, symbols);
			}
		}
		
		
		private void LoadSymbolsFromArray(Dictionary<int, Symbol> symbolList, TArray array)
		{
			// The target table is emptied first, so loading replaces its contents rather than
			// merging them.
			symbolList.Clear();			
			foreach(TDictionary d in array)
			{
				Symbol symbol = new Symbol();
				symbol.LoadFromDict(d);
				// Two entries with the same TableIndex make Add throw, leaving the table partly
				// loaded.
				symbolList.Add(symbol.TableIndex, symbol);
			}
		}
	}
}
