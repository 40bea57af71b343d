/*
 * Represents a run of plain text in a cell. Normalize splits multi-line text into one text item
 * per line with separator items between them, and CombineWith joins two texts into a new item, so
 * CellData ends up with at most one text item between consecutive non-text items.
 */
namespace DYMO.RhinoPro.SDK
{
    using System;
    using System.Collections.Generic;
    using DYMO.Common;

    [Serializable]
    public class CellDataText : ICellDataItem
    {
        private const string TextKey = "Text";

        private string _text = "";
        public string Text
        {
            get
            {
                return _text;
            }
        }

        public CellDataText( TDictionary dict )
        {
            LoadFromDict( dict );
        }

        public CellDataText( string value )
        {
            this._text = value;
        }

        public override string ToString()
        {
            return Text;
        }

        public void SaveToDict( TDictionary dict )
        {
            dict.Add( TextKey, Text );
        }

        private void LoadFromDict( TDictionary dict )
        {
            _text = dict.AsString( TextKey );
        }

        public void Visit( ICellDataItemVisitor visitor )
        {
            visitor.VisitText( this );
        }

        public bool CanCombineWith( ICellDataItem item )
        {
            // Only other text can be merged; barcodes, symbols and separators stay separate.
            return item is CellDataText;
        }

        public ICellDataItem CombineWith( ICellDataItem item )
        {
            if ( item is CellDataText )
            {
                // Returns a new item holding both texts in order and leaves both originals
                // unchanged.
                return new CellDataText( _text + ( item as CellDataText ).Text );
            }
            return this;
        }

        /// <summary>
        /// Each line from Tools.SeparateStringToLines is followed by a separator and the last
        /// separator is removed, so lines "a" and "b" give [Text "a", Sep, Text "b"]; if no lines
        /// come back, the item yields nothing and drops out of the cell.
        /// </summary>
        public IEnumerable<ICellDataItem> Normalize()
        {
            List<ICellDataItem> itemList = new List<ICellDataItem>();
            foreach ( string str in Tools.SeparateStringToLines( Text ) )
            {
                itemList.Add( new CellDataText( str ) );
                itemList.Add( new CellDataLineSeparator() );
            }
            if ( itemList.Count > 0 )
            {
                itemList.RemoveAt( itemList.Count - 1 );
            }
            return itemList;
        }
    }
}
