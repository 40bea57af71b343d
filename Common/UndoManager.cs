using System;
using System.Collections.Generic;

namespace DYMO.Common
{
	/// <summary>
	/// One step that can be undone and redone.
	/// </summary>
	public interface IModificationAction
	{
		void Undo();
		void Redo();
		string Description { get; }
	}

	/// <summary>
	/// Keeps the done and undone steps. While suspended (see <see cref="GetSuspender"/>, which
	/// nests) callers are expected to record nothing; undo and redo run suspended.
	/// </summary>
	public class UndoManager
	{
		private readonly List<IModificationAction> _undoActions = new List<IModificationAction>();
		private readonly List<IModificationAction> _redoActions = new List<IModificationAction>();
		private int _suspendCount;

		private class Suspender : IDisposable
		{
			private UndoManager _manager;

			public Suspender(UndoManager manager)
			{
				_manager = manager;
				_manager._suspendCount++;
			}

			public void Dispose()
			{
				if (_manager != null)
					_manager._suspendCount--;
				_manager = null;
			}
		}

		public bool IsSuspended
		{
			get { return _suspendCount > 0; }
		}

		public bool CanUndo
		{
			get { return _undoActions.Count > 0; }
		}

		public bool CanRedo
		{
			get { return _redoActions.Count > 0; }
		}

		/// <summary>
		/// The last step done, or null.
		/// </summary>
		public IModificationAction CurrentUndoAction
		{
			get { return CanUndo ? _undoActions[_undoActions.Count - 1] : null; }
		}

		public IDisposable GetSuspender()
		{
			return new Suspender(this);
		}

		/// <summary>
		/// Records a step that has just been done; it clears the steps that were undone.
		/// </summary>
		public void AddAction(IModificationAction action)
		{
			_undoActions.Add(action);
			_redoActions.Clear();
		}

		public virtual void Undo()
		{
			if (!CanUndo)
				return;
			IModificationAction action = CurrentUndoAction;
			_undoActions.RemoveAt(_undoActions.Count - 1);
			using (GetSuspender())
				action.Undo();
			_redoActions.Add(action);
		}

		public virtual void Redo()
		{
			if (!CanRedo)
				return;
			IModificationAction action = _redoActions[_redoActions.Count - 1];
			_redoActions.RemoveAt(_redoActions.Count - 1);
			using (GetSuspender())
				action.Redo();
			_undoActions.Add(action);
		}

		public void Clear()
		{
			_undoActions.Clear();
			_redoActions.Clear();
		}
	}
}
