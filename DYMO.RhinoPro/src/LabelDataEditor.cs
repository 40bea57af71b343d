/*
 * Edits one data-grid cell as a rich text box while keeping two forms of the same content in step:
 * the CellData item list (text runs, symbols, barcodes, line separators) and the box's text, where
 * each non-text item takes exactly one character position. Each public Insert method first runs
 * its External half, which edits the item list at the current selection and records an undo
 * snapshot. It then runs its Internal half, which changes the box's text or inserts an image at
 * the same place. A box position is mapped to an item by summing item lengths from the start of
 * the list. The nested UndoManager stores serialized snapshots of the item list and steps the
 * box's own undo and redo along with them, so both forms move together.
 */
namespace DYMO.RhinoPro {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	using DYMO.Common;
	using DYMO.Controls;
	using DYMO.RhinoPro.SDK;

	/// <summary>
	/// Acts as the grid's editing control: the grid passes a CellData in through
	/// EditingControlFormattedValue, calls PrepareEditingControlForEdit to render it, and reads the
	/// edited CellData back through the same property.
	/// </summary>
	internal class LabelDataEditor : ExtRichTextBox, IDataGridViewEditingControl {
		/// <summary>
		/// Item-list form of the content. Edits replace it with a new CellData rather than changing
		/// it in place; it is null until a value is supplied.
		/// </summary>
		private CellData cellData;
		private UndoManager undoManager;
		private DataGridView dataGridView;
		private MainForm mainForm;
		private SymbolManager symbolManager;
		private Size preferredSize;
		/// <summary>
		/// Set once a Backspace with no selection has been handled, so the next backspace deletion
		/// replaces the newest undo snapshot instead of adding one. A run of backspaces therefore
		/// costs a single undo step.
		/// </summary>
		private bool undoBackspace;
		/// <summary>
		/// While set, the next OnChanged call only clears the flag and returns, so one content
		/// resize does not mark the cell dirty.
		/// </summary>
		private bool fixNewRowBug;
		private bool valueChanged;
		private int rowIndex;
		private Keys lastKeyData;
		/// <summary>
		/// Static, so every editor shares one value; it is measured once with the font of the first
		/// editor that asks and is not measured again after font changes.
		/// </summary>
		private static int lineHeight;

		public LabelDataEditor() {
			// Keeps at most about 100 snapshots; Clear later passes this limit to the box's
			// SetUndoLimit.
			undoManager = new UndoManager(this, 100);

			ScrollBars = RichTextBoxScrollBars.Both;
			WordWrap = false;
			DetectUrls = false;
			// With the box's own shortcuts off, clipboard, undo and select-all keys reach
			// ProcessCmdKey, so they go through the item list as well as the text.
			ShortcutsEnabled = false;
			BorderStyle = BorderStyle.None;

			preferredSize = Size.Empty;

			// The main form is reached through the ApplicationContext stored in this thread's
			// named data slot, so the editor can only be built on a thread where that slot holds a
			// context whose main form is a MainForm.
			ApplicationContext applicationContext = Thread.GetData(Thread.GetNamedDataSlot("AppContext")) as ApplicationContext;
			mainForm = applicationContext.MainForm as MainForm;

			symbolManager = mainForm.Framework.SymbolManager;

			// Content resizes update PreferredSize and are also the signal that marks the cell as
			// changed.
			ContentsResized += new ContentsResizedEventHandler(LabelDataEditor_ContentsResized);
			ImeStartCompositionEvent += new ImeCompositionEventHandler(LabelDataEditor_ImeStartCompositionEvent);
			ImeCompositionEvent += new ImeCompositionEventHandler(LabelDataEditor_ImeCompositedEvent);
		}

		///////////////////////////////////////////////////////////////////////
		// Properties

		public CellData Data {
			get { return cellData; }
			set { cellData = value; }
		}

		public bool FixNewRowBug {
			get { return fixNewRowBug; }
			set { fixNewRowBug = value; }
		}

		public SymbolManager SymbolManager {
			get { return symbolManager; }
		}

		/// <summary>
		/// Each read creates a new Graphics object for the control.
		/// </summary>
		public Graphics Graphics {
			get { return CreateGraphics(); }
		}

		public Size PreferredSize {
			get { return preferredSize; }
		}

		public int LineHeight {
			get {
				if (lineHeight == 0) {
					// Height of "X" in the current font with no padding; it sets the height of
					// every barcode and symbol image.
					lineHeight = TextRenderer.MeasureText(Graphics, "X", Font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding).Height;
				}
				return lineHeight;
			}
		}

		/// <summary>
		/// Holds every key that passed through ProcessCmdKey, including keys left to the base
		/// class.
		/// </summary>
		public Keys LastKeyData {
			get { return lastKeyData; }
		}

		// IDataGridViewEditingControl implementation

		public object EditingControlFormattedValue {
			get {
				return Data;
			}
			// Values that are not CellData are ignored, and the current content stays.
			set {
				CellData cellData = value as CellData;
				if (cellData != null) {
					Data = cellData;
				}
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
			return EditingControlFormattedValue;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
			this.Font = dataGridViewCellStyle.Font;
			this.ForeColor = dataGridViewCellStyle.ForeColor;
			this.BackColor = dataGridViewCellStyle.BackColor;
		}

		public int EditingControlRowIndex {
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		/// <summary>
		/// Every key except Escape is claimed by the editor, so arrows, Enter and Tab go to the
		/// text rather than to grid navigation.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey) {
			Keys keyCode = key & Keys.KeyCode;
			if (keyCode == Keys.Escape) {
				// we don't want DataGridView to receive the escape key
				// we need it to cancel editing instead
				return false;
			}

			return true;
		}

