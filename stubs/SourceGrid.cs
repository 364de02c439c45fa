// Stand-in for the SourceGrid library (no registry serves it): a scrolling grid of text cells that
// it draws row by row; a cell with a TextBoxEditor is edited in place on a double click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid
{
	public enum GridContextMenu { None, All }
	public enum GridSelectionMode { Cell, Row, Col }
	public enum EditableMode { None, Default }

	public class Border
	{
		public Border(Color color, int width) { Color = color; Width = width; }
		public Color Color;
		public int Width;
	}

	public class CellVisualProperties
	{
		/// <summary>
		/// Only word wrap, back and fore colors, font and bottom border are kept; SourceGrid also
		/// applies alignment, image, cursor, focus colors and the other borders.
		/// </summary>
		public CellVisualProperties(bool wordWrap, Color backColor, Color foreColor, Color focusBackColor, Color focusForeColor,
			Font font, ContentAlignment textAlignment, Image image, ContentAlignment imageAlignment, bool imageStretch,
			Cursor cursor, Border focusBorder, Border leftBorder, Border topBorder, Border bottomBorder, Border rightBorder)
		{
			WordWrap = wordWrap;
			BackColor = backColor;
			ForeColor = foreColor;
			Font = font;
			BottomBorder = bottomBorder;
		}
		/// <summary>
		/// Never read here: DrawString into a rectangle wraps, so text wraps even when this is
		/// false, unlike SourceGrid.
		/// </summary>
		public bool WordWrap;
		public Color BackColor;
		public Color ForeColor;
		public Font Font;
		public Border BottomBorder;
	}

	namespace CellEditor
	{
		public class TextBoxEditor
		{
		}
	}

	public class Cell
	{
		public Cell(object value, Type type, CellVisualProperties visualProperties)
		{
			Value = value;
			VisualProperties = visualProperties;
		}
		public object Value;
		public object Tag;
		public CellVisualProperties VisualProperties;
		public CellEditor.TextBoxEditor CellEditor;
		public EditableMode EditableMode;

		public override string ToString() { return Value == null ? "" : Value.ToString(); }
	}

	public class Grid : ScrollableControl
	{
		private Cell[,] m_Cells = new Cell[0, 0];
		private int[] m_ColWidths = new int[0];
		private int[] m_RowHeights = new int[0];
		private TextBox m_Editor;
		private Cell m_EditedCell;

		public Grid()
		{
			AutoScroll = true;
			DoubleBuffered = true;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// These settings are only stored and change nothing in this stub; in SourceGrid fixed rows
		/// and columns stay put while scrolling, and Redraw false holds back drawing.
		/// </summary>
		public int AutoSizeMinWidth;
		public int AutoSizeMinHeight;
		public Cursor CellsContainerCursor;
		public string CellsContainerToolTipText;
		public Size CustomScrollArea;
		public Point CustomScrollPosition;
		public bool EnableMultiSelection;
		public int FixedCols;
		public int FixedRows;
		public GridContextMenu GridContextMenu;
		public Point GridScrollPosition;
		public bool Redraw;
		public GridSelectionMode SelectionMode;
		public bool ToolTipActive;

		public int Rows
		{
			get { return m_Cells.GetLength(0); }
			set { Redim(value, Cols); }
		}

		public int Cols
		{
			get { return m_Cells.GetLength(1); }
			set { Redim(Rows, value); }
		}

		public Cell this[int row, int col]
		{
			get { return m_Cells[row, col]; }
			set { m_Cells[row, col] = value; Invalidate(); }
		}

		/// <summary>Sets the row and column count, keeping the cells that still fit.</summary>
		public void Redim(int rows, int cols)
		{
			Cell[,] cells = new Cell[rows, cols];
			for (int r = 0; r < Math.Min(rows, Rows); r++)
				for (int c = 0; c < Math.Min(cols, Cols); c++)
					cells[r, c] = m_Cells[r, c];
			m_Cells = cells;
			m_RowHeights = Resize(m_RowHeights, rows, Math.Max(AutoSizeMinHeight, 20));
			m_ColWidths = Resize(m_ColWidths, cols, Math.Max(AutoSizeMinWidth, 80));
			UpdateScrollSize();
		}

		private static int[] Resize(int[] sizes, int count, int fill)
		{
			int[] result = new int[count];
			for (int i = 0; i < count; i++) result[i] = i < sizes.Length ? sizes[i] : fill;
			return result;
		}

		/// <summary>Inserts a row at the given index and fills it with the cells, one a column.</summary>
		public void AddRow(int row, params Cell[] cells)
		{
			int rows = Rows + 1;
			int cols = Math.Max(Cols, cells.Length);
			Cell[,] newCells = new Cell[rows, cols];
			int[] heights = new int[rows];
			for (int r = 0, old = 0; r < rows; r++)
			{
				if (r == row)
				{
					for (int c = 0; c < cells.Length; c++) newCells[r, c] = cells[c];
					heights[r] = Math.Max(AutoSizeMinHeight, 20);
					continue;
				}
				for (int c = 0; c < Cols; c++) newCells[r, c] = m_Cells[old, c];
				heights[r] = m_RowHeights[old++];
			}
			m_Cells = newCells;
			m_RowHeights = heights;
			m_ColWidths = Resize(m_ColWidths, cols, Math.Max(AutoSizeMinWidth, 80));
			UpdateScrollSize();
		}

		public void SetColWidth(int col, int width)
		{
			if (col >= m_ColWidths.Length) m_ColWidths = Resize(m_ColWidths, col + 1, width);
			m_ColWidths[col] = width;
			UpdateScrollSize();
		}

		/// <summary>Gives the row the height its tallest (wrapped) text needs, at least minHeight.</summary>
		public void AutoSizeRow(int row, int minHeight)
		{
			if (row < 0 || row >= Rows) return;
			int height = minHeight;
			using (Graphics g = CreateGraphics())
			{
				for (int c = 0; c < Cols; c++)
				{
					Cell cell = m_Cells[row, c];
					if (cell == null) continue;
					Size s = g.MeasureString(cell.ToString(), CellFont(cell), Math.Max(1, m_ColWidths[c] - 4)).ToSize();
					height = Math.Max(height, s.Height + 4);
				}
			}
			m_RowHeights[row] = height;
			UpdateScrollSize();
		}

		private Font CellFont(Cell cell)
		{
			return cell.VisualProperties != null && cell.VisualProperties.Font != null ? cell.VisualProperties.Font : Font;
		}

		private void UpdateScrollSize()
		{
			int w = 0, h = 0;
			foreach (int cw in m_ColWidths) w += cw;
			foreach (int rh in m_RowHeights) h += rh;
			AutoScrollMinSize = new Size(w, h);
			Invalidate();
		}

		private Rectangle CellBounds(int row, int col)
		{
			int x = AutoScrollPosition.X, y = AutoScrollPosition.Y;
			for (int c = 0; c < col; c++) x += m_ColWidths[c];
			for (int r = 0; r < row; r++) y += m_RowHeights[r];
			return new Rectangle(x, y, m_ColWidths[col], m_RowHeights[row]);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int r = 0; r < Rows; r++)
			{
				for (int c = 0; c < Cols; c++)
				{
					Cell cell = m_Cells[r, c];
					if (cell == null) continue;
					Rectangle rc = CellBounds(r, c);
					if (!rc.IntersectsWith(e.ClipRectangle)) continue;
					CellVisualProperties vp = cell.VisualProperties;
					using (Brush back = new SolidBrush(vp != null ? vp.BackColor : BackColor))
						e.Graphics.FillRectangle(back, rc);
					using (Brush fore = new SolidBrush(vp != null ? vp.ForeColor : ForeColor))
						e.Graphics.DrawString(cell.ToString(), CellFont(cell), fore, new RectangleF(rc.X + 2, rc.Y + 2, rc.Width - 4, rc.Height - 4));
					if (vp != null && vp.BottomBorder != null && vp.BottomBorder.Width > 0)
						using (Pen pen = new Pen(vp.BottomBorder.Color, vp.BottomBorder.Width))
							e.Graphics.DrawLine(pen, rc.Left, rc.Bottom - 1, rc.Right, rc.Bottom - 1);
				}
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			for (int r = 0; r < Rows; r++)
				for (int c = 0; c < Cols; c++)
					if (CellBounds(r, c).Contains(e.Location))
					{
						StartEdit(r, c);
						return;
					}
		}

		/// <summary>Opens a text box over an editable cell; leaving it or Enter writes the text
		/// back into the cell.</summary>
		public void StartEdit(int row, int col)
		{
			Cell cell = m_Cells[row, col];
			if (cell == null || cell.CellEditor == null || cell.EditableMode == EditableMode.None) return;
			EndEdit();
			m_EditedCell = cell;
			m_Editor = new TextBox();
			m_Editor.Multiline = true;
			m_Editor.Bounds = CellBounds(row, col);
			m_Editor.Text = cell.ToString();
			m_Editor.Leave += delegate { EndEdit(); };
			m_Editor.KeyDown += delegate(object s, KeyEventArgs k) { if (k.KeyCode == Keys.Enter && !k.Shift) EndEdit(); };
			Controls.Add(m_Editor);
			m_Editor.Focus();
		}

		public void EndEdit()
		{
			if (m_Editor == null) return;
			TextBox editor = m_Editor;
			m_Editor = null;
			m_EditedCell.Value = editor.Text.TrimEnd('\r', '\n');
			Controls.Remove(editor);
			editor.Dispose();
			Invalidate();
		}
	}
}
