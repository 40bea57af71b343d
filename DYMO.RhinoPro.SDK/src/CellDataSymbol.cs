/*
 * Represents a symbol item identified by an integer table index. During normalization, indexes
 * that SymbolManager reports as user-defined or private-use stay as symbols, and every other index
 * is turned into a one-character text item. Saving and loading store only the index.
 */
namespace DYMO.RhinoPro.SDK
{
    using System;
    using System.Collections.Generic;
    using DYMO.Common;

    [Serializable]
    public class CellDataSymbol : ICellDataItem
    {
        private const string TableIndexKey = "TableIndex";

        private int _tableIndex;
        public int TableIndex
        {
            get
            {
                return _tableIndex;
            }
        }

        public CellDataSymbol( TDictionary dict )
        {
            LoadFromDict( dict );
        }

        public CellDataSymbol( int index )
        {
            this._tableIndex = index;
        }

        public override string ToString()
        {
            // Renders as the index in angle brackets, so index 7 appears as "<7>".
            return "<" + TableIndex + ">";
        }

        public void SaveToDict( TDictionary dict )
        {
            dict.Add( TableIndexKey, TableIndex );
        }

        private void LoadFromDict( TDictionary dict )
        {
            _tableIndex = dict.AsInteger( TableIndexKey );
        }

        public void Visit( ICellDataItemVisitor visitor )
        {
            visitor.VisitSymbol( this );
        }

        public IEnumerable<ICellDataItem> Normalize()
        {
            yield return NormalizeSymbol();
        }

        /// <summary>
        /// A code outside the user-defined and private-use ranges is cast to a char and becomes
        /// text; index 65 becomes Text "A", which CellData.CombineItems can then merge with
        /// neighbouring text. The cast keeps only the low 16 bits of the int.
        /// </summary>
        public ICellDataItem NormalizeSymbol()
        {
            if ( SymbolManager.IsUserDefinedTableCode(_tableIndex) || SymbolManager.IsPrivateUseTableCode(_tableIndex) )
            {
                return this;
            }
            return new CellDataText( ( (char)_tableIndex ).ToString() );
        }

        public bool CanCombineWith( ICellDataItem item )
        {
            return false;
        }

        public ICellDataItem CombineWith( ICellDataItem item )
        {
            return this;
        }
    }
}
