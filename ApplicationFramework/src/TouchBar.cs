/*
 * Lays out a docked strip of TouchPane objects and shows a floating form for one pane at a time.
 * Adding or removing a pane sets its parent link, its name and icon change handlers and its
 * colors, recalculates layout, raises PanesChanged and repaints. Painting hands each pane the
 * Graphics, and mouse moves set each pane's Open flag. A mouse press toggles the pane under the
 * pointer. OpenPane hosts the pane's control in the shared TouchPaneForm at the pane's wanted
 * size, beside the pane on the side away from the dock edge.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace ApplicationFramework {
	/// <summary>
	/// A touchbar comparable to those in AutoCAD and Solid Edge.
	/// </summary>
	public partial class TouchBar : System.Windows.Forms.Control {
		/// <summary>
		/// Mirrors the Win32 RECT layout, four 32-bit edges at fixed offsets, for the GetClipBox
		/// call.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct WIN32Rect {
			[FieldOffset(0)] 
			public int left; 
			[FieldOffset(4)] 
			public int top; 
			[FieldOffset(8)] 
			public int right; 
			[FieldOffset(12)] 
			public int bottom; 
		}
		private const int m_Abstand = 0;

		[DllImport("gdi32", EntryPoint="GetClipBox")]
		private static extern int GetClipBox(IntPtr hDC, ref WIN32Rect r);

		public event System.EventHandler PanesChanged;
		/// <summary>
		/// Panes in paint and hit-test order; Add keeps them sorted by Order, while Insert and the
		/// indexer place a pane at the given position.
		/// </summary>
		private ArrayList			m_Panes = new ArrayList();
		/// <summary>
		/// Pane whose control m_Form is showing, or null when none is open.
		/// </summary>
		private TouchPane			m_OpenPane = null;
		/// <summary>
		/// One form reused for every pane; only its hosted control changes.
		/// </summary>
		private TouchPaneForm		m_Form = new TouchPaneForm();
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set during Dispose so OnPaneRemoved skips RecalcPanes for panes being torn down.
		/// </summary>
		private bool				m_Disposing = false;

		public TouchBar() {
			InitializeComponent();
			m_Form.TouchBar = this;
		}

		public void OpenPane(int index) {
			OpenPane((TouchPane)m_Panes[index]);
		}

		public void OpenPane(TouchPane tp) {
			// Any open pane is closed and every Open flag cleared before the new pane is marked
			// open.
			ClosePane();
			m_OpenPane = tp;
			foreach (TouchPane tp2 in m_Panes) {
				tp2.Open = false;
			}
			m_OpenPane.Open = true;
			Size wanted = m_OpenPane.WantedControlSize;
			// Work area in the top-level control's client coordinates, converted to screen so
			// autosized popups can be clamped to it.
			Rectangle rect = this.GetMainFrameWorkArea();
			Rectangle screen = TopLevelControl.RectangleToScreen(rect);
			Point	pt;
			switch (this.Dock) {
				// Top dock: the popup goes under the pane. With TouchControlWidth 0 it starts at
				// the bar's left edge but not left of the work area; otherwise it aligns with the
				// pane's left edge. The other sides mirror this.
				case DockStyle.Top:
					if (tp.TouchControlWidth == 0) {			// Autosize			
						pt = PointToScreen(new Point(0, m_OpenPane.m_ClientRect.Bottom));
						pt.X = Math.Max(pt.X, screen.Left);
					} else {
						pt = PointToScreen(new Point(m_OpenPane.m_ClientRect.Left, m_OpenPane.m_ClientRect.Bottom));
					}
					break;
				case DockStyle.Left:
					if (tp.TouchControlWidth == 0) {			// Autosize			
						pt = PointToScreen(new Point(m_OpenPane.m_ClientRect.Right, 0));
						pt.Y = Math.Max(pt.Y, screen.Top);
					} else {
						pt = PointToScreen(new Point(m_OpenPane.m_ClientRect.Right, m_OpenPane.m_ClientRect.Top));
					}
					break;
				// The popup sits above the pane by its wanted height; e.g. with a pane top of 0
				// and a wanted height of 200, its top is 200 pixels above the bar.
				case DockStyle.Bottom:
					if (tp.TouchControlWidth == 0) {			// Autosize			
						pt = PointToScreen(new Point(0, m_OpenPane.m_ClientRect.Top - wanted.Height));
						pt.X = Math.Max(pt.X, screen.Left);
					} else {
						pt = PointToScreen(new Point(m_OpenPane.m_ClientRect.Left, m_OpenPane.m_ClientRect.Top - wanted.Height));
					}
					break;
				case DockStyle.Right:
					if (tp.TouchControlWidth == 0) {			// Autosize			
						pt = PointToScreen(new Point(m_OpenPane.m_ClientRect.Left - wanted.Width, 0));
						pt.Y = Math.Max(pt.Y, screen.Top);
					} else {
						pt = PointToScreen(new Point(m_OpenPane.m_ClientRect.Left - wanted.Width, m_OpenPane.m_ClientRect.Top));
					}
					break;
				// Fill and None have no side to open toward, so they throw.
				default:
					throw new Exception("Invalid docking state");
			}
			m_Form.Control = m_OpenPane.Control;
			// The form is a child of the top-level control, so its location is converted from
			// screen to that control's client coordinates.
			m_Form.Location = TopLevelControl.PointToClient(pt);
			m_Form.Size = wanted;
			m_Form.Parent = TopLevelControl;
			m_Form.Show();
		}

		public void ClosePane() {
			// Does nothing when no pane is open. Removing the control before hiding frees it for
			// the next OpenPane; Open flags are left for mouse moves and leaving the bar to
			// update.
			if (m_OpenPane == null) return;
			m_Form.Controls.Remove(m_OpenPane.Control);
			m_Form.Hide();
			m_OpenPane = null;
		}

		/// <summary>
		/// p is in this control's client coordinates; the first pane in list order whose rectangle
		/// contains it is returned, or null.
		/// </summary>
		public TouchPane FindPane(Point p) {
			foreach (TouchPane tp in m_Panes) {
				if (tp.m_ClientRect.Contains(p))
					return tp;
			}
			return null;
		}

		/// <summary>
		/// Exact, case-sensitive match; the first pane with that name, or null.
		/// </summary>
		public TouchPane FindPane(String name) {
			foreach (TouchPane tp in m_Panes) {
				if (tp.Name == name)
					return tp;
			}
			return null;
		}
		protected override void Dispose( bool disposing ) {
			// Each pane is detached and disposed, and m_Panes is null afterwards.
			m_Disposing = true;
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
				foreach (TouchPane tp in m_Panes) {
					OnPaneRemoved(tp);
					tp.Dispose();
				}
				m_Panes = null;
			}
			base.Dispose(disposing);
			m_Disposing = false;
		}

		#region Properties
			/// <summary>
			/// Any dock other than Left or Right, including Fill and None, counts as horizontal.
			/// </summary>
			public bool IsHorizontal {
				get {return (Dock != DockStyle.Left && Dock != DockStyle.Right);}
			}

			public TouchPane this[int index] {
				get { return (TouchPane)m_Panes[index]; }
				// The new pane is wired up as an added pane before PanesChanged is raised.
				set {
					m_Panes[index] = value;
					OnPaneAdded(value);
					OnPanesChanged();
				}
			}

			public System.Collections.IEnumerable Panes {
				get { return m_Panes; }
			}
		#endregion

		#region Add/Insert and Remove
			public void Add(TouchPane tp) {
				// Inserts before the first pane whose Order is equal or greater, keeping the list
				// ascending, with a new pane ahead of existing ones of the same Order. Example:
				// orders 1, 3, 3 plus a new 3 puts it at index 1.
				for (int i=0; i<m_Panes.Count; i++) {
					if (tp.Order <= ((TouchPane)m_Panes[i]).Order) {
						m_Panes.Insert(i, tp);
						OnPaneAdded(tp);
						OnPanesChanged();
						return;
					}
				}
				m_Panes.Add(tp);
				OnPaneAdded(tp);
				OnPanesChanged();
			}

			public void Insert(int index, TouchPane tp) {
				// The position is taken as given; Order is not consulted.
				m_Panes.Insert(index, tp);
				OnPaneAdded(tp);
				OnPanesChanged();
			}

			public void RemoveAt(int index) {
				TouchPane tp = (TouchPane)m_Panes[index];
				m_Panes.RemoveAt(index);
				OnPaneRemoved(tp);
				OnPanesChanged();
			}

			public void Remove(TouchPane tp) {
				m_Panes.Remove(tp);
				OnPaneRemoved(tp);
				OnPanesChanged();
			}
		#endregion
		#region Event raising
			protected override void OnBackColorChanged(System.EventArgs e) {
				base.OnBackColorChanged (e);
				// Panes follow the bar's colors on each change as well as when added.
				foreach (TouchPane tp in m_Panes) {
					tp.BackColor = BackColor;
				}
			}

			protected override void OnForeColorChanged(System.EventArgs e) {
				base.OnForeColorChanged (e);
				foreach (TouchPane tp in m_Panes) {
					tp.TextColor = ForeColor;
				}
			}

			protected override void OnDockChanged(System.EventArgs e) {
				base.OnDockChanged (e);
				CalcSize();
			}

			protected override void OnFontChanged(System.EventArgs e) {
				base.OnFontChanged (e);
				CalcSize();
			}

			protected override void OnSizeChanged(System.EventArgs e) {
				base.OnSizeChanged (e);
				CalcSize();
			}

			protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
				base.OnMouseMove (e);
				Point pt = new Point(e.X, e.Y);
				foreach (TouchPane tp in m_Panes) {
					// A pane stays marked open while the pointer is over it, and the open pane
					// stays marked regardless.
					tp.Open = tp.m_ClientRect.Contains(pt) | (tp == m_OpenPane);
				}
			}

			protected override void OnMouseLeave(System.EventArgs e) {
				base.OnMouseLeave (e);
				foreach (TouchPane tp in m_Panes) {
					tp.Open = (tp == m_OpenPane);
				}
			}

			protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
				base.OnMouseDown (e);
				TouchPane tp = FindPane(new Point(e.X, e.Y));
				if (tp != null) {
					// A press on the open pane closes it, and a press on another pane opens that
					// one; presses outside any pane do nothing.
					if (tp == m_OpenPane) {
						ClosePane();
					} else {
						OpenPane(tp);
					}
				}
			}

			/// <summary>
			/// Attaches the pane: parent link, change handlers, the bar's colors, then RecalcPanes;
			/// OnPaneRemoved undoes the link and the handlers.
			/// </summary>
			protected virtual void OnPaneAdded(TouchPane tp) {
				tp.m_Parent = this;
				tp.NameChanged += new System.EventHandler(Pane_NameChanged);
				tp.IconChanged += new System.EventHandler(Pane_IconChanged);
				tp.BackColor = BackColor;
				tp.TextColor = ForeColor;
				tp.OpenColor = SystemColors.Control;
				RecalcPanes();
			}

			protected virtual void OnPaneRemoved(TouchPane tp) {
				tp.m_Parent = null;
				tp.NameChanged -= new System.EventHandler(Pane_NameChanged);
				tp.IconChanged -= new System.EventHandler(Pane_IconChanged);
				if (!m_Disposing)
					 RecalcPanes();
			}

			protected virtual void OnPanesChanged() {
				// Subscribers receive null as EventArgs.
				if (PanesChanged != null)
					PanesChanged(this, null);
				Invalidate();
			}

			protected virtual void CalcSize() {
				if (IsHorizontal) {
					// Thickness is twice Font.Size, truncated, so an 8.25-point font gives 16;
					// only the dimension across the dock changes.
					Height = (int)(Font.Size * 2);
				} else {
					Width = (int)(Font.Size * 2);
				}
			}
		#endregion
		
		#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent() {
				this.components = new System.ComponentModel.Container();
			}
		#endregion
		public static Rectangle GetWorkRect(Control control) {
			// Clip box of the control's device context, turned from edges into position and size;
			// e.g. edges 10, 20, 110, 70 give a 100 by 50 rectangle at (10,20). The DC is released
			// before the Graphics is disposed.
			Graphics g = Graphics.FromHwnd(control.Handle);
			IntPtr hdc = g.GetHdc();
			WIN32Rect theRect = new WIN32Rect();
			GetClipBox(hdc, ref theRect);
			Rectangle workRectangle = new Rectangle(theRect.left, 
				theRect.top, theRect.right - theRect.left , 
				theRect.bottom - theRect.top);
			g.ReleaseHdc(hdc);
			g.Dispose();
			g = null;
			return workRectangle;
		}
		/// <summary>
		/// Starts from the top-level control's client rectangle and shrinks it by each docked
		/// child, this bar included, ignoring Fill and None. Example: 800 by 600 with a Top child
		/// ending at 30 and a Bottom child starting at 580 gives 800 by 550 at (0,30).
		/// </summary>
		internal Rectangle GetMainFrameWorkArea() {
			Rectangle rect = TopLevelControl.ClientRectangle;
			int left = rect.Left;
			int top = rect.Top;
			int right = rect.Right;
			int bottom = rect.Bottom;

			foreach(Control control in TopLevelControl.Controls) {
				switch (control.Dock) {
					case DockStyle.Top:
						top = Math.Max(control.Bounds.Bottom, top);
						break;
					case DockStyle.Bottom:
						bottom = Math.Min( control.Bounds.Top, bottom );
						break;
					case DockStyle.Left:
						left = Math.Max(control.Bounds.Right, left);
						break;
					case DockStyle.Right:
						right = Math.Min(control.Bounds.Left, right);
						break;
				}    
			}
			Rectangle newRect = new Rectangle( left, top, right - left,
				bottom - top);
			return newRect;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe) {
			base.OnPaint (pe);
			// Panes paint in list order, so a later pane draws over an earlier one where they
			// overlap.
			for (int i = 0; i<m_Panes.Count; i++) {
				((TouchPane)m_Panes[i]).Draw(pe.Graphics);
			}
		}
		
		/// <summary>
		/// Name and icon changes both rerun RecalcPanes, as adding a pane does.
		/// </summary>
		private void Pane_NameChanged(object sender, EventArgs e) {
			RecalcPanes();
		}

		private void Pane_IconChanged(object sender, EventArgs e) {
			RecalcPanes();
		}
	}
}