		/// <summary>
		/// Rebuilds the box from Data by visiting each item with RenderVisitor, which calls only
		/// Internal methods, so rendering records no snapshots. Data must already be set. Both undo
		/// histories are then emptied and one snapshot of the starting content is taken as the base
		/// that Undo returns to.
		/// </summary>
		public void PrepareEditingControlForEdit(bool showScrollBars) {
			// Render the cell data
			BeginUpdate();
			Clear();
			RenderVisitor renderer = new RenderVisitor(this);
			foreach (ICellDataItem item in Data.Items) {
				item.Visit(renderer);
			}

			ClearUndo();
			undoManager.Clear();
			undoManager.MakeUndoAction();
			EndUpdate();
		}

		public bool RepositionEditingControlOnValueChange {
			get { return true; }
		}

		public DataGridView EditingControlDataGridView {
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public bool EditingControlValueChanged {
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public Cursor EditingPanelCursor {
			get { return Cursor; }
		}

		///////////////////////////////////////////////////////////////////////
		// Overriden events

		protected override void OnMouseClick(MouseEventArgs e) {
			// A click moves the caret, so a later backspace starts a new undo step instead of
			// merging with earlier ones.
			base.OnMouseClick(e);
			undoBackspace = false;
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			base.OnMouseDoubleClick(e);

			// if only a barcode is selected, then allow barcode settings to be changed
			List<ICellDataItem> selItems = new List<ICellDataItem>(SelectedData().Items);
			// SelectedData must map the selection to exactly one item, and that item must be a
			// barcode. The dialog's result is inserted over the selection, so the old barcode is
			// deleted and the new one added as one grouped undo step.
			if (selItems.Count == 1 && selItems[0].GetType() == typeof(CellDataBarcode)) {
				CellDataBarcode barcodeData = selItems[0] as CellDataBarcode;
				BarcodeSettingsForm dlg = new BarcodeSettingsForm(false);
				dlg.BarcodeData = barcodeData.Text;
				dlg.BarcodeType = barcodeData.Type;
				dlg.HasHRT = mainForm.Framework.LabelTemplate.HasBarcodeHumanReadable;
				if (dlg.ShowDialog() == DialogResult.OK) {
					InsertBarcode(dlg.BarcodeType, dlg.BarcodeData);
				}
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			// Characters with codes 32 and above go through InsertText so the model and the box
			// both change; marking them handled stops the box from inserting them a second time.
			// Lower control characters fall through to the base class.
			if (e.KeyChar >= (char)32) {
				InsertText(e.KeyChar.ToString());
				e.Handled = true;
			}

			base.OnKeyPress(e);
		}

		/// <summary>
		/// Returning true keeps a key from the base class; cases that leave result false let the
		/// key carry on to the box.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message m, Keys keyData) {
			bool result = false;

			lastKeyData = keyData;

			switch (keyData) {
				case Keys.Control | Keys.X:
				case Keys.Shift | Keys.Delete:
					Cut();
					result = true;
					break;

				case Keys.Control | Keys.C:
				case Keys.Control | Keys.Insert:
					Copy();
					result = true;
					break;

				case Keys.Control | Keys.V:
				case Keys.Shift | Keys.Insert:
					Paste();
					result = true;
					break;

				case Keys.Enter:
				case Keys.Control | Keys.Enter:
					// Whichever of Enter or Ctrl+Enter matches the end-edit preference is left
					// unhandled so the grid can commit the cell; the other one inserts a line
					// separator.
					if (Preferences.Instance.EndEditKeys == keyData) {
						result = false;
					} else {
						InsertNewLine();
						result = true;
					}
					break;

				case Keys.Delete:
					// A delete is an undo step of its own, even right after a backspace.
					undoBackspace = false;
					DeleteForward();
					// Mono's text box deletes only while its shortcuts are on, and they are off here:
					// the character or the selection goes from the text here, as Windows does it.
					if (LabelDataGridView.IsMono && (SelectionLength > 0 || SelectionStart < TextLength)) {
						if (SelectionLength == 0) {
							Select(SelectionStart, 1);
						}
						SelectedText = "";
						result = true;
					}
					break;

				case Keys.Back:
					// Only the item list and undo history change here; result stays false, so the
					// key continues to the box, which removes the character from the view.
					DeleteBackward();
					break;

				case Keys.Control | Keys.Z:
					if (CanUndo) {
						undoManager.Undo();
					}
					result = true;
					break;

				case Keys.Control | Keys.Y:
				case Keys.Control | Keys.Shift | Keys.Z:
					if (CanRedo) {
						undoManager.Redo();
					}
					result = true;
					break;

				case Keys.Control | Keys.A:
					SelectAll();
					result = true;
					break;

				case Keys.Control | Keys.D1:
				case Keys.Control | Keys.D2:
				case Keys.Control | Keys.D5:
				case Keys.Control | Keys.I:
				case Keys.Control | Keys.Shift | Keys.I:
				case Keys.Control | Keys.Oemplus:
				case Keys.Control | Keys.Shift | Keys.Oemplus:
				case Keys.Control | Keys.Shift | Keys.Oemcomma:
				case Keys.Control | Keys.Shift | Keys.OemPeriod:
					// These combinations are marked handled and do nothing, so the base class
					// never acts on them.
					result = true;
					break;
			}

			// Set after DeleteBackward has already run, so it affects the next deletion, not this
			// one. The first backspace of a run adds a snapshot and every later one replaces it.
			undoBackspace = keyData == Keys.Back && SelectionLength == 0;

			if (!result) {
				result = base.ProcessCmdKey(ref m, keyData);
			}

			return result;
		}

		private void LabelDataEditor_ImeStartCompositionEvent(object sender, ImeCompositionEventArgs e) {
			// The selection leaves the item list when composition starts, before the composed text
			// replaces it in the box.
			DeleteSelected(SelectionStart, SelectionLength);
		}

		private void LabelDataEditor_ImeCompositedEvent(object sender, ImeCompositionEventArgs e) {
			// When this fires, the composed string is already in the box and ends at the caret, so
			// it starts at SelectionStart minus its length. For example, caret 7 after a
			// 3-character composition gives position 4. This overload neither deletes a selection
			// nor groups undo steps.
			InsertTextExternal(e.InputString, SelectionStart - e.InputString.Length);
		}

		protected void LabelDataEditor_ContentsResized(object sender, ContentsResizedEventArgs e) {
			// The preferred size is the content rectangle plus 2 pixels in each direction.
			preferredSize = new Size(e.NewRectangle.Width + 2, e.NewRectangle.Height + 2);
			OnChanged();
		}

		////////////////////////////////////////////////////////////////////////////////
		// Public methods

		public void Cut() {
			if (this.SelectionLength == 0) {
				return;
			}

			// The selection is captured before DeleteSelected replaces Data. The base Cut then
			// removes the text from the box and fills the clipboard, and CopyExternal must come
			// after it because it copies those clipboard formats.
			CellData data = SelectedData();

			DeleteSelected(SelectionStart, SelectionLength);

			CutInternal();
			CopyExternal(data);
		}

		public void Copy() {
			if (this.SelectionLength == 0) {
				return;
			}

			CellData data = SelectedData();

			CopyInternal();
			CopyExternal(data);
		}

		public void Paste() {
			// The main form's custom format wins, and each item of its first CellData is inserted.
			// Otherwise plain text is split on CRLF, CR or LF, and every break becomes a line
			// separator. Example with no selection: "a\r\nb" gives InsertText a, InsertNewLine and
			// InsertText b, so actionCount is 3 and one Ctrl+Z removes all three. Empty lines add
			// only the separator.
			DataObject dataObject = (DataObject)Clipboard.GetDataObject();
			if (dataObject != null) {
				int actionCount = 0;
				if (dataObject.GetDataPresent(MainForm.RhinoData.Name)) {
					List<CellData> clbcont = (List<CellData>)dataObject.GetData(MainForm.RhinoData.Name);
					if (clbcont.Count > 0) {
						CellData clbdata = clbcont[0];
						foreach (ICellDataItem item in clbdata.Items) {
							InsertDataItem(item);
							actionCount++;
						}
					}
				} else if (dataObject.ContainsText()) {
					string text = dataObject.GetText();
					string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
					for (int i = 0; i < lines.Length; i++) {
						if (i > 0) {
							InsertNewLine();
							actionCount++;
						}
						if (lines[i].Length > 0) {
							InsertText(lines[i]);
							actionCount++;
						}
					}
				}

				undoManager.GroupLastUndoActions(actionCount);
			}
		}

		/// <summary>
		/// Changes only the box's view and the clipboard, never the item list.
		/// </summary>
		protected void CutInternal() {
			base.Cut();
		}

		protected void CopyInternal() {
			base.Copy();
		}

		/// <summary>
		/// Inserts clipboard content into the view only: CellData item by item, or else plain text.
		/// </summary>
		protected void PasteInternal() {
			DataObject dataObject = (DataObject)Clipboard.GetDataObject();
			if (dataObject != null) {
				if (dataObject.GetDataPresent(typeof(CellData))) {
					CellData data = (CellData)dataObject.GetData(typeof(CellData));
					foreach (ICellDataItem item in data.Items) {
						InsertDataItemInternal(item);
					}
				} else if (dataObject.ContainsText()) {
					string text = dataObject.GetText();
					InsertTextInternal(text);
				}
			}
		}

		/// <summary>
		/// Builds a new clipboard object holding a one-element CellData list under the custom
		/// format. It then copies every format already on the clipboard into it and puts it back,
		/// so other programs still see what the base Cut or Copy placed there.
		/// </summary>
		protected void CopyExternal(CellData data) {
			DataObject newDataObject = new DataObject();

			// set our custom data format to let Rhino to read it transparently
			DataObject dataObject = (DataObject)Clipboard.GetDataObject();
			List<CellData> contents = new List<CellData>();
			contents.Add(data);
			newDataObject.SetData(MainForm.RhinoData.Name, contents);

			// copy the rest of the data formats from original data object
			string[] formats = dataObject.GetFormats();
			foreach (string format in formats) {
				object tmp = dataObject.GetData(format);
				newDataObject.SetData(format, tmp);
			}
			Clipboard.SetDataObject(newDataObject);
		}

		protected void PasteExternal() {
		}

		/// <summary>
		/// Marks the control changed and tells the grid the cell is dirty, so the grid reads the
		/// value back when editing ends.
		/// </summary>
		protected void OnChanged() {
			if (fixNewRowBug) {
				fixNewRowBug = false;
				return;
			}

			valueChanged = true;
			EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}

		/// <summary>
		/// With no selection the one position after the caret is removed; at the end of the text
		/// DeleteSelected rejects the start and nothing changes.
		/// </summary>
		protected void DeleteForward() {
			if (this.SelectionLength > 0) {
				DeleteSelected(SelectionStart, SelectionLength);
			} else {
				DeleteSelected(SelectionStart, 1);
			}
		}

		/// <summary>
		/// With no selection the position before the caret is removed; at caret 0 the start of -1
		/// is rejected.
		/// </summary>
		protected void DeleteBackward() {
			if (this.SelectionLength > 0) {
				DeleteSelected(SelectionStart, SelectionLength);
			} else {
				DeleteSelected(SelectionStart - 1, 1);
			}
		}

		protected void DeleteSelected(int selectionStart, int selectionLength) {
			// This must run while the view still matches the model, because it checks the range
			// against TextLength. An out-of-range start or a zero length changes nothing and
			// records no snapshot.
			if (selectionStart >= 0 && selectionStart < TextLength && selectionLength > 0) {
				// count is the text position where the current item starts; the walk stops once it
				// reaches the end of the range. Example: items "abc", a symbol, "de", with range
				// start 2 and length 2. "abc" becomes "ab", the symbol at position 3 is dropped,
				// count reaches 4 and the loop stops, which leaves "ab", "de".
				int count = 0;
				List<ICellDataItem> toDelete = new List<ICellDataItem>();
				Hashtable toDeleteTexts = new Hashtable();
				List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);
				foreach (ICellDataItem cellData in items) {
					int len = 1;
					if (cellData.GetType() == typeof(CellDataText)) {
						CellDataText cellDataText = cellData as CellDataText;
						len = cellDataText.Text.Length;

						if (count >= selectionStart && count + len <= selectionStart + selectionLength) {
							// selection completly includes the item, delete entire item
							toDelete.Add(cellData);
						} else if (selectionStart <= count + len) {
							// need to delete only part of the item
							int substringStart = 0;
							int substringEnd = len;
							if (selectionStart > count && selectionStart <= count + len) {
								substringStart = selectionStart - count;
							}

							if (selectionStart + selectionLength < count + len) {
								substringEnd = (selectionStart + selectionLength - count);
							}

							// The new text is the part before the range joined to the part after
							// it.
							toDeleteTexts.Add(cellDataText, cellDataText.Text.Substring(0, substringStart) + cellDataText.Text.Substring(substringEnd, cellDataText.Text.Length - substringEnd));
						}
					} else {
						// Non-text items take one position and are dropped when that position
						// falls in the range.
						if (count >= selectionStart && count <= selectionStart + selectionLength) {
							// selection completly includes the item, delete entire item
							toDelete.Add(cellData);
						}
					}

					count += len;
					if (count >= selectionStart + selectionLength) {
						break;
					}
				}

				// we don't want to delete text while enumerating, so we're doing it here
				foreach (CellDataText cellDataText in toDeleteTexts.Keys) {
					CellData.ReplaceText(items, cellDataText, (string)toDeleteTexts[cellDataText]);
				}

				// The last item marked for whole deletion is kept when all of these hold: the
				// box's current selection is longer than one character, its only line break is its
				// last character, and it does not start at the beginning of a line.
				if (SelectedText.Length > 0 && SelectedText.IndexOf('\n') == SelectedText.Length - 1 && toDelete.Count > 0) {
					if (SelectionStart != 0 && Text[SelectionStart - 1] != '\n' && SelectionLength > 1) {
						toDelete.RemoveAt(toDelete.Count - 1);
					}
				}

				foreach (ICellDataItem item in toDelete) {
					items.Remove(item);
				}

				Data = new CellData(items);

				// A repeated backspace with no selection replaces the newest snapshot; every other
				// deletion adds a new one.
				if (undoBackspace && SelectionLength == 0) {
					undoManager.MakeBackspaceUndoAction();
				} else {
					undoManager.MakeUndoAction();
				}
			}
		}

		/// <summary>
		/// Moves the caret to the end before inserting; nothing happens until Data has been set.
		/// </summary>
		public void AppendDataItem(ICellDataItem dataItem) {
			if (cellData == null) {
				return;
			}

			Select(TextLength, 0);
			InsertDataItem(dataItem);
		}

		public void InsertDataItem(ICellDataItem dataItem) {
			if (cellData == null) {
				return;
			}

			// Types are matched exactly with GetType, so an item of any other type is skipped.
			// Symbols are looked up by TableIndex, and a null result makes the insert do nothing.
			if (dataItem.GetType() == typeof(CellDataText)) {
				InsertText((dataItem as CellDataText).Text);
			} else if (dataItem.GetType() == typeof(CellDataSymbol)) {
				InsertSymbol(SymbolManager.Symbols[(dataItem as CellDataSymbol).TableIndex]);
			} else if (dataItem.GetType() == typeof(CellDataBarcode)) {
				InsertBarcode((dataItem as CellDataBarcode).Type, (dataItem as CellDataBarcode).Text);
			} else if (dataItem.GetType() == typeof(CellDataLineSeparator)) {
				InsertNewLine();
			}
		}

		/// <summary>
		/// Same dispatch as InsertDataItem, but only the item list and the undo history change.
		/// </summary>
		protected void InsertDataItemExternal(ICellDataItem dataItem) {
			if (cellData == null) {
				return;
			}

			if (dataItem.GetType() == typeof(CellDataText)) {
				InsertTextExternal((dataItem as CellDataText).Text);
			} else if (dataItem.GetType() == typeof(CellDataSymbol)) {
				InsertSymbolExternal(SymbolManager.Symbols[(dataItem as CellDataSymbol).TableIndex]);
			} else if (dataItem.GetType() == typeof(CellDataBarcode)) {
				InsertBarcodeExternal((dataItem as CellDataBarcode).Type, (dataItem as CellDataBarcode).Text);
			} else if (dataItem.GetType() == typeof(CellDataLineSeparator)) {
				InsertNewLineExternal();
			}
		}

		/// <summary>
		/// Same dispatch as InsertDataItem, but only the box's view changes.
		/// </summary>
		protected void InsertDataItemInternal(ICellDataItem dataItem) {
			if (cellData == null) {
				return;
			}

			if (dataItem.GetType() == typeof(CellDataText)) {
				InsertTextInternal((dataItem as CellDataText).Text);
			} else if (dataItem.GetType() == typeof(CellDataSymbol)) {
				InsertSymbolInternal(SymbolManager.Symbols[(dataItem as CellDataSymbol).TableIndex]);
			} else if (dataItem.GetType() == typeof(CellDataBarcode)) {
				InsertBarcodeInternal((dataItem as CellDataBarcode).Type, (dataItem as CellDataBarcode).Text);
			} else if (dataItem.GetType() == typeof(CellDataLineSeparator)) {
				InsertNewLineInternal();
			}
		}

		public void AppendText(string text) {
			if (text.Length == 0) {
				return;
			}

			Select(TextLength, 0);
			InsertText(text);
		}

		protected void AppendTextInternal(string text) {
			if (text.Length == 0) {
				return;
			}

			Select(TextLength, 0);
			InsertTextInternal(text);
		}

		public void InsertText(string text) {
			if (text.Length == 0) {
				return;
			}

			// External must run first: it reads the selection to find the item position and
			// removes the selection from the model, and Internal then replaces that same selection
			// in the view.
			InsertTextExternal(text);
			InsertTextInternal(text);
		}

		protected void InsertTextExternal(string text) {
			if (text.Length == 0) {
				return;
			}

			// first delete what is selected
			DeleteSelected(SelectionStart, SelectionLength);

			// handle the insertion
			ICellDataItem dataItem = null;
			CellDataText cellDataText = null;
			int count = 0;
			int len = 0;
			List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);
			// At position 0 the text is joined to the front of a leading text item, or becomes a
			// new first item.
			if (SelectionStart == 0) {
				if (items.Count > 0) {
					dataItem = items[0];
					if (dataItem.GetType() == typeof(CellDataText)) {
						cellDataText = dataItem as CellDataText;
						cellDataText = CellData.ReplaceText(items, cellDataText, text + cellDataText.Text);
					} else {
						cellDataText = new CellDataText(text);
						items.Insert(0, cellDataText);
					}
				} else {
					cellDataText = new CellDataText(text);
					items.Add(cellDataText);
				}
			} else {
				foreach (ICellDataItem cellData in Data.Items) {
					len = 1;
					if (cellData.GetType() == typeof(CellDataText)) {
						cellDataText = cellData as CellDataText;
						len = cellDataText.Text.Length;
					} else {
						cellDataText = null;
					}

					count += len;
					if (count >= SelectionStart) {
						dataItem = cellData;
						break;
					}
				}

				// The caret is exactly at the end of the found item. The text is appended to that
				// item if it is text. Otherwise it is prepended to the next item when that is
				// text, or placed as a new item after it. Example: items "ab", a symbol, "cd" with
				// caret 3 gives "X" + "cd" for text "X".
				if (count == SelectionStart) {
					if (cellDataText != null) {
						cellDataText = CellData.ReplaceText(items, cellDataText, cellDataText.Text + text);
					} else {
						int itemIndex = 0;

						if (items.Count > 0) {
							itemIndex = items.IndexOf(dataItem);
							if (itemIndex == items.Count - 1) {
								// last item
								cellDataText = new CellDataText(text);
								items.Add(cellDataText);
							} else {
								dataItem = items[itemIndex + 1];
								if (dataItem.GetType() == typeof(CellDataText)) {
									cellDataText = dataItem as CellDataText;
									cellDataText = CellData.ReplaceText(items, cellDataText, text + cellDataText.Text);
								} else {
									cellDataText = new CellDataText(text);
									items.Insert(itemIndex + 1, cellDataText);
								}
							}
						} else {
							// An empty list means the new text becomes its only item.
							cellDataText = new CellDataText(text);
							items.Insert(itemIndex, cellDataText);
						}
					}
				} else if (cellDataText != null) {
					// The caret falls inside a text item; index is the offset within it. Example:
					// "hello" starting at position 0 with caret 2 gives index 2 and "he" + text +
					// "llo".
					int index = SelectionStart - (count - len);
					cellDataText = CellData.ReplaceText(items, cellDataText, cellDataText.Text.Substring(0, index) + text + cellDataText.Text.Substring(index));
				}
			}

			Data = new CellData(items);

			undoManager.MakeUndoAction();
			// The box's selection is still non-empty only when DeleteSelected also recorded a
			// snapshot, so the deletion and the insertion become one undo step.
			if (this.SelectionLength > 0) {
				undoManager.GroupLastUndoActions(2);
			}
		}

