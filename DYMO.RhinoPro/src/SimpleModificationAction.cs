/*
 * Records one label edit for undo and redo as two full snapshots of the label manager's state,
 * each holding the grid's current cell under the GridPos key. The constructor captures the
 * before-state, so it must run before the edit, and AddToUndoManager captures the after-state once
 * the edit is done. Undo and Redo reload the matching snapshot and then move the grid's current
 * cell back to where it was.
 */
using System.Drawing;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// SimpleModificationAction keeps a snapshot of the label as undo/redo information.
	/// </summary>
	public class SimpleModificationAction : IModificationAction
	{		
		const string ctGridPosKey = "GridPos";
		private readonly LabelManager _lm;
		private readonly TDictionary _oldContent;
		private TDictionary _newContent;
		private readonly LabelDataGridView _gv;

		public SimpleModificationAction(LabelManager lm, LabelDataGridView gv, IModificationAction currentUndoAction)
		{
			_lm = lm;
			_gv = gv;
			// When the previous undo action is also of this type, its after-snapshot already
			// matches the current label state, so it is reused as this action's before-state and
			// only the grid position is refreshed.
			if (currentUndoAction is SimpleModificationAction)
			{
				_oldContent = ((SimpleModificationAction)currentUndoAction)._newContent;
				if (_oldContent.ContainsKey(ctGridPosKey))
				{
					_oldContent[ctGridPosKey] = gv.CurrentCellAddress;
				}
				else
				{
					_oldContent.Add(ctGridPosKey, gv.CurrentCellAddress);
				}
			}
			else
			{
				_oldContent = new TDictionary();
				lm.SaveToDict(_oldContent);
				_oldContent.Add(ctGridPosKey, gv.CurrentCellAddress);
			}
		}

		public void AddToUndoManager(UndoManager um)
		{
			// While the manager is suspended nothing is captured or registered.
			if (um.IsSuspended)
			{
				return;
			}
			_newContent = new TDictionary();
			_lm.SaveToDict(_newContent);
			_newContent.Add(ctGridPosKey, _gv.CurrentCellAddress);
			um.AddAction(this);
            NotificationManager.DefaultManager.SendNotification(RhinoUndoManager.UndoBufferChanged, this, null);
		}

		public void Undo()
		{
			_lm.LoadFromDict(_oldContent);
			Point currentSellAddrUndo = (Point)_oldContent[ctGridPosKey];
			// The saved cell is clamped to the grid as it is now, because the row and column
			// counts may differ after reloading. For example, (5,10) on a 3-column, 4-row grid
			// becomes (2,3). A negative coordinate, as with an empty grid or no current cell,
			// skips the selection.
			if (currentSellAddrUndo.X >= _gv.ColumnCount)
			{
				currentSellAddrUndo.X = _gv.ColumnCount - 1;
			}
			if (currentSellAddrUndo.Y >= _gv.RowCount)
			{
				currentSellAddrUndo.Y = _gv.RowCount - 1;
			}
			if (currentSellAddrUndo.X >= 0 && currentSellAddrUndo.Y >= 0)
			{
				_gv.CurrentCell = _gv[currentSellAddrUndo.X, currentSellAddrUndo.Y];
			}
		}

		public void Redo()
		{
			_lm.LoadFromDict(_newContent);
			Point currentSellAddrRedo = (Point)_newContent[ctGridPosKey];
			if (currentSellAddrRedo.X >= _gv.ColumnCount)
			{
				currentSellAddrRedo.X = _gv.ColumnCount - 1;
			}
			if (currentSellAddrRedo.Y >= _gv.RowCount)
			{
				currentSellAddrRedo.Y = _gv.RowCount - 1;
			}
			if (currentSellAddrRedo.X >= 0 && currentSellAddrRedo.Y >= 0)
			{
				_gv.CurrentCell = _gv[currentSellAddrRedo.X, currentSellAddrRedo.Y];
			}
		}

		public string Description
		{
			get { return ""; }
		}
	}
}
