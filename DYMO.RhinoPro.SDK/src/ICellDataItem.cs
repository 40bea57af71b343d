/*
 * Contract for one item in a cell: saving to a dictionary, visitor dispatch, combining with
 * another item, and normalizing.
 */
using System.Collections.Generic;


using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    public interface ICellDataItem
    {
		void SaveToDict(TDictionary dict);
   
		void Visit(ICellDataItemVisitor visitor);

		bool CanCombineWith(ICellDataItem item);
   		ICellDataItem CombineWith(ICellDataItem item);

		IEnumerable<ICellDataItem> Normalize();
    }
}
