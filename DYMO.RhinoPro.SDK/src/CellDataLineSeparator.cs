/*
 * Marks a line break between items in a cell and carries no data of its own. CellData counts and
 * splits lines on instances of this class, and ToString renders it as "\n".
 */
namespace DYMO.RhinoPro.SDK
{
    using System;
    using System.Collections.Generic;
    using DYMO.Common;

    [Serializable]
    public class CellDataLineSeparator : ICellDataItem
    {
        public CellDataLineSeparator()
        {}

        /// <summary>
        /// Accepts and ignores a dictionary so that CellData.LoadFromDict can create it through the
        /// same TDictionary constructor signature as the other items.
        /// </summary>
        public CellDataLineSeparator( TDictionary dict )
        {}

        public override string ToString()
        {
            return "\n";
        }

        /// <summary>
        /// Nothing to store; the class name CellData adds to the dictionary is enough to rebuild
        /// it.
        /// </summary>
        public void SaveToDict( TDictionary dict )
        {}

        public void Visit( ICellDataItemVisitor visitor )
        {
            visitor.VisitLineSeparator( this );
        }

        /// <summary>
        /// Never combining keeps CellData.CombineItems from merging the texts on either side of a
        /// line break.
        /// </summary>
        public bool CanCombineWith( ICellDataItem item )
        {
            return false;
        }

        public ICellDataItem CombineWith( ICellDataItem item )
        {
            return this;
        }

        public IEnumerable<ICellDataItem> Normalize()
        {
            yield return this;
        }
    }
}
