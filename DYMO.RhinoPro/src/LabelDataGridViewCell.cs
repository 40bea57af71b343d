/*
 * Displays and edits label content held as CellData in a grid cell. The cell measures and paints
 * each line of items through DrawVisitor, which walks a line's items left to right, moving a pen
 * position by each item's width and drawing only when asked to. GetPreferredSize uses the visitor
 * to measure only; Paint draws into an off-screen bitmap. Editing hosts a LabelDataEditor that is
 * enlarged past the cell and clipped to the grid's visible area. A few steps differ under Mono,
 * where the grid hosts and drops the editor itself.
 */
namespace DYMO.RhinoPro
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Drawing;

	using DYMO.RhinoPro.SDK;

	public class LabelDataGridViewCell : System.Windows.Forms.DataGridViewCell
	{
		public LabelDataGridViewCell()
		{
		}

		/// <summary>
		/// Requires the cell to sit in a LabelDataGridView; DrawVisitor reads symbols through this.
		/// </summary>
		public SymbolManager SymbolManager
		{
			get
			{
				return (this.DataGridView as LabelDataGridView).SymbolManager;
			}
		}

		#region Editor

		/// <summary>
		/// Grows the editor past the cell: at least 50 px wider and 20 px taller, or its preferred
		/// size if larger. With a 120x22 cell and a preferred size of 100x30, the editor becomes
		/// 170x42.
		/// </summary>
		public override void PositionEditingControl(
			bool setLocation,
			bool setSize,
			Rectangle cellBounds,
			Rectangle cellClip,
			DataGridViewCellStyle cellStyle,
			bool singleVerticalBorderAdded,
			bool singleHorizontalBorderAdded,
			bool isFirstDisplayedColumn,
			bool isFirstDisplayedRow)
		{
			bool addScrollBar = false;

			LabelDataEditor editor = this.DataGridView.EditingControl as LabelDataEditor;
			Panel parent = editor.Parent as Panel;

			Rectangle displayRect = this.DataGridView.DisplayRectangle;

			Size size = editor.PreferredSize;

			// The resize steps below are bracketed by BeginUpdate and EndUpdate.
			editor.BeginUpdate();

			if (size.Width < cellBounds.Width + 50)
			{
				size = new Size(cellBounds.Width + 50, size.Height);
			}

			if (size.Height < cellBounds.Height + 20)
			{
				size = new Size(size.Width, cellBounds.Height + 20);
			}

			cellBounds = new Rectangle(cellBounds.Location, size);

			// X and Y hold the left and top border widths; Width and Height hold the right and
			// bottom widths.
			Rectangle bw = this.BorderWidths(this.DataGridView.AdvancedCellBorderStyle);

			// Pulls the editor up and left over the cell's borders, then widens it by both side
			// borders.
			cellBounds.Location = new Point(
				cellBounds.Left - bw.Left, 
				cellBounds.Top - bw.Top);
			
			cellBounds.Size = new Size(
				cellBounds.Width + bw.Left + bw.Width, 
				cellBounds.Height + bw.Top + bw.Height);
			
			Size ds = displayRect.Size;

			// The visible area grows by the right border width in both directions, so an editor
			// lying over the border is not clipped.
			displayRect.Size = new Size(
				ds.Width + bw.Width, 
				displayRect.Size.Height + bw.Width);

			// An editor whose bottom runs past the visible area gets room for a vertical scroll
			// bar and is later sized to its parent panel.
			if (cellBounds.Top + editor.PreferredSize.Height - 2 > displayRect.Size.Height)
			{
				addScrollBar = true;
				cellBounds.Width += SystemInformation.VerticalScrollBarWidth;
			}

			// An editor whose right edge runs past the visible area gets room for a horizontal
			// scroll bar.
			if (cellBounds.Left + editor.PreferredSize.Width - 2 > displayRect.Size.Width)
			{
				cellBounds.Height += SystemInformation.HorizontalScrollBarHeight;
			}

			if (cellBounds.Top + editor.PreferredSize.Height - 2 > displayRect.Size.Height)
			{
				cellBounds.Width += SystemInformation.VerticalScrollBarWidth;
			}

			// Any overflow of the widened bounds also sizes the editor to its panel.
			if (cellBounds.Left + cellBounds.Width > displayRect.Size.Width || 
				cellBounds.Top + cellBounds.Height > displayRect.Size.Height)
			{
				addScrollBar = true;
			}

			// Clips the editor to the visible grid area.
			cellBounds.Intersect(displayRect);

			cellClip = cellBounds;

			// setSize is false because the editor's size is set after this call.
			base.PositionEditingControl(
				setLocation,
				false,
				cellBounds,
				cellClip,
				cellStyle,
				singleVerticalBorderAdded,
				singleHorizontalBorderAdded,
				isFirstDisplayedColumn,
				isFirstDisplayedRow);

			if (addScrollBar)
			{
				// Fills the panel's client area plus one pixel each way.
				editor.Size = new Size(parent.ClientSize.Width + 1, parent.ClientSize.Height + 1);
			}
			else
			{
				editor.Size = size;
			}
			// Setting the width one pixel wider and then back raises two size changes and leaves
			// the width as set.
			editor.Width = editor.Width + 1;
			editor.Width = editor.Width - 1;

			editor.EndUpdate();
		}

		/// <summary>
		/// When the editor loses focus, the edit is committed unless the last key was Escape, Tab
		/// or one of the two Shift combinations listed. It is also skipped when the grid is already
		/// ending the edit.
		/// </summary>
		private void labelDataEditorLeave(object sender, EventArgs e)
		{
			if (this.DataGridView is LabelDataGridView)
			{
				LabelDataGridView dgv = this.DataGridView as LabelDataGridView;
				if (sender is LabelDataEditor)
				{
					LabelDataEditor editor = sender as LabelDataEditor;
					if (editor.LastKeyData == Keys.Escape || 
						editor.LastKeyData == Keys.Tab || 
						editor.LastKeyData == (Keys.LButton | Keys.Back | Keys.Shift) || 
						editor.LastKeyData == (Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift))
					{
						return;
					}

					if (!dgv.IsEndEdit)
					{
						dgv.EndEdit();
					}
				}
			}
		}

		public override void InitializeEditingControl(
			int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// The base call runs first so the grid's EditingControl is in place before it is read.
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			LabelDataEditor editor = this.DataGridView.EditingControl as LabelDataEditor;
			// The Leave handler is added each time an edit starts on this cell.
			editor.Leave += new EventHandler(this.labelDataEditorLeave);
			// Mono's grid hosts the editor itself, without the editing panel.
			Panel parent = editor.Parent as Panel;
			if (parent != null)
				parent.BorderStyle = BorderStyle.FixedSingle;
			// Marks whether the edit is on the grid's new row.
			editor.FixNewRowBug = (this.DataGridView.NewRowIndex == this.RowIndex);
			// A Value that is not CellData reaches the editor as null.
			editor.Data = this.Value as CellData;
		}

		/// <summary>
		/// Mono's base keeps the editor in the grid, on screen and taking the grid's keys, after
		/// the edit has ended: it is dropped as Mono's own cells drop theirs, the keyboard going
		/// back to the grid.
		/// </summary>
		public override void DetachEditingControl()
		{
			base.DetachEditingControl();
			if (LabelDataGridView.IsMono)
			{
				// Focus moves to the grid before the editor is dropped, so keyboard input does not
				// stay with a removed control.
				if (this.DataGridView.EditingControl.ContainsFocus)
				{
					this.DataGridView.Focus();
				}
				// Clears the grid's non-public EditingControlInternal property, found by name
				// through reflection.
				typeof(DataGridView).GetProperty("EditingControlInternal", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.DataGridView, null, null);
			}
		}

		public override Type EditType
		{
			get
			{
				return typeof(LabelDataEditor);
			}
		}

		public override Type ValueType
		{
			get
			{
				return typeof(CellData);
			}
		}

		/// <summary>
		/// Each new row starts with its own CellData, so painting and sizing get a CellData value.
		/// </summary>
		public override object DefaultNewRowValue
		{
			get
			{
				return new CellData("");
			}
		}

		/// <summary>
		/// Only the left button is handled; other buttons skip the base handler.
		/// </summary>
		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			if (this.DataGridView != null)
			{
				Point p = this.DataGridView.CurrentCellAddress;

				if (e.Button == MouseButtons.Left)
				{
					// A left click on the cell that is already current starts editing at once and
					// does not wait for a second click. Mono's grid makes the clicked cell current
					// before this, and starts that edit itself.
					if (p.X == e.ColumnIndex && p.Y == e.RowIndex && !LabelDataGridView.IsMono)
					{
						if (!this.IsInEditMode && this.DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically)
						{
							this.DataGridView.BeginEdit(true);
						}
					}
					else
					{
						// While editing, a click inside the editor's client rectangle is consumed
						// so it does not reach the grid.
						if (this.DataGridView.IsCurrentCellInEditMode)
						{
							Control editingControl = this.DataGridView.EditingControl;
							if (editingControl.ClientRectangle.Contains(e.Location))
							{
								return;
							}
						}
						base.OnMouseDown(e);
					}
				}
			}
		}

		/// <summary>
		/// A printable character (code 0x20 or higher) starts an edit. The editor selects
		/// everything and inserts the typed character, so the keystroke replaces the old content.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
		{
			if (e.KeyChar >= 0x20)
			{
				this.DataGridView.BeginEdit(false);

				LabelDataEditor editor = this.DataGridView.EditingControl as LabelDataEditor;
				if (editor != null)
				{
					editor.SelectAll();
					editor.InsertText(e.KeyChar.ToString());
					e.Handled = true;
				}
			}
			base.OnKeyPress(e, rowIndex);
		}

		#endregion

		protected override System.Drawing.Size GetPreferredSize(
			System.Drawing.Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, System.Drawing.Size constraintSize)
		{
			System.Drawing.Size size = new Size(100, 22);

			CellData data = this.DataGridView.Rows[rowIndex].Cells[this.ColumnIndex].Value as CellData;

			int lines = data.GetLineCount();

			if (lines > 0)
			{
				// Line height is the height of one "X" in the cell font without padding; Paint
				// uses the same measure.
				int lineheight = TextRenderer.MeasureText(
					graphics, "X", cellStyle.Font, System.Drawing.Size.Empty, 
					System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding).Height;
				Point loc = new Point(0, 0);

				int width = 0;
				for (int i = 0; i < lines; i++)
				{
					DrawVisitor visitor = new DrawVisitor(
						this, graphics, cellStyle, loc, lineheight, false, false);

					List<ICellDataItem> l = data.GetLine(i);
					foreach (ICellDataItem it in l)
					{
						it.Visit(visitor);
					}

					width = Math.Max(width, visitor.Location.X);
					loc.Y += lineheight;
				}

				size.Width = Math.Max(size.Width, width + 3);
				size.Height = Math.Max(size.Height, loc.Y + 3);
			}
			return size;
		}

		/// <summary>
		/// Fills the background with the selection colour, ControlDark when read-only, or the back
		/// colour. It then draws the border and paints the content lines inside the borders.
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics graphics,
			System.Drawing.Rectangle clipBounds,
			System.Drawing.Rectangle cellBounds,
			int rowIndex,
			System.Windows.Forms.DataGridViewElementStates elementState,
			object value,
			object formattedValue,
			string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				SolidBrush brush;
				if (this.Selected)
				{
					brush = new SolidBrush(cellStyle.SelectionBackColor);
				}
				else
				{
					brush = new SolidBrush(this.ReadOnly ? SystemColors.ControlDark : cellStyle.BackColor);
				}
				graphics.FillRectangle(brush, cellBounds);
				brush.Dispose();
			}

			if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
			{
				this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}

			Rectangle cellPaintingBounds = cellBounds;
			Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);

			cellPaintingBounds.X += borderWidths.X;
			cellPaintingBounds.Y += borderWidths.Y;
			cellPaintingBounds.Height -= borderWidths.Height;
			cellPaintingBounds.Width -= borderWidths.Width;

			CellData data = value as CellData;

			int line = 0;
			int lines = data.GetLineCount();

			if (lines > 0)
			{
				int lineheight = TextRenderer.MeasureText(graphics, "X", cellStyle.Font, Size.Empty, System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding).Height;

				Point loc = new Point(0, 0);

				// Drawing into a bitmap 2 px narrower and 1 px shorter than the content area clips
				// items to the cell.
				Bitmap bitmap = new Bitmap(cellPaintingBounds.Size.Width - 2, cellPaintingBounds.Size.Height - 1);
				Graphics g = Graphics.FromImage(bitmap);

				for (line = 0; line < lines; line++)
				{
					DrawVisitor visitor = new DrawVisitor(
						this, g, cellStyle, loc, lineheight, this.Selected, true);

					List<ICellDataItem> l = data.GetLine(line);
					foreach (ICellDataItem it in l)
					{
						it.Visit(visitor);

						Point p = visitor.Location;
						// Items stop once the pen has passed the right edge of the content area.
						if (p.X > cellPaintingBounds.Size.Width)
						{
							break;
						}
					}

					// Lines stop once a line has started at or below the bottom of the content
					// area.
					if (loc.Y >= cellPaintingBounds.Height)
					{
						break;
					}

					loc.Y += lineheight;
				}

				// Centres the content vertically: a 40 px area holding two 15 px lines is offset
				// by (40 - 30) / 2 = 5 px.
				loc = new Point(
					cellPaintingBounds.Location.X + 1, 
					cellPaintingBounds.Location.Y + (cellPaintingBounds.Size.Height > lines * lineheight ? 
						(cellPaintingBounds.Size.Height - lines * lineheight) / 2 : 0));

				graphics.DrawImage(bitmap, loc);
				g.Dispose();
				bitmap.Dispose();
			}

			if (!string.IsNullOrEmpty(errorText))
				this.PaintErrorIcon(graphics, clipBounds, cellBounds, errorText);
		}

		/// <summary>
		/// Puts a 12x11 icon 4 px in from the right edge, or from the left in right-to-left layout,
		/// and centres it vertically. A 100x30 cell gives x = 84 and y = 9. Cells smaller than
		/// 20x19 show no icon.
		/// </summary>
		protected override Rectangle GetErrorIconBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
		{
			Rectangle rect = new Rectangle(new Point(0, 0), this.GetSize(rowIndex));
			if (rect.Width >= 20 && rect.Height >= 19)
			{
				return new Rectangle((this.DataGridView.RightToLeft == System.Windows.Forms.RightToLeft.Yes) ? rect.Left + 4 : rect.Right - 4 - 12, rect.Y + ((rect.Height - 11) / 2), 12, 11);
			}
			return Rectangle.Empty;
		}
	}

	#region DrawVisitor

	/// <summary>
	/// Carries a pen position across one line's items. Each Visit measures its item, draws it at
	/// the pen when draw is true, and moves the pen right by the item's width. Callers create one
	/// visitor per line and read Location afterwards.
	/// </summary>
	public class DrawVisitor : ICellDataItemVisitor
	{
		public DrawVisitor(
			LabelDataGridViewCell cell, Graphics graphics, DataGridViewCellStyle cellStyle, 
			Point location, int lineHeight, bool selected, bool draw)
		{
			this.cell = cell;
			this.graphics = graphics;
			this.cellStyle = cellStyle;
			this.location = location;
			this.lineHeight = lineHeight;
			this.selected = selected;
			this.draw = draw;
		}

		public Point Location
		{
			get
			{
				return this.location;
			}
		}

		public void VisitText(CellDataText item)
		{
			int width = this.measureTextGDI(item.Text, cellStyle.Font);

			if (this.draw)
			{
				Rectangle rect = new Rectangle(this.location, new Size(width, this.lineHeight));
				TextRenderer.DrawText(
					this.graphics, 
					item.Text, 
					cellStyle.Font, 
					rect,
					this.selected ? this.cellStyle.SelectionForeColor : this.cellStyle.ForeColor,
					this.selected ? this.cellStyle.SelectionBackColor : this.cellStyle.BackColor,
					System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding);
			}
			this.location.X += width;
		}

		public void VisitBarcode(CellDataBarcode item)
		{
			// A barcode is shown as the text its ToString returns.
			string printable = item.ToString();
			int width = this.measureTextGDI(printable, cellStyle.Font);

			if (this.draw)
			{
				Rectangle rect = new Rectangle(this.location, new Size(width, this.lineHeight));
				TextRenderer.DrawText(
					this.graphics, 
					printable, 
					cellStyle.Font, 
					rect,
					this.selected ? this.cellStyle.SelectionForeColor : this.cellStyle.ForeColor,
					this.selected ? this.cellStyle.SelectionBackColor : this.cellStyle.BackColor,
					System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding);
			}
			this.location.X += width;
		}

		public void VisitSymbol(CellDataSymbol item)
		{
			// Without a SymbolManager, the symbol takes no width.
			if (this.cell.SymbolManager == null)
			{
				return;
			}

			Symbol symbol = this.cell.SymbolManager.Symbols[item.TableIndex];
			// A missing table entry is drawn as SymbolManager.SurrogateSymbol.
			if (symbol == null)
			{
				symbol = SymbolManager.SurrogateSymbol;
			}

			int width = 0;
			int height = this.lineHeight;
			if (symbol.Image != null)
			{
				// Scales the image to the line height and keeps its aspect ratio, at least 1 px
				// wide. A 40x20 image at a 15 px line height becomes 30 px wide.
				width = Math.Max(1, height * symbol.Image.Width / symbol.Image.Height);
				if (this.draw)
				{
					graphics.DrawImage(Common.Tools.StretchImage(symbol.Image, new Size(width, height)), this.location.X, this.location.Y, width, height);
				}
			}
			else if (symbol.FontFamily != null)
			{
				FontStyle style = Common.Tools.GetFirstAvailableFontStyle(symbol.FontFamily);

				// Font symbols use the symbol's font family at the cell font's point size and the
				// first style the family offers.
				using (Font font = new Font(symbol.FontFamily, cellStyle.Font.SizeInPoints, style, GraphicsUnit.Point, 2))
				{
					string text = symbol.Char.ToString();

					width = this.measureTextGDIPlus(text, font);

					if (draw)
					{
						// Shifts the glyph down by the difference between the two font heights.
						int extraheight = 0;
						if (!object.ReferenceEquals(font, this.cellStyle.Font) && font.Height != this.cellStyle.Font.Height)
						{
							extraheight = font.Height - this.cellStyle.Font.Height;
						}
						graphics.DrawString(
							text,
							font,
							new SolidBrush(this.selected ? this.cellStyle.SelectionForeColor : this.cellStyle.ForeColor),
							new PointF(this.location.X, this.location.Y + extraheight),
							Common.Tools.GetStringFormat());
					}
				}
			}

			// A symbol with neither image nor font takes no width.
			this.location.X += width;
		}

		/// <summary>
		/// Takes no width; line breaks come from CellData.GetLine.
		/// </summary>
		public void VisitLineSeparator(CellDataLineSeparator item)
		{
		}

		/// <summary>
		/// Text and barcodes are measured with TextRenderer and the same flags used to draw them.
		/// </summary>
		private int measureTextGDI(string text, Font font)
		{
			return TextRenderer.MeasureText(
				this.graphics, text, font, System.Drawing.Size.Empty, 
				System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.NoPadding).Width;
		}

		/// <summary>
		/// Font symbols are drawn with Graphics.DrawString, so they are measured with MeasureString
		/// and the same format, rounded up to whole pixels.
		/// </summary>
		private int measureTextGDIPlus(string text, Font font)
		{
			return Size.Ceiling(this.graphics.MeasureString(text, font, SizeF.Empty, Common.Tools.GetStringFormat())).Width;
		}

		LabelDataGridViewCell cell;
		Graphics graphics;
		DataGridViewCellStyle cellStyle;
		/// <summary>
		/// The pen position, which each Visit advances; Location exposes it.
		/// </summary>
		Point location;
		int lineHeight;
		bool selected;
		bool draw;
	}

	#endregion
}
