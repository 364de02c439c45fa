/*
 * Hosts the control of an open TouchPane inside a borderless, topmost form that is not top-level.
 * Assigning TouchBar sets a 4-pixel padding with 5 on the edge away from the bar, and the mouse
 * handlers let that edge be dragged to resize the form, for Top and Left docks only. While
 * visible, the form acts as an application-wide message filter that closes the bar's pane on
 * Escape or on a click outside the form, unless the key or click goes to a modal dialog. The mouse
 * handlers read m_TouchBar.Dock directly, so TouchBar must be assigned first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ApplicationFramework
{
	internal class TouchPaneForm : System.Windows.Forms.Form, IMessageFilter
	{
		private TouchBar m_TouchBar = null;
		private Control m_Control = null;
		private System.Windows.Forms.Panel m_Panel;
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Mouse coordinate and form size captured when a drag starts; for a Left dock the height
		/// field holds the width.
		/// </summary>
		private int m_StartSizingPos, m_StartSizingHeight;

		public TouchPaneForm() {
			base.TopLevel = false;
			InitializeComponent();
			// Sized by its TouchBar to the pane's control, so the font must not scale it on showing.
			AutoScale = false;
		}

		internal TouchBar TouchBar {
			get { return(m_TouchBar); }
			set {
				m_TouchBar = value;
				if (m_TouchBar != null) {
					this.DockPadding.All = 4;

					switch (m_TouchBar.Dock) {
						case DockStyle.Top:
							this.DockPadding.Bottom = 5;
							break;
						case DockStyle.Right:
							this.DockPadding.Left = 5;
							break;
						case DockStyle.Bottom:
							this.DockPadding.Top = 5;
							break;
						case DockStyle.Left:
							this.DockPadding.Right = 5;
							break;
					}
					base.PerformLayout();
				}
			}
		}
		
		internal Control Control {
			get { return(m_Control); }
			set {
				if (m_Control != null) {
					m_Panel.Controls.Remove(m_Control);
				}
				m_Control = value;
				if (m_Control != null) {
					// Fill docking makes the control follow the form's size; any previous control
					// is taken out of the panel first.
					m_Control.Dock = DockStyle.Fill;
					m_Panel.Controls.Add(m_Control);
					this.Cursor = Cursors.Arrow;
				}
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);
			if (!this.DesignMode) {
				if (this.Visible) {
					// The filter is registered only while the form is shown, so a hidden form does
					// not react to clicks or keys.
					Application.AddMessageFilter(this);
				}
				else {
					Application.RemoveMessageFilter(this);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove (e);
			if (!base.Capture) {
				// Are we in resizing area ?
				switch (m_TouchBar.Dock) {
					case DockStyle.Top:
						// The last 8 pixel rows form the grip; e.g. with a client height of 135, Y
						// values 127 to 134 show the sizing cursor.
						if (e.Y > this.ClientRectangle.Height-9) {
							this.Cursor = Cursors.SizeNS;
							return;
						}
						break;
					case DockStyle.Left:
						if (e.X > this.ClientRectangle.Width-9) {
							this.Cursor = Cursors.SizeWE;
							return;
						}
						break;
					case DockStyle.Bottom:
						break;
					case DockStyle.Right:
						break;
					default:
						throw new System.ApplicationException("invalid DockStyle");
				}
			}
			else {
				// We are capturing so see about resizing
				switch (m_TouchBar.Dock) {
					case DockStyle.Top:
						// New size is the start size plus the mouse travel; e.g. start height 135,
						// pressed at Y 130 and now at 150, gives 155.
						this.Height = m_StartSizingHeight + e.Y - m_StartSizingPos;
						m_Control.PerformLayout();
						return;

					case DockStyle.Left:
						this.Width = m_StartSizingHeight + e.X - m_StartSizingPos;
						m_Control.PerformLayout();
						return;

					case DockStyle.Bottom:
						break;

					case DockStyle.Right:
						break;
					default:
						throw new System.ApplicationException("invalid DockStyle");
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave (e);
			if (!base.Capture) {
				this.Cursor = Cursors.Arrow;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			// A drag starts only when OnMouseMove has already shown a sizing cursor, that is, when
			// the press lands on the grip edge.
			if (Cursor.Current == Cursors.SizeNS ||
				Cursor.Current == Cursors.SizeWE) {
				switch (m_TouchBar.Dock) {
					case DockStyle.Top:
						m_StartSizingPos = e.Y;
						m_StartSizingHeight = this.Height;
						break;
					case DockStyle.Left:
						m_StartSizingPos = e.X;
						m_StartSizingHeight = this.Width;
						break;
					case DockStyle.Bottom:
						break;
					case DockStyle.Right:
						break;
					default:
						throw new System.ApplicationException("invalid DockStyle");
				}
				// Capture keeps mouse moves coming to this form even after the pointer leaves its
				// edge, which the drag branch of OnMouseMove relies on.
				base.Capture = true;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			if (base.Capture) {
				this.Cursor = Cursors.Arrow;
				base.Capture = false;
			}
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.m_Panel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// m_Panel
			// 
			this.m_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_Panel.Location = new System.Drawing.Point(2, 2);
			this.m_Panel.Name = "m_Panel";
			this.m_Panel.Size = new System.Drawing.Size(440, 131);
			this.m_Panel.TabIndex = 0;
			// 
			// TouchPaneForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(444, 135);
			this.ControlBox = false;
			this.Controls.Add(this.m_Panel);
			this.DockPadding.All = 2;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TouchPaneForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "TouchPaneForm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Walks up the parent chain and returns true if any enclosing form was shown modally, so
		/// input to such dialogs never closes the pane.
		/// </summary>
		bool IsModalDialog(Control c) {
			while (c != null) {
				if (c is Form) {
					if (((Form)c).Modal) {
						return(true);
					}
				}
				c = c.Parent;
			}
			return(false);
		}

		public bool PreFilterMessage(ref Message m) {
			switch (m.Msg) {
				case 0x0100: // WM_KEYDOWN
					// 27 is the Escape key code; returning true consumes the key so no other
					// window receives it.
					if (m.WParam.ToInt32() == 27) {
						Control target = Control.FromChildHandle(m.HWnd);
						if (!(IsModalDialog(target))) {
							this.m_TouchBar.ClosePane();
							return(true);
						}
					}
					break;
				case 0x0201://WM_LBUTTONDOWN
				case 0x0204://WM_RBUTTONDOWN
				case 0x0207://WM_MBUTTONDOWN
				case 0x020B://WM_XBUTTONDOWN
					Control c = Control.FromChildHandle(m.HWnd);
					if (c != null && m_TouchBar != null) {
						// Clicks on the bar itself are left for the bar to handle.
						if (c != m_TouchBar) {
							if (!(IsModalDialog(c))) {
								// LParam holds client coordinates with x in the low word and y in
								// the high word, which the Point(int) constructor splits; they are
								// mapped to screen space to compare with the form's bounds.
								Point p = c.PointToScreen(new Point(m.LParam.ToInt32()));
								Rectangle clientRect = this.RectangleToScreen(this.ClientRectangle);
								if (clientRect.Contains(p) == false) {
									// False is still returned below, so the click also reaches its
									// target.
									this.m_TouchBar.ClosePane();
								}
							}
						}
					}
					break;
			}
			return(false);
		}
		
	}

}
