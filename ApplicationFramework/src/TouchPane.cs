/*
 * Describes one tab of a TouchBar: its caption, optional icon, sort order, hosted control and
 * colours, and paints that tab into the rectangle the bar assigns. The bar sets m_Parent and
 * m_ClientRect, and Draw, the Open setter and WantedControlSize use m_Parent with no null check,
 * so both must be set before those members are used. NeededWidth and WantedControlSize report the
 * tab size and the pop-out size from the caption font and the control's current size. The four
 * drawing objects belong to the pane and are freed by Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ApplicationFramework
{
	public class TouchPane : IDisposable
	{
		/// <summary>
		/// Set by the owning bar; NeededWidth returns 0 while it is null.
		/// </summary>
		internal TouchBar m_Parent = null;

		private String m_Name = "";
		private int m_Order = 0;
		private Icon m_Icon = null;
		private TouchControlWidth m_ControlWidthStrategy = TouchControlWidth.Full;
		private Control m_Control = null;
		/// <summary>
		/// Tab area in the bar's coordinates; Draw fills it and lays out the icon and text inside
		/// it.
		/// </summary>
		internal Rectangle m_ClientRect = new Rectangle();
		private bool m_Open = false;
		private SolidBrush m_BackBrush = new SolidBrush(SystemColors.ControlLight);
		private SolidBrush m_OpenBrush = new SolidBrush(SystemColors.Control);
		private SolidBrush m_TextBrush = new SolidBrush(SystemColors.ControlText);
		private Pen m_Pen = new Pen(SystemColors.ControlDarkDark);

		public event EventHandler NameChanged;
		public event EventHandler IconChanged;

		public TouchPane()
		{
		}
		
		public TouchPane(String name, Control control)
		{
			m_Name = name;
			m_Control = control;
		}

		public TouchPane(String name, Control control, Icon icon)
		{
			m_Name = name;
			m_Control = control;
			m_Icon = icon;
		}
		
		public TouchPane(String name, Control control, Icon icon, int order)
		{
			m_Name = name;
			m_Control = control;
			m_Icon = icon;
			m_Order = order;
		}
		
		public TouchPane(String name, Control control, Icon icon, int order, TouchControlWidth tcw)
		{
			m_Name = name;
			m_Control = control;
			m_Icon = icon;
			m_Order = order;
			m_ControlWidthStrategy = tcw;
		}

		public int Order {
			get { return(m_Order); }
		}

		/// <summary>
		/// Size of the pop-out pane. For Full it spans the main work area less one pixel along the
		/// bar; e.g. a 600-wide area and a 120-high control give 599x128 on a horizontal bar. The
		/// extra 8 pixels are the pane form's padding of 4 on each side.
		/// </summary>
		internal Size WantedControlSize {
			get {
				// Reads the work area from the parent bar, so m_Parent must be set before this is
				// used.
				Rectangle mfwa = m_Parent.GetMainFrameWorkArea();
				switch (m_ControlWidthStrategy) {
					case TouchControlWidth.Full:
						if (m_Parent.IsHorizontal) {
							return new Size(mfwa.Width-1, this.WantedHeight+8);
						}
						else {
							return new Size(this.WantedWidth+8, mfwa.Height-1);
						}
					case TouchControlWidth.Fixed:
						return new Size(this.WantedWidth+8, this.WantedHeight+8);
					default:
						throw new Exception("unknown ControlWidthStrategy");
				}
			}
		}
		
		public virtual int WantedHeight {
			get {
				if (m_Control != null) {
					return m_Control.Height;
				}
				return 0;
			}
			
			set {
				// Zero or negative values are ignored, as are all values when there is no control.
				if (value > 0 && m_Control != null) {
					m_Control.Height = value;
				}
			}
		}

		public virtual int WantedWidth {
			get {
				if (m_Control != null) {
					return(m_Control.Width);
				}
				return(0);
			}

			set {
				if (value > 0 && m_Control != null) {
					m_Control.Width = value;
				}
			}
		}

		internal bool Open {
			get { return(m_Open); }
			set {
				// Repaints the bar only on a real change, so the tab's background switches between
				// OpenColor and BackColor.
				if (m_Open != value) {
					m_Open = value;
					m_Parent.Invalidate();
				}
			}
		}

		public Color BackColor {
			get { return(m_BackBrush.Color); }
			set { m_BackBrush.Color = value; }
		}

		public Color OpenColor {
			get { return(m_OpenBrush.Color); }
			set { m_OpenBrush.Color = value; }
		}

		public Color TextColor {
			get { return(m_TextBrush.Color); }
			set {
				m_TextBrush.Color = value;
				// The pen draws the separator line, so the line follows the text colour.
				m_Pen.Color = value;
			}
		}

		internal TouchBar TouchBar {
			get { return(m_Parent); }
		}

		public String Name {
			get { return(m_Name); }
			set {
				if (m_Name != value) {
					m_Name = value;
					// Raised only when the value differs, with null event args.
					if (NameChanged != null) {
						NameChanged(this, null);
					}
				}
			}
		}
		
		public Icon Icon {
			get { return(m_Icon); }
			set {
				if (m_Icon != value) {
					m_Icon = value;
					if (IconChanged != null) {
						IconChanged(this, null);
					}
				}
			}
		}

		internal int NeededWidth {
			get {
				if (m_Parent != null) {
					// A Graphics from the bar is needed to measure with the bar's font, and it is
					// disposed right after.
					Graphics g = m_Parent.CreateGraphics();
					SizeF ss = g.MeasureString(m_Name, m_Parent.Font);
					// Measured caption plus 4 pixels; e.g. a 50.7-wide string gives 54, and an
					// icon raises that to 74.
					int neededWidth = (int)ss.Width+4;
					g.Dispose();
					if (m_Icon != null) {
						neededWidth += 16+4; // icon width + space between icon and text
					}
					return(neededWidth);
				}
				return(0);
			}
		}
		
		public TouchControlWidth TouchControlWidth {
			get { return(m_ControlWidthStrategy); }
			set { m_ControlWidthStrategy = value; }
		}

		public Control Control {
			get { return(m_Control); }
			set {
				// Assignments made while the pane is open are dropped without notice.
				if (m_Open == false) {
					m_Control = value;
					if (m_Control != null) {
						// Docking is reset to None so the control keeps its own Width and Height,
						// which WantedWidth and WantedHeight read.
						m_Control.Dock = DockStyle.None;
					}
				}
			}
		}
		
		internal void Draw(Graphics g) {
			DrawBackground(g, this.m_ClientRect);

			// Get the correct formatstring
			// for drawing text and icon
			// A copy of StringFormat.GenericDefault, which Mono shares with every caller (and every
			// MeasureString without a format), so changing its flags here must not touch it. Top and
			// Bottom docks keep horizontal text.
			System.Drawing.StringFormat f = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericDefault);
			f.FormatFlags = 0;
			switch (m_Parent.Dock) {
			case DockStyle.Right:
				// Right dock: text runs vertically, starting at the near end and centred across
				// the bar's width.
				f.FormatFlags = StringFormatFlags.DirectionVertical;
				f.Alignment = StringAlignment.Near;
				f.LineAlignment = StringAlignment.Center;
				break;
			case DockStyle.Left:
				// Left dock combines vertical text with right-to-left direction.
				f.FormatFlags = StringFormatFlags.DirectionRightToLeft |
					StringFormatFlags.DirectionVertical;
				f.Alignment = StringAlignment.Near;
				f.LineAlignment = StringAlignment.Center;
				break;
			}
			
			Rectangle ra = this.m_ClientRect;
			if (m_Icon != null) {
				Rectangle r;
				switch (m_Parent.Dock) {
				case DockStyle.Top:
				case DockStyle.Bottom:
					// The icon sits 4 pixels in from the left and is centred vertically; e.g. a
					// 24-high tab at Top 0 puts it at y 4. The text rectangle then shifts right by
					// the icon plus a 4-pixel gap.
					r = new Rectangle(
							ra.Left + 4,
							ra.Top + (ra.Height/2) - 8,
							16,
							16);
					g.DrawIcon(this.m_Icon, r);
					ra.X += 16+4;
					ra.Width -= 16+4;
					break;
				case DockStyle.Right:
				case DockStyle.Left:
					// On a vertical bar the icon goes 4 pixels below the top, centred
					// horizontally, and the text starts 20 pixels lower.
					r = new Rectangle(
						ra.Left + (ra.Width/2) - 8,
						ra.Top + 4,
						16,
						16);
					g.DrawIcon(this.m_Icon, r);
					ra.Y += 16+4;
					ra.Height -= 16+4;
					break;
				}
			}
			
			g.DrawString(m_Name, m_Parent.Font, m_TextBrush, ra, f);

			// Separator: a vertical line on the right edge for horizontal bars, a horizontal line
			// along the bottom for vertical bars, each inset 2 pixels at both ends.
			if (m_Parent.IsHorizontal) {
				g.DrawLine(m_Pen,
					new Point(
						m_ClientRect.Right-1,
						m_ClientRect.Top+2),
					new Point(
						m_ClientRect.Right-1,
						m_ClientRect.Bottom-2));
			}
			else {
				g.DrawLine(m_Pen,
					new Point(
						m_ClientRect.Left+2,
						m_ClientRect.Bottom-1),
					new Point(
						m_ClientRect.Right-2,
						m_ClientRect.Bottom-1));
			}
		}
		
		private void DrawBackground(Graphics g, Rectangle r) {
			if (Open) {
				g.FillRectangle(m_OpenBrush, r);
			}
			else {
				g.FillRectangle(m_BackBrush, r);
			}
		}

		public void Dispose() {
			// Each object is set to null after disposal, so a second Dispose does nothing.
			if (m_BackBrush != null) {
				m_BackBrush.Dispose();
				m_BackBrush = null;
			}
			if (m_OpenBrush != null) {
				m_OpenBrush.Dispose();
				m_OpenBrush = null;
			}
			if (m_TextBrush != null) {
				m_TextBrush.Dispose();
				m_TextBrush = null;
			}
			if (m_Pen != null) {
				m_Pen.Dispose();
				m_Pen = null;
			}
		}
	}

}