		/// <summary>
		/// Places text at an explicit position with the same rules as the other overload, but it
		/// leaves the selection alone and never groups snapshots.
		/// </summary>
		protected void InsertTextExternal(string text, int selectionStart) {
			if (text.Length == 0) {
				return;
			}

			// handle the insertion
			ICellDataItem dataItem = null;
			CellDataText cellDataText = null;
			int count = 0;
			int len = 0;
			List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);
			if (selectionStart == 0) {
				if (items.Count > 0) {
					dataItem = items[0];
					if (dataItem.GetType() == typeof(CellDataText)) {
						cellDataText = dataItem as CellDataText;
						cellDataText = CellData.ReplaceText(items, cellDataText, text + cellDataText.Text);
					} else {
						cellDataText = new CellDataText(text);
						items.Insert(0, cellDataText);
					}
				} else {
					cellDataText = new CellDataText(text);
					items.Add(cellDataText);
				}
			} else {
				foreach (ICellDataItem cellData in Data.Items) {
					len = 1;
					if (cellData.GetType() == typeof(CellDataText)) {
						cellDataText = cellData as CellDataText;
						len = cellDataText.Text.Length;
					} else {
						cellDataText = null;
					}

					count += len;
					if (count >= selectionStart) {
						dataItem = cellData;
						break;
					}
				}

				if (count == selectionStart) {
					if (cellDataText != null) {
						cellDataText = CellData.ReplaceText(items, cellDataText, cellDataText.Text + text);
					} else {
						int itemIndex = 0;

						if (items.Count > 0) {
							itemIndex = items.IndexOf(dataItem);
							if (itemIndex == items.Count - 1) {
								// last item
								cellDataText = new CellDataText(text);
								items.Add(cellDataText);
							} else {
								dataItem = items[itemIndex + 1];
								if (dataItem.GetType() == typeof(CellDataText)) {
									cellDataText = dataItem as CellDataText;
									cellDataText = CellData.ReplaceText(items, cellDataText, text + cellDataText.Text);
								} else {
									cellDataText = new CellDataText(text);
									items.Insert(itemIndex + 1, cellDataText);
								}
							}
						} else {
							cellDataText = new CellDataText(text);
							items.Insert(itemIndex, cellDataText);
						}
					}
				} else if (cellDataText != null) {
					int index = selectionStart - (count - len);
					cellDataText = CellData.ReplaceText(items, cellDataText, cellDataText.Text.Substring(0, index) + text + cellDataText.Text.Substring(index));
				}
			}

