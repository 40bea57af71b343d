/*
 * Draws a scrollable grid of symbols in fixed 56-pixel cells, each symbol either a font character
 * or an image, and lets the user pick one with the mouse or the arrow keys. Symbols are kept in a
 * flat list laid out row by row, so a cell's index is its row times the column count plus its
 * column, and m_TopRow gives the first visible row. Each paint first recomputes the column and row
 * counts and the scroll bar. Hit testing, single-cell invalidation and Up/Down navigation all rely
 * on the counts from the last paint. Setting SelectedIndex repaints the old and new cells and
 * raises SelectedIndexChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	public class SymbolMap : Control
	{
		/// <summary>
		/// Fixed layout sizes in pixels, and the colours for borders, symbols and the selected
		/// cell.
		/// </summary>
		protected class Const 
		{	
			public const int ScrollBarWidth = 16;
			public const int RowHeight = 56;
			public const int ColWidth = 56;
			public const int MaxSymbolWidth = 44;
			public const int MaxSymbolHeight = 44;
			public const int FontSize = 32;
			public const int MinFontSize = 8;
			public static Color BorderColor = SystemColors.WindowText;
			public static Color SymbolColor = SystemColors.WindowText;
			public static Color SelectedSymbolColor = SystemColors.HighlightText;
			public static Color SelectedCellColor = SystemColors.Highlight;
		}
		/// <summary>
		/// GDI objects created once by CreateGdiObjects and reused on every paint.
		/// </summary>
		protected Pen m_penBorders = null;
		protected Pen m_penFocusedBorders = null;
		protected SolidBrush m_brushFore = null;
		protected SolidBrush m_brushSelectedSymbol = null;
		protected SolidBrush m_brushSelectedCell = null;

		protected VScrollBar m_scrollBar = null;
		/// <summary>
		/// Grid size in cells, set by RecalcScrollBar. It stays zero until the first paint, and
		/// while it is zero EnsureVisible and single-cell invalidation do nothing.
		/// </summary>
		protected int m_Cols = 0;
		protected int m_Rows = 0;
		/// <summary>
		/// First visible row, kept equal to the scroll bar value.
		/// </summary>
		protected int m_TopRow = 0;
		/// <summary>
		/// Index into m_SymbolArray of the selected symbol, or -1 for none.
		/// </summary>
		protected int m_SelectedIndex = -1;
		protected ArrayList m_SymbolArray;

		public event System.EventHandler SelectedIndexChanged;
		public bool IsDeleteKeySupported = false;

		private System.ComponentModel.IContainer components = null;
		
		public SymbolMap()
		{
			// Painting only in WM_PAINT with double buffering avoids flicker, since OnPaint clears
			// the whole surface before redrawing.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
			m_scrollBar = new VScrollBar();
			m_scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
			// The scroll bar is a child control that RecalcScrollBar shows, hides and positions.
			Controls.Add(m_scrollBar);
			CreateGdiObjects();
			m_SymbolArray = new ArrayList();
		}

		public int SelectedIndex 
		{
			get 
			{ 
				return m_SelectedIndex;
			}
			set
			{
				// Repaints the old cell, stores the value as given, repaints the new cell, then
				// raises SelectedIndexChanged even if the value did not change.
				if (m_SelectedIndex != -1)
				{
					Invalidate(m_SelectedIndex);
				}
				m_SelectedIndex = value;
				if (m_SelectedIndex != -1) 
				{
					Invalidate(m_SelectedIndex);
				}

				if (SelectedIndexChanged != null)
				{
					SelectedIndexChanged(this,EventArgs.Empty);
				}
			}
		}

		public int Count 
		{
			get
			{ 
				return m_SymbolArray.Count; 
			}
		}

		public void AddSymbol(Symbol s)
		{
			AddSymbol(s, false);
		}

		public void AddSymbol(Symbol s, bool IsSelected)
		{
			m_SymbolArray.Add(s);
			// Selecting here sets the field directly, so no SelectedIndexChanged event is raised;
			// the whole control is repainted.
			if (IsSelected)
			{
				m_SelectedIndex = m_SymbolArray.Count - 1;
			}
			Invalidate();
		}

		public void RemoveSymbol(int idx)
		{
			// Indices outside the list are ignored.
			if ((idx>=0) && (idx<m_SymbolArray.Count))
			{
				if ((m_SymbolArray.Count - 1) == m_SelectedIndex)
				{
					m_SelectedIndex = idx - 1;
				}
				m_SymbolArray.RemoveAt(idx);
				Invalidate();
			}
		}

		public Symbol this[int index] 
		{
			// Out-of-range reads return null and out-of-range writes are ignored; a valid write
			// repaints only that cell.
			get {
				if ((index<0) || (index>=m_SymbolArray.Count))
				{
					return null;
				}
				return (Symbol)m_SymbolArray[index];
			}
			set {
				if ( (index>=0) && (index<m_SymbolArray.Count) )
				{
					m_SymbolArray[index] = value;
					Invalidate(index);
				}
			}
		}

		public void Clear()
		{
			m_SymbolArray.Clear();
			// The selection is cleared without raising SelectedIndexChanged.
			m_SelectedIndex = -1;
			Invalidate();
		}

		/// <summary>
		/// Scrolls one row at a time and calls itself again until the index lies within the visible
		/// cells. Setting the scroll bar value fires scrollBar_ValueChanged, which updates m_TopRow
		/// before the next check. Example: with 4 columns, 2 rows and m_TopRow 1, cells 4 to 11 are
		/// visible, so index 13 moves the view down one row.
		/// </summary>
		public void EnsureVisible(int index)
		{
			if ((index<0) || (index>=m_SymbolArray.Count) || (m_Cols==0) || (m_Rows==0))
			{
				return; 
			}
			int iMinVisible = m_Cols * m_TopRow;
			int iMaxVisible = iMinVisible + m_Cols * m_Rows - 1;
			if (index<iMinVisible)
			{
				m_scrollBar.Value--;
				EnsureVisible(index);
			}
			if (index>iMaxVisible)
			{
				m_scrollBar.Value++;
				EnsureVisible(index);
			}
		}

		protected void CreateGdiObjects() 
		{
			if (m_penBorders==null)
			{
				m_penBorders = new Pen(Const.BorderColor);	
			}
			if (m_brushFore==null)
			{
				m_brushFore = new SolidBrush(Const.SymbolColor);	
			}
			if (m_brushSelectedSymbol==null)
			{
				m_brushSelectedSymbol = new SolidBrush(Const.SelectedSymbolColor);
			}	
			if (m_brushSelectedCell==null)
			{
				m_brushSelectedCell = new SolidBrush(Const.SelectedCellColor);	
			}	
			if (m_penFocusedBorders==null)
			{
				m_penFocusedBorders = new Pen(Const.BorderColor);
				m_penFocusedBorders.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.Clear(BackColor);
			
			// Layout is recomputed before drawing, so the cell counts and scroll range follow the
			// current control size and symbol count.
			RecalcScrollBar();

			DrawBorders(pe.Graphics);
			DrawSymbols(pe.Graphics);

			base.OnPaint (pe);
		}

		protected void DrawBorders(Graphics g) 
		{
			g.DrawRectangle(m_penBorders,0,0, Width-1, Height-1);
		}

		protected void DrawSymbols(Graphics g)
		{
			for (int iRow=0;iRow<m_Rows;iRow++) 
			{
				for (int iCol=0;iCol<m_Cols;iCol++) 
				{
					// Maps the visible cell to its list index by adding the scroll offset to the
					// row.
					int iSymbol = (iRow + m_TopRow) * m_Cols + iCol;
					if (iSymbol<m_SymbolArray.Count)
					{
						Symbol s = (Symbol)m_SymbolArray[iSymbol];
						g.DrawRectangle(m_penBorders,iCol * SymbolMap.Const.ColWidth, iRow * SymbolMap.Const.RowHeight, 
							SymbolMap.Const.ColWidth, SymbolMap.Const.RowHeight);
						if (iSymbol==m_SelectedIndex)
						{
							// When focused, the fill is inset one more pixel on each side so the
							// dotted focus rectangle drawn next stays visible around it.
							g.FillRectangle(m_brushSelectedCell, iCol * SymbolMap.Const.ColWidth + 2 + (Focused?1:0), 
								iRow * SymbolMap.Const.RowHeight + 2 + (Focused?1:0), SymbolMap.Const.ColWidth - 3 + (Focused?-2:0), 
								SymbolMap.Const.RowHeight - 3 + (Focused?-2:0));	
							if (Focused)
							{
								g.DrawRectangle(m_penFocusedBorders, iCol * SymbolMap.Const.ColWidth + 2, 
									iRow * SymbolMap.Const.RowHeight + 2, SymbolMap.Const.ColWidth - 3, 
									SymbolMap.Const.RowHeight - 3);	
							}
						}
						// A nonzero character takes precedence; the image is drawn only for
						// symbols without one.
						if (s.Char!=0)
						{
							// Starts at 32 points and shrinks one point at a time until the
							// character fits in 44 by 44 pixels. It stops at the 8-point minimum,
							// and the character is then drawn at that size even if it is larger.
							int iFontSize = SymbolMap.Const.FontSize;
							FontStyle fs = Tools.GetFirstAvailableFontStyle(s.FontFamily);
							Font font = new Font(s.FontFamily,iFontSize,fs);
							string str = s.Char.ToString();
							while (iFontSize>SymbolMap.Const.MinFontSize)
							{
								Size sz = MeasureTextGDIPlus(g, str, font);
								if (sz.Width>SymbolMap.Const.MaxSymbolWidth || MeasureTextGDIPlus(g,str, font).Height>SymbolMap.Const.MaxSymbolHeight)
								{
									iFontSize--;
									font.Dispose();
									font = new Font(s.FontFamily,iFontSize,fs);
									continue;
								}
								break;
							}
							// The text is centred on the cell's midpoint, so it sits in the middle
							// of the cell whatever its measured size.
							StringFormat format = new StringFormat();
							format.Alignment = StringAlignment.Center;
							format.LineAlignment = StringAlignment.Center;
							g.DrawString(str, font, (iSymbol!=m_SelectedIndex)?m_brushFore:m_brushSelectedSymbol, 
								iCol * SymbolMap.Const.ColWidth + SymbolMap.Const.ColWidth / 2, 
								iRow * SymbolMap.Const.RowHeight + SymbolMap.Const.RowHeight / 2, format);
							font.Dispose();
						}
						else if (s.Image!=null)
						{
							Image imgToDraw = Tools.ScaleImage(s.Image,new Size(53,53));
							g.DrawImage(imgToDraw, iCol * SymbolMap.Const.ColWidth+2, iRow * SymbolMap.Const.RowHeight+2, imgToDraw.Width, imgToDraw.Height);
						}
					}
				}
			}
		}

		private void scrollBar_ValueChanged(object sender, EventArgs e)
		{
			// The scroll bar value is the index of the top visible row.
			m_TopRow = m_scrollBar.Value;
			Invalidate();
		}

		/// <summary>
		/// First lays out cells across the full control. If they cannot hold every symbol, one
		/// scroll-bar width is taken from the columns and the bar is shown. Maximum counts the rows
		/// beyond those that fit, plus one for a partly filled last row; with LargeChange 1 it is
		/// the highest reachable top row. Example: 240 by 120 pixels with 20 symbols gives 4
		/// columns, 2 rows and Maximum 0 + (20 - 8) / 4 = 3, so top row 3 shows symbols 12 to 19.
		/// </summary>
		protected void RecalcScrollBar()
		{ 
			m_Cols = Width / SymbolMap.Const.ColWidth;
			m_Rows = Height / SymbolMap.Const.RowHeight;
			if (m_Cols * m_Rows < m_SymbolArray.Count)
			{
				m_Cols = (Width-SymbolMap.Const.ScrollBarWidth) / SymbolMap.Const.ColWidth;
				m_Rows = Height / SymbolMap.Const.RowHeight;
				m_scrollBar.Visible = true;
				m_scrollBar.Left = Width-SymbolMap.Const.ScrollBarWidth;
				m_scrollBar.Top = 0;
				m_scrollBar.Width = SymbolMap.Const.ScrollBarWidth;
				m_scrollBar.Height = Height;
				m_scrollBar.Maximum = ((m_Cols != 0 && m_SymbolArray.Count % m_Cols == 0 ? 0 : 1)) + (m_Cols != 0 ? (m_SymbolArray.Count - m_Rows * m_Cols) / m_Cols : 0);
				m_scrollBar.LargeChange = 1;
			}
			else
			{
				// When every symbol fits, the view returns to the first row.
				m_scrollBar.Value = 0;
				m_scrollBar.Visible = false;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Repainting reruns RecalcScrollBar, so the grid adapts to the new size.
			Invalidate();
			base.OnResize (e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Clicking outside any symbol sets the selection to -1.
			int iIndex = HitTest(e.X,e.Y);
			SelectedIndex = iIndex;
			Focus();
			base.OnMouseClick(e);
		}

		/// <summary>
		/// With at least one symbol, the arrow keys and Delete are consumed here; with none, every
		/// key goes to the base class. Left and Right step through the list in order, Up and Down
		/// jump by one row of columns, and a key that would move past an edge keeps the selection
		/// where it is. Any arrow selects the first symbol when nothing is selected. Delete is
		/// consumed even when IsDeleteKeySupported is false.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			bool bHasBeenHandled = false;
			if (Count>0)
			{
				switch (keyData)
				{
					case Keys.Right:
						if (SelectedIndex==-1) 
						{
							SelectedIndex = 0;
						} 
						else if (SelectedIndex<Count-1)
						{
							SelectedIndex = SelectedIndex + 1;
						}
						bHasBeenHandled = true;
						break;
					case Keys.Left:
						if (SelectedIndex==-1) 
						{
							SelectedIndex = 0;
						} 
						else if (SelectedIndex>0)
						{
							SelectedIndex = SelectedIndex - 1;
						}
						bHasBeenHandled = true;
						break;
					case Keys.Up:
						if (SelectedIndex==-1) 
						{
							SelectedIndex = 0;
						} 
						else if (SelectedIndex-m_Cols>=0)
						{
							SelectedIndex = SelectedIndex - m_Cols;
						}
						bHasBeenHandled = true;
						break;
					case Keys.Down:
						if (SelectedIndex==-1) 
						{
							SelectedIndex = 0;
						} 
						else if (SelectedIndex+m_Cols<Count)
						{
							SelectedIndex = SelectedIndex + m_Cols;
						}
						bHasBeenHandled = true;
						break;
					case Keys.Delete:
						if (IsDeleteKeySupported)
						{
							RemoveSymbol(SelectedIndex);
						}
						bHasBeenHandled = true;
						break;
				} 
			}
			if (bHasBeenHandled)
			{
				// Scrolls the grid so the new selection stays in view.
				EnsureVisible(SelectedIndex);
				return true;
			}
			else
			{
				return base.ProcessCmdKey(ref m, keyData);
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			// Entering the control selects the first symbol if none is selected; otherwise the
			// selected cell is repainted, since its look depends on focus.
			if (SelectedIndex==-1 && Count>0) 
			{
				SelectedIndex=0;
			} 
			else
			{
				Invalidate(SelectedIndex);	
			}
			EnsureVisible(SelectedIndex);
			base.OnEnter (e);
		}

		protected override void OnLeave(EventArgs e)
		{
			// Repaints the selected cell, whose look depends on focus.
			Invalidate(SelectedIndex);
			base.OnLeave (e);
		}

		/// <summary>
		/// Converts client coordinates to a list index. It returns -1 for points beyond the last
		/// whole column or row, or past the last symbol. Example: 4 columns, m_TopRow 1 and a click
		/// at (130, 70) give 4 * (1 + 70/56) + 130/56 = 4 * 2 + 2 = 10.
		/// </summary>
		protected int HitTest(int x, int y)
		{
			if (x>=m_Cols*SymbolMap.Const.ColWidth || y>=m_Rows*SymbolMap.Const.RowHeight)
			{
				return -1;
			}
			int idx = m_Cols*(m_TopRow+y/SymbolMap.Const.RowHeight)+x/SymbolMap.Const.ColWidth;
			if (idx>=m_SymbolArray.Count)
			{
				return -1;
			}
			return idx;
		}
		
		/// <summary>
		/// Invalidates only one cell's rectangle, using the layout from the last paint. Example:
		/// index 10 with 4 columns and m_TopRow 1 maps to x 112, y 56.
		/// </summary>
		protected void Invalidate(int idx)
		{
			if (m_Cols!=0)
			{
				int x = SymbolMap.Const.ColWidth * (idx % m_Cols);
				int y = SymbolMap.Const.RowHeight * (idx / m_Cols - m_TopRow);
				base.Invalidate(new Rectangle(x,y,SymbolMap.Const.ColWidth,SymbolMap.Const.RowHeight));
			}
		}

		protected Size MeasureTextGDIPlus(Graphics graphics, string text, Font font)
		{
			// The measured size is rounded up to whole pixels.
			return(Size.Ceiling(graphics.MeasureString(text, font, SizeF.Empty, Tools.GetStringFormat())));			
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			// 
			// SymbolMap
			// 
			components = new System.ComponentModel.Container();
		}
	
	}		

}
