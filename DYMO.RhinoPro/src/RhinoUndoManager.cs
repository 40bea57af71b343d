/*
 * Extends the shared undo manager so each undo and redo also broadcasts UndoBufferChanged, letting
 * listeners refresh after the buffer moves.
 */
using DYMO.Common;

namespace DYMO.RhinoPro
{	
	public class RhinoUndoManager : UndoManager
	{
		public const string UndoBufferChanged = "UndoBufferChanged";
        
		public override void Undo()
		{
			base.Undo();
			NotificationManager.DefaultManager.SendNotification(RhinoUndoManager.UndoBufferChanged, this, null);
		}

		public override void Redo()
		{
			base.Redo();
			NotificationManager.DefaultManager.SendNotification(RhinoUndoManager.UndoBufferChanged, this, null);
		}
	}
}