			Data = new CellData(items);

			undoManager.MakeUndoAction();
		}

		/// <summary>
		/// Only the box's text changes. The model keeps ordinary spaces, and since the replacement
		/// keeps the length the same, positions stay aligned.
		/// </summary>
		protected void InsertTextInternal(string text) {
			if (text.Length == 0) {
				return;
			}

			SelectedText = "";

			// replace regular white space with non-breaking white space
			text = text.Replace(' ', '\u00A0');
			SelectedText = text;
		}

		public void AppendBarcode(BarcodeType type, string text) {
			Select(TextLength, 0);
			InsertBarcode(type, text);
		}

		protected void AppendBarcodeInternal(BarcodeType type, string text) {
			Select(TextLength, 0);
			InsertBarcodeInternal(type, text);
		}

		/// <summary>
		/// External first, for the same reason as in InsertText.
		/// </summary>
		public void InsertBarcode(BarcodeType type, string text) {
			InsertBarcodeExternal(type, text);
			InsertBarcodeInternal(type, text);
		}

		/// <summary>
		/// PrepareInsertion splits any text item at the caret and returns the list index where the
		/// barcode goes.
		/// </summary>
		protected void InsertBarcodeExternal(BarcodeType type, string text) {
			// first delete selected text
			DeleteSelected(SelectionStart, SelectionLength);

			// handle barcode insertion
			int itemIndex = PrepareInsertion();
			CellDataBarcode cellDataBarcode = new CellDataBarcode(type, text);
			List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);
			items.Insert(itemIndex, cellDataBarcode);

