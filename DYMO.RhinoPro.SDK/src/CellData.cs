/*
 * Holds the content of one label cell as an ordered list of items (text, barcode, symbol, line
 * separator) and keeps that list in a normal form. Constructors fill the list from items, a plain
 * string or a saved dictionary, then by default run Normalize, which first lets each item expand
 * itself and then merges neighbouring items that agree to combine. Line queries treat each line
 * separator item as a boundary between lines. SaveToDict and LoadFromDict round-trip the list by
 * storing each item's full type name beside its own fields, and CellDataConverter supplies a
 * string form for type-conversion callers.
 */
namespace DYMO.RhinoPro.SDK
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.ComponentModel;
    using DYMO.Common;

    [Serializable]
    [TypeConverter(typeof(CellDataConverter))]
    public class CellData
    {
        /// <summary>
        /// Keys of the saved dictionary; ClassName is written into each item's own dictionary next
        /// to the item's fields, so no item class may use that key itself.
        /// </summary>
        private const string ItemsKey = "Items";
        private const string ItemClassNameKey = "ClassName";

        private List<ICellDataItem> _items;
        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public IEnumerable<ICellDataItem> Items
        {
            get
            {
                return _items;
            }
        }

        /// <summary>
        /// Empty means no items, or exactly one item that renders as an empty string; two or more
        /// items are never empty, even when every one of them renders as "".
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if ( _items.Count == 0 )
                {
                    return true;
                }
                if (_items.Count > 1)
                {
                    return false;
                }
                if ( _items[0].ToString() == "" )
                {
                    return true;
                }
                return false;
            }
        }

        private bool _readOnly;
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
            }
        }

        /// <summary>
        /// Normalizes by default.
        /// </summary>
        public CellData( IEnumerable<ICellDataItem> items ) : this( items, true ) { }

        /// <summary>
        /// Copies the sequence into a new list, so later changes to the caller's collection do not
        /// reach this cell; pass false to keep the items exactly as given, for example multi-line
        /// text left as one item.
        /// </summary>
        public CellData( IEnumerable<ICellDataItem> items, bool normalize )
        {
            _items = new List<ICellDataItem>( items );
            if ( normalize )
            {
                Normalize();
            }
        }

        public CellData( TDictionary dict ) : this( dict, true) { }
        /// <summary>
        /// Items are rebuilt from the saved dictionary first and only then normalized, the same as
        /// the item-based constructor.
        /// </summary>
        public CellData( TDictionary dict, bool normalize )
        {
            _items = new List<ICellDataItem>();
            LoadFromDict( dict );
            if ( normalize )
            {
                Normalize();
            }
        }

        /// <summary>
        /// Expansion must run before combining: expanding can turn one text into several texts
        /// split by separators, or a symbol into text, and only afterwards can adjacent texts be
        /// merged, while separators stop merges because they never combine.
        /// </summary>
        private void Normalize()
        {
            NormalizeItems();
            CombineItems();
        }

        /// <summary>
        /// A left fold over the list: the running item is asked whether it accepts the next one, so
        /// [Text "a", Text "b", Sep, Text "c"] becomes [Text "ab", Sep, Text "c"]; the early return
        /// for an empty list avoids reading _items[0].
        /// </summary>
        private void CombineItems()
        {
            if (_items.Count == 0)
            {
                return;
            }
            List<ICellDataItem> itemsSorted = new List<ICellDataItem>();
            ICellDataItem item = _items[0];
            for ( int index = 1; index < _items.Count; ++index )
            {
                if ( item.CanCombineWith(_items[index]) )
                {
                    item = item.CombineWith(_items[index]);
                }
                else
                {
                    itemsSorted.Add(item);
                    item = _items[index];
                }
            }
            itemsSorted.Add(item);
            _items = itemsSorted;
        }

        /// <summary>
        /// Each item is replaced by whatever its own Normalize yields, which may be itself, another
        /// item, several items or nothing at all.
        /// </summary>
        private void NormalizeItems()
        {
            if (_items.Count == 0)
            {
                return;
            }
            List<ICellDataItem> itemsSorted = new List<ICellDataItem>();
            foreach ( ICellDataItem item in _items )
            {
                itemsSorted.AddRange(item.Normalize());
            }
            _items = itemsSorted;
        }

        /// <summary>
        /// A string always becomes a single text item and is always normalized, so embedded line
        /// breaks end up as separator items if the line splitting finds them.
        /// </summary>
        public CellData( string value )
        {
            _items = new List<ICellDataItem>();
            _items.Add( new CellDataText(value) );
            Normalize();
        }

        /// <summary>
        /// Appends to the caller's list rather than to a CellData, and returns the new item so the
        /// caller can keep a reference, for example to pass later to ReplaceText.
        /// </summary>
        public static CellDataText AddText( List<ICellDataItem> items, string text )
        {
            CellDataText item = new CellDataText(text);
            items.Add( item );
            return item;
        }

        /// <summary>
        /// CellDataBarcode normalizes and validates the text inside its constructor, so that work
        /// happens here before the item is added.
        /// </summary>
        public static CellDataBarcode AddBarcode( List<ICellDataItem> items, BarcodeType type, string text )
        {
            CellDataBarcode item = new CellDataBarcode( type, text );
            items.Add( item );
            return item;
        }

        public static CellDataSymbol AddSymbol( List<ICellDataItem> items, int symbolIndex )
        {
            CellDataSymbol item = new CellDataSymbol( symbolIndex );
            items.Add( item );
            return item;
        }

        public static CellDataLineSeparator AddLineSeparator( List<ICellDataItem> items )
        {
            CellDataLineSeparator item = new CellDataLineSeparator();
            items.Add( item );
            return item;
        }

        /// <summary>
        /// cdt must be in the list, matched by reference since CellDataText does not override
        /// Equals; the index is taken before removal so the new item takes the old slot, and a
        /// missing cdt gives index -1, which makes Insert throw ArgumentOutOfRangeException.
        /// </summary>
        public static CellDataText ReplaceText( List<ICellDataItem> items, CellDataText cdt, string text )
        {
            int index = items.IndexOf( cdt );
            CellDataText item = new CellDataText(text);
            items.Remove( cdt );
            items.Insert( index, item );
            return item;
        }

        /// <summary>
        /// One line more than there are separators, or 0 for no items; [Text, Sep, Text, Sep] gives
        /// 3, the trailing separator opening an empty last line.
        /// </summary>
        public int GetLineCount()
        {
            if ( _items.Count == 0 )
            {
                return 0;
            }
            int iCount = 1;
            foreach ( ICellDataItem item in _items )
            {
                if ( item is CellDataLineSeparator )
                {
                    ++iCount;
                }
            }
            return iCount;
        }

        /// <summary>
        /// index counts down at each separator and items are collected only while it is 0; for
        /// index 1 on [A, Sep, B, Sep, C], A is skipped, the first Sep makes it 0, B is added, the
        /// second Sep makes it -1 and stops the loop, giving [B]. An index past the last line or
        /// below 0 returns an empty list.
        /// </summary>
        public List<ICellDataItem> GetLine( int index )
        {
            List<ICellDataItem> items = new List<ICellDataItem>();
            foreach ( ICellDataItem item in _items )
            {
                if ( item is CellDataLineSeparator )
                {
                    --index;
                    if ( index >= 0 )
                    {
                        continue;
                    }
                    break;
                }
                if ( index == 0 )
                {
                    items.Add( item );
                }
            }
            return items;
        }

        /// <summary>
        /// Concatenates each item's string form: separators give "\n", barcodes "||text||" and
        /// symbols "&lt;index&gt;".
        /// </summary>
        public override string ToString()
        {
            string str = "";
            foreach ( ICellDataItem item in _items )
            {
                str += item.ToString();
            }
            return str;
        }

        /// <summary>
        /// Each item writes its own fields into a fresh dictionary, then its full type name is
        /// added so LoadFromDict can rebuild the same class.
        /// </summary>
        public void SaveToDict( TDictionary dict )
        {
            TArray items = new TArray();
            foreach ( ICellDataItem item in _items )
            {
                TDictionary itemDict = new TDictionary();
                item.SaveToDict( itemDict );
                itemDict.Add( ItemClassNameKey, item.GetType().FullName );
                items.Add( itemDict );
            }
            dict.Add( ItemsKey, items );
        }

        /// <summary>
        /// Type.GetType with a name that is not assembly-qualified looks only in the calling
        /// assembly and mscorlib, and each stored type needs a public constructor taking a
        /// TDictionary, which every item class here has.
        /// </summary>
        private void LoadFromDict( TDictionary dict )
        {
            _items.Clear();
            TArray items = dict[ItemsKey] as TArray;
            foreach ( TDictionary itemDict in items )
            {
                Type type = Type.GetType(itemDict.AsString(ItemClassNameKey));
                ICellDataItem item = TypeDescriptor.CreateInstance( null, type, new Type[] { typeof( TDictionary ) }, new object[] { itemDict } ) as ICellDataItem;
                _items.Add( item );
            }
        }
    }

    /// <summary>
    /// String conversion uses CellData.ToString one way and the string constructor the other, so a
    /// round trip yields only text items; a barcode comes back as the literal text "||text||".
    /// </summary>
    public class CellDataConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                return new CellData(value as string);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Both CanConvert methods report string support so they agree with what ConvertTo and
        /// ConvertFrom handle.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
    }
}