			Data = new CellData(items);

			undoManager.MakeUndoAction();
			if (this.SelectionLength > 0) {
				undoManager.GroupLastUndoActions(2);
			}
		}

		/// <summary>
		/// The view shows the barcode as an image of its ToString text drawn one line high in the
		/// editor's font; the model counts the barcode as one position.
		/// </summary>
		protected void InsertBarcodeInternal(BarcodeType type, string text) {
			SelectedText = "";

			CellDataBarcode cellDataBarcode = new CellDataBarcode(type, text);
			Bitmap image = DrawImageForText(cellDataBarcode.ToString(), this.Font, new Point(0, 0));
			InsertImage(image);
		}

		public void AppendNewLine() {
			Select(TextLength, 0);
			InsertNewLine();
		}

		protected void AppendNewLineInternal() {
			Select(TextLength, 0);
			InsertNewLineInternal();
		}


		/// <summary>
		/// The view gets a "\n", one position, matching the model's one-position separator.
		/// </summary>
		public void InsertNewLine() {
			InsertNewLineExternal();
			InsertNewLineInternal();
		}

		protected void InsertNewLineExternal() {
			// first delete selected text
			DeleteSelected(SelectionStart, SelectionLength);

			// insert new line separator item
			int itemIndex = PrepareInsertion();
			CellDataLineSeparator cellDataLineSeparator = new CellDataLineSeparator();
			List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);
			items.Insert(itemIndex, cellDataLineSeparator);

			Data = new CellData(items);

			undoManager.MakeUndoAction();
			if (this.SelectionLength > 0) {
				undoManager.GroupLastUndoActions(2);
			}
		}

		protected void InsertNewLineInternal() {
			InsertTextInternal("\n");
		}

		public void AppendSymbol(Symbol symbol) {
			if (symbol == null) {
				return;
			}

			Select(TextLength, 0);
			InsertSymbol(symbol);
		}

		protected void AppendSymbolInternal(Symbol symbol) {
			if (symbol == null) {
				return;
			}

			Select(TextLength, 0);
			InsertSymbolInternal(symbol);
		}

		public void InsertSymbol(Symbol symbol) {
			if (symbol == null) {
				return;
			}

			InsertSymbolExternal(symbol);
			InsertSymbolInternal(symbol);
		}

		/// <summary>
		/// The model stores only the symbol's table index; the image is rebuilt from SymbolManager
		/// when rendering.
		/// </summary>
		protected void InsertSymbolExternal(Symbol symbol) {
			if (symbol == null) {
				return;
			}

			// first delete selected text
			DeleteSelected(SelectionStart, SelectionLength);

			// handle symbol insertion
			int itemIndex = PrepareInsertion();
			CellDataSymbol cellDataSymbol = new CellDataSymbol(symbol.TableIndex);
			List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);
			items.Insert(itemIndex, cellDataSymbol);

			Data = new CellData(items);

			undoManager.MakeUndoAction();
			if (this.SelectionLength > 0) {
				undoManager.GroupLastUndoActions(2);
			}
		}

		protected void InsertSymbolInternal(Symbol symbol) {
			if (symbol == null) {
				return;
			}

			SelectedText = "";

			int lineHeight = this.LineHeight;
			int symbolWidth = 0;
			if (symbol.Image != null) {
				// Image symbols are scaled to the line height with their aspect ratio kept, at
				// least 1 pixel wide. For example, a 40x20 image with line height 16 becomes
				// 32x16.
				symbolWidth = Math.Max(1, lineHeight * symbol.Image.Width / symbol.Image.Height);
				InsertImage(Tools.StretchImage(symbol.Image, new Size(symbolWidth, lineHeight)));
			} else {
				if (symbol.FontFamily != null) {
					using (Font font = new Font(symbol.FontFamily, Font.SizeInPoints, Tools.GetFirstAvailableFontStyle(symbol.FontFamily), GraphicsUnit.Point, (byte)2)) {
						string text = symbol.Char.ToString();
						Point location = new Point(0, 0);
						// The symbol is drawn lower by the difference in font heights; a 20-pixel
						// symbol font against a 16-pixel editor font is drawn at y 4.
						if (font != Font && font.Height != Font.Height) {
							location = new Point(0, font.Height - Font.Height);
						}

						Bitmap image = DrawImageForSymbol(text, font, location);
						InsertImage(image);
					}
				}
			}
		}

		/// <summary>
		/// Returns the list index at which a non-text item should go for the current caret,
		/// splitting a text item when the caret is inside one. Caret 0 gives 0; a caret at the end
		/// of an item gives the index after it. Example: "hello" with caret 2 becomes "he", "llo",
		/// and 1 is returned. Data is replaced even when nothing was split.
		/// </summary>
		private int PrepareInsertion() {
			ICellDataItem dataItem = null;
			CellDataText cellDataText = null;
			int count = 0;
			int len = 0;
			int itemIndex = 0;
			if (SelectionStart == 0) {
				return itemIndex;
			}

			List<ICellDataItem> items = new List<ICellDataItem>(Data.Items);

			foreach (ICellDataItem cellData in items) {
				len = 1;
				if (cellData.GetType() == typeof(CellDataText)) {
					cellDataText = cellData as CellDataText;
					len = cellDataText.Text.Length;
				} else {
					cellDataText = null;
				}

				count += len;
				if (count >= SelectionStart) {
					dataItem = cellData;
					break;
				}
			}

			if (count == SelectionStart) {
				if (items.Count > 0) {
					itemIndex = items.IndexOf(dataItem) + 1;
				}
			} else if (cellDataText != null) {
				int index = SelectionStart - (count - len);
				CellDataText newCellDataText1 = new CellDataText(cellDataText.Text.Substring(0, index));
				CellDataText newCellDataText2 = new CellDataText(cellDataText.Text.Substring(index));
				itemIndex = items.IndexOf(cellDataText);
				items.Remove(cellDataText);
				items.Insert(itemIndex, newCellDataText2);
				items.Insert(itemIndex, newCellDataText1);
				itemIndex++;
			}

			Data = new CellData(items, false);

			return itemIndex;
		}

		private int MeasureTextGDI(string text, Font font) {
			// GDI+ MeasureString has lot of problems when measuring string bounds,
			// so we use GDI MeasureText to find the size text will have as symbol on the label
			return TextRenderer.MeasureText(Graphics, text, font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding).Width;
		}

		/// <summary>
		/// Rounds the GDI+ measured size up to whole pixels; the width is used for font-drawn
		/// symbol images.
		/// </summary>
		private int MeasureTextGDIPlus(string text, Font font) {
			return Size.Ceiling(Graphics.MeasureString(text, font, SizeF.Empty, Tools.GetStringFormat())).Width;
		}

		/// <summary>
		/// Makes a LineHeight-tall bitmap as wide as the measured text, filled with the current
		/// back color, with the text in the fore color. The colors are fixed when the image is
		/// made.
		/// </summary>
		private Bitmap DrawImageForText(string text, Font font, Point location) {
			int width = MeasureTextGDI(text, font);
			Bitmap image = new Bitmap(width, LineHeight);
			Graphics graphics = Graphics.FromImage(image);

			graphics.Clear(BackColor);

			Rectangle rc = new Rectangle(location, new Size(width, LineHeight));
			TextRenderer.DrawText(graphics, text, font, rc, ForeColor, BackColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

			return image;
		}

		/// <summary>
		/// Same bitmap layout as DrawImageForText, but measured and drawn with GDI+ at the given
		/// offset.
		/// </summary>
		private Bitmap DrawImageForSymbol(string text, Font font, Point location) {
			int width = MeasureTextGDIPlus(text, font);
			Bitmap image = new Bitmap(width, LineHeight);
			Graphics graphics = Graphics.FromImage(image);

			graphics.Clear(BackColor);
			graphics.DrawString(text, font, new SolidBrush(ForeColor), new PointF(location.X, location.Y), Tools.GetStringFormat());

			return image;
		}

		// this is not the selected data in the true sense
		// items that contain selection are returned with their text cropped to selection only,
		// while completly selected items are returned complete
		public CellData SelectedData() {
			// Items whose end lies past the selection start are included, text ones cropped to the
			// selection. Example: "hello", a symbol, "xy" with start 3 and length 3 gives "lo" and
			// the symbol. An empty selection inside a text item gives one empty text item.
			CellDataText cellDataText = null;
			int count = 0;
			int len = 0;
			List<ICellDataItem> items = new List<ICellDataItem>();
			foreach (ICellDataItem cellData in Data.Items) {
				len = 1;
				if (cellData.GetType() == typeof(CellDataText)) {
					cellDataText = cellData as CellDataText;
					len = cellDataText.Text.Length;
				} else {
					cellDataText = null;
				}

				if (count + len > SelectionStart) {
					if (cellDataText != null) {
						int start = 0;
						int end = len;
						if (count < SelectionStart) {
							start = SelectionStart - count;
						}

						if (count + len > SelectionStart + SelectionLength) {
							end = SelectionStart + SelectionLength - count;
						}

						cellDataText = new CellDataText(cellDataText.Text.Substring(start, end - start));
						items.Add(cellDataText);
					} else {
						items.Add(cellData);
					}
				}

				count += len;
				if (count >= SelectionStart + SelectionLength) {
					break;
				}
			}

			return new CellData(items);
		}

		////////////////////////////////////////////////////////////////////////////////

		public class RenderVisitor : ICellDataItemVisitor {
			private LabelDataEditor editor;

			public RenderVisitor(LabelDataEditor editor) {
				this.editor = editor;
			}

			public void VisitText(CellDataText item) {
				editor.AppendTextInternal(item.Text);
			}

			public void VisitBarcode(CellDataBarcode item) {
				editor.AppendBarcodeInternal(item.Type, item.Text);
			}

			public void VisitSymbol(CellDataSymbol item) {
				if (editor.SymbolManager == null) {
					return;
				}

				// if couldn't find symbol, then replace it with "unknown symbol" symbol
				Symbol symbol = editor.SymbolManager.Symbols[item.TableIndex];
				if (symbol == null) {
					symbol = SymbolManager.SurrogateSymbol;
				}
				editor.AppendSymbolInternal(symbol);
			}

			public void VisitLineSeparator(CellDataLineSeparator item) {
				editor.AppendNewLineInternal();
			}
		}

		/// <summary>
		/// Keeps serialized snapshots of the editor's item list and the index of the current one.
		/// Restoring sets editor.Data from a snapshot and calls the box's own Undo or Redo once for
		/// each step it moves over, so the view follows the model. Snapshots linked by
		/// GroupLastUndoActions are undone and redone together.
		/// </summary>
		public class UndoManager {
			private LabelDataEditor editor;
			/// <summary>
			/// Can reach limit + 1 entries, because the oldest is dropped only when Count is
			/// already above the limit before an add; with limit 100 that is 101.
			/// </summary>
			private ArrayList undoActions;
			private int limit;
			private int undoPosition;
			private bool enabled;

			public UndoManager(LabelDataEditor editor, int limit) {
				this.editor = editor;
				this.limit = limit;
				undoActions = new ArrayList(limit);
				undoPosition = 0;
				enabled = true;
			}

			public bool Enabled {
				get { return enabled; }
				set { enabled = value; }
			}

			public void Clear() {
				// The limit becomes whatever the box's SetUndoLimit returns for the requested
				// value.
				limit = editor.SetUndoLimit(limit);

				undoActions.Clear();
				undoActions.Capacity = limit;
				undoPosition = 0;
			}

			public void MakeUndoAction() {
				if (!enabled) {
					return;
				}

				TDictionary properties = new TDictionary();
				editor.Data.SaveToDict(properties);
				UndoState undoState = new UndoState(properties);

				// Recording after an undo discards the redo tail; with 5 snapshots and position 2,
				// entries 3 and 4 are removed.
				if (undoPosition < undoActions.Count - 1) {
					undoActions.RemoveRange(undoPosition + 1, undoActions.Count - undoPosition - 1);
				}

				if (undoActions.Count > limit) {
					RemoveFirstAction();
				}

				undoActions.Add(undoState);
				undoPosition = undoActions.Count - 1;
			}

			public void MakeBackspaceUndoAction() {
				if (!enabled) {
					return;
				}

				// Swaps the current snapshot for a fresh one, so a backspace run leaves a single
				// step.
				undoActions.RemoveAt(undoPosition);
				undoPosition--;

				MakeUndoAction();
			}

			public void Undo() {
				// Steps back one entry. If the undone entry is in a group, the target becomes the
				// entry before the group's first. Example: base 0 and grouped 1–3 at position 3
				// gives groupStart 0, snapshot 0 restored and three box undos in all.
				if (undoPosition > 0) {
					undoPosition--;

					// find first group action (the base action)
					UndoState undoState = (UndoState)undoActions[undoPosition + 1];
					UndoState firstGroupState = undoState.FirstGroupState;
					int groupStart = undoPosition;
					if (firstGroupState != null) {
						groupStart = Math.Max(0, undoActions.IndexOf(firstGroupState) - 1);
					}

					undoState = (UndoState)undoActions[groupStart];
					TDictionary data = undoState.Data;

					editor.Data = new CellData(data);
					editor.Undo();

					while (undoPosition > groupStart) {
						editor.Undo();
						undoPosition--;
					}
				}
			}

			public void Redo() {
				// Mirror of Undo: moves to the end of the next step's group. From position 0 with
				// 1–3 grouped, it restores snapshot 3 and calls the box's Redo three times.
				if (undoPosition < undoActions.Count - 1) {
					undoPosition++;

					// find last group action
					UndoState undoState = (UndoState)undoActions[undoPosition];
					UndoState lastGroupState = undoState.LastGroupState;
					int groupEnd = undoPosition;
					if (lastGroupState != null) {
						groupEnd = undoActions.IndexOf(lastGroupState);
					}

					undoState = (UndoState)undoActions[groupEnd];
					TDictionary data = undoState.Data;

					editor.Data = new CellData(data);
					editor.Redo();

					while (undoPosition < groupEnd) {
						editor.Redo();
						undoPosition++;
					}
				}
			}

			public void GroupLastUndoActions(int count) {
				// Links the newest count entries to a shared first and last entry; a count below 2
				// or above the stored total does nothing. With 5 entries and count 2, entries 3
				// and 4 point to 3 and 4.
				if (count < 2 || count > undoActions.Count) {
					return;
				}

				int lastIndex = undoActions.Count;
				UndoState firstUndoState = undoActions[lastIndex - count] as UndoState;
				UndoState lastUndoState = undoActions[lastIndex - 1] as UndoState;

				while (count > 0) {
					UndoState undoState = undoActions[lastIndex - count] as UndoState;
					undoState.FirstGroupState = firstUndoState;
					undoState.LastGroupState = lastUndoState;

					count--;
				}
			}

			private void RemoveFirstAction() {
				// Before the oldest entry is dropped, the following entries whose group started at
				// it are pointed at the next entry, so every group start stays inside the list.
				// The walk stops at the first entry outside that group.
				if (undoActions.Count == 0) {
					return;
				}

				if (undoActions.Count > 1) {
					UndoState undoState = undoActions[0] as UndoState;
					if (undoState != null) {
						UndoState next = undoActions[1] as UndoState;
						if (next != null) {
							IEnumerator enumerator = undoActions.GetEnumerator();
							enumerator.MoveNext();
							while (enumerator.MoveNext()) {
								UndoState nextState = enumerator.Current as UndoState;
								if (nextState.FirstGroupState != undoState) {
									break;
								}
								nextState.FirstGroupState = next;
							}
						}
					}
				}
				undoActions.RemoveAt(0);
			}

			/// <summary>
			/// One snapshot plus links to its group's first and last snapshots; both links are null
			/// when the snapshot is not grouped.
			/// </summary>
			private class UndoState {
				private TDictionary data;
				private UndoState firstGroupState;
				private UndoState lastGroupState;

				public UndoState(TDictionary data) {
					this.data = data;
					firstGroupState = null;
					lastGroupState = null;
				}

				public TDictionary Data {
					get { return data; }
				}

				public UndoState FirstGroupState {
					get { return firstGroupState; }
					set { firstGroupState = value; }
				}

				public UndoState LastGroupState {
					get { return lastGroupState; }
					set { lastGroupState = value; }
				}
			}
		}
	}
}
