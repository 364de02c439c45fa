/*
 * Shows a format string with numbered placeholders in a borderless rich text box, replacing each
 * placeholder with a token's text drawn as an underlined, colored link. Text and Format split the
 * format into literal runs and placeholder numbers. BuildRTF then interleaves the runs with token
 * texts, records each token's offsets and protects all the text against typing. A mouse-up inside
 * a token's range opens a TokenEditorPopUp below it that hosts the token's editing control.
 * Closing the popup with OK calls the token's AcceptGUI, and any token's Changed event rebuilds
 * the text. While visible, the popup filters application messages: Escape cancels, and Enter or a
 * click outside accepts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Specialized;

namespace ApplicationFramework {
	/// <summary>
	/// Summary description for TokenEditor.
	/// </summary>
	public class TokenEditor : System.Windows.Forms.UserControl	{
		/// <summary>
		/// Last text assigned through Text or Format, kept as given even when null; parsing treats
		/// null as empty.
		/// </summary>
		private string					m_Text;
		/// <summary>
		/// Token text gets m_SelectedColor when the token's m_HasBeenSelected flag is set,
		/// otherwise m_SelectableColor, which also paints the popup's frame.
		/// </summary>
		private Color					m_SelectableColor = Color.Blue;
		private Color					m_SelectedColor = Color.CadetBlue;
		/// <summary>
		/// Literal runs split around placeholders; BuildTextParts keeps this list one longer than
		/// m_TokenNrs, so part i precedes placeholder i and the last part follows the last
		/// placeholder.
		/// </summary>
		private StringCollection		m_TextParts = new StringCollection();
		/// <summary>
		/// Numbers parsed from each placeholder in order of appearance; BuildRTF picks tokens by
		/// placeholder position, not by these numbers.
		/// </summary>
		private System.Collections.ArrayList m_TokenNrs = new System.Collections.ArrayList();
		private System.Windows.Forms.RichTextBox m_RTFCtrl;
		// Inserts
		private Token[]				m_Items = null;
		/// <summary>
		/// Underlined copy of the control's font, applied to token text.
		/// </summary>
		private Font				m_LinkFont = null;
		/// <summary>
		/// Most recently opened popup; m_TokenForm_Closed reads its DialogResult and Tag.
		/// </summary>
		private TokenEditorPopUp	m_TokenForm = null;
		private System.ComponentModel.Container components = null;

		public TokenEditor()		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_LinkFont = new Font(Font.Name, Font.Size, FontStyle.Underline);
		}

		public override string Text {
			get { 
				return m_Text;	
			}
			set {
				// Only a real change reparses and redraws; null is stored but parsed as empty
				// text, giving one empty literal and no tokens.
				if (m_Text != value) {
					m_Text = value;
					BuildTextParts(m_Text != null ? m_Text : "");
					BuildRTF();
				}
			}
		}

		public Token[] Items {
			set {
				// Detaching from the previous tokens first means only the current set can trigger
				// rebuilds, and a token passed again is not subscribed twice; removal with a new
				// delegate works because delegates compare by target and method.
				if (m_Items != null) {
					foreach (Token sci in m_Items) {
						sci.Changed -= new System.EventHandler(sci_Changed);
					}
				}
				m_Items = value;
				if (m_Items != null) {
					foreach (Token sci in m_Items) {
						sci.Changed += new System.EventHandler(sci_Changed);
					}
				}
				BuildRTF();
			}
			get { 
				return m_Items;	
			}
		}

		/// <summary>
		/// Sets format and tokens together with a single parse and redraw; unlike the Text setter,
		/// the format is reparsed even when unchanged.
		/// </summary>
		public void Format(string format, Token[] steps) {
			m_Text = format;
			if (m_Items != null) {
				foreach (Token sci in m_Items) {
					sci.Changed -= new System.EventHandler(sci_Changed);
				}
			}
			m_Items = steps;
			if (m_Items != null) {
				foreach (Token sci in m_Items) {
					sci.Changed += new System.EventHandler(sci_Changed);
				}
			}
			BuildTextParts(format);
			BuildRTF();
		}

		public virtual void OnTokenClicked(Token sci, Point pt) {
			// A new popup for each click; FillGUI loads the token's current value into its control
			// first, and Tag carries the token to m_TokenForm_Closed.
			m_TokenForm = new TokenEditorPopUp();
			sci.FillGUI();
			m_TokenForm.Control = sci.Control;
			m_TokenForm.Tag = sci;
			m_TokenForm.BackColor = m_SelectableColor;
			m_TokenForm.Closed += new System.EventHandler(m_TokenForm_Closed);
			
			// pt is in the rich text box's client coordinates at the token's end; moving it down
			// one font line plus one pixel puts the popup just under the clicked text.
			Point	absPt = m_RTFCtrl.PointToScreen(pt);
			absPt.Y += (int)m_RTFCtrl.Font.GetHeight();
			absPt.Y += 1;
			m_TokenForm.Location = absPt;
			m_TokenForm.Show();
		}

		#region Actions
			private void BuildTextParts(string text) {
				// Example: "a{{b{0}c" gives parts "a{b" and "c" with token number 0. A lone
				// trailing '{' ends the last part with i at the end, so no number is added for it.
				m_TextParts.Clear();
				m_TokenNrs.Clear();
				int i = 0;
				m_TextParts.Add(GetTextPart(text, ref i));
				while (i < text.Length) {
				  m_TokenNrs.Add(GetTokenNr(text, ref i));
				  m_TextParts.Add(GetTextPart(text, ref i));
				}
			}

			/// <summary>
			/// Reads literal text from i up to the next single '{', which is consumed so i lands on
			/// the first digit; '}' has no escape and is copied as is.
			/// </summary>
			string GetTextPart(string text, ref int i) {
				if (i >= text.Length)
					return "";

				StringBuilder sb = new StringBuilder(text.Length - i + 2);
				while (i < text.Length) {
					if (text[i] == '{') {
						// Doubled brace: one '{' is kept and both characters are skipped, by this
						// increment and the one at the loop end.
						if ((i + 1 < text.Length) && (text[i + 1] == '{')) {
							sb.Append('{');
							i++;
						} else {
							i++;
							// Reached start of token, return text
							return sb.ToString();
						}
					} else {
						sb.Append(text[i]);
					}
					i++;
				}
				// Reached end => return text
				return sb.ToString();
			}

			/// <summary>
			/// Collects characters that Char.IsNumber accepts until '}', which is consumed. Any
			/// other character throws ApplicationException with its position; an empty number, as
			/// in "{}", makes Int32.Parse throw FormatException.
			/// </summary>
			int GetTokenNr(string text, ref int i) {
				StringBuilder sTokenNr = new StringBuilder(10);
				while (i < text.Length) {
					if (Char.IsNumber(text, i)) {
						sTokenNr.Append(text[i++]);
					} else if (text[i] == '}') {
						i++;
						return Int32.Parse(sTokenNr.ToString());
					} else {
						throw new ApplicationException(String.Format("Invalid tokenformat string \"{0}\": '{1}' in tokennr at {2}.", text, text[i], i));
					}
				}
				// End of text without a closing '}': the digits read so far are used.
				return Int32.Parse(sTokenNr.ToString());
			}

			/// <summary>
			/// Rebuilds the whole box. The i-th placeholder shows m_Items[i]; placeholders past the
			/// array's end or with a null entry show nothing. Each token records its start and
			/// length in the final text for hit testing; e.g. parts "Move " and " mm" around a
			/// token reading "10" give "Move 10 mm" with start 5 and length 2.
			/// </summary>
			private void BuildRTF() {
				int i;
				StringBuilder text = new StringBuilder(1000);
				for (i=0; i<m_TokenNrs.Count; ++i) {
					text.Append(m_TextParts[i]);
					Token sci = null;
					if (m_Items != null && i < m_Items.Length)
						sci = m_Items[i];
					if (sci != null) {
						string itemText = sci.Text;
						sci.m_TokenStart = text.Length;
						sci.m_TokenLength = itemText.Length;
						text.Append(itemText);
					}
				}
				// The literal after the last placeholder.
				if (i < m_TextParts.Count)
					text.Append(m_TextParts[i]);
				m_RTFCtrl.Text = text.ToString();
				// Colors and the link font are applied only while enabled, so a disabled editor
				// shows plain text; OnEnabledChanged rebuilds to switch between the two.
				if (Enabled) {
					m_RTFCtrl.SelectionStart=0;
					m_RTFCtrl.SelectionLength=text.Length;
					// Protection is cleared over the whole text before the token ranges are
					// formatted; the steps below protect it all again.
					m_RTFCtrl.SelectionProtected=false;
					if (m_Items != null) foreach (Token sci in m_Items) {
						if (sci == null)
							continue;
						m_RTFCtrl.SelectionStart = sci.m_TokenStart;
						m_RTFCtrl.SelectionLength = sci.m_TokenLength;
						if (sci.m_HasBeenSelected)
							m_RTFCtrl.SelectionColor = m_SelectedColor;
						else
							m_RTFCtrl.SelectionColor = m_SelectableColor;
						m_RTFCtrl.SelectionFont = m_LinkFont;
					}
				}
				// Protecting every character blocks typing; edit attempts raise Protected, which
				// an empty handler absorbs. The closing zero-length selection leaves nothing
				// highlighted.
				m_RTFCtrl.SelectionStart=0;
				m_RTFCtrl.SelectionLength=text.Length;
				m_RTFCtrl.SelectionProtected = true;
				m_RTFCtrl.SelectionStart=0;
				m_RTFCtrl.SelectionLength=0;
			}		
		#endregion

		#region Event raising
			protected override void OnEnabledChanged(EventArgs e) {
				base.OnEnabledChanged (e);
				BuildRTF();
			}

			protected override void OnFontChanged(EventArgs e) {
				base.OnFontChanged (e);
				// Only the link font is refreshed; token text keeps the old font until the next
				// BuildRTF.
				m_LinkFont = new Font(Font.Name, Font.Size, FontStyle.Underline);
			}
		#endregion

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent() {
				this.m_RTFCtrl = new System.Windows.Forms.RichTextBox();
				this.SuspendLayout();
				// 
				// m_RTFCtrl
				// 
				this.m_RTFCtrl.Anchor = (((System.Windows.Forms.AnchorStyles.Top 
					| System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right);
				this.m_RTFCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.m_RTFCtrl.Cursor = System.Windows.Forms.Cursors.Default;
				this.m_RTFCtrl.Location = new System.Drawing.Point(0, 0);
				this.m_RTFCtrl.Name = "m_RTFCtrl";
				this.m_RTFCtrl.Size = new System.Drawing.Size(504, 78);
				this.m_RTFCtrl.TabIndex = 0;
				this.m_RTFCtrl.Text = "";
				this.m_RTFCtrl.Protected += new System.EventHandler(this.m_RTFCtrl_Protected);
				this.m_RTFCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_RTFCtrl_MouseUp);
				// 
				// StepCtrl
				// 
				this.BackColor = System.Drawing.Color.DarkRed;
				this.Controls.Add(this.m_RTFCtrl);
				this.Name = "StepCtrl";
				this.Size = new System.Drawing.Size(504, 80);
				this.ResumeLayout(false);

			}
		#endregion

		private void m_RTFCtrl_Protected(object sender, System.EventArgs e) {}

		private void m_RTFCtrl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// A token covers indices from its start up to, but not including, start plus length,
			// so start 4 and length 3 match 4, 5 and 6. The popup is anchored just after the
			// token's last character.
			int chpos = m_RTFCtrl.GetCharIndexFromPosition(new Point(e.X, e.Y));
			foreach (Token sci in m_Items) {
				if ((chpos >= sci.m_TokenStart) && (chpos < sci.m_TokenStart+sci.m_TokenLength)) {
					OnTokenClicked(sci, m_RTFCtrl.GetPositionFromCharIndex(sci.m_TokenStart + sci.m_TokenLength));
				}
			}
		}

		private void m_TokenForm_Closed(object sender, System.EventArgs e) {
			// Only OK applies the edit; with Cancel the control's value is dropped. AcceptGUI may
			// report a change through the token's Changed event, which rebuilds through
			// sci_Changed.
			if (m_TokenForm.DialogResult == DialogResult.OK) {
				((Token)m_TokenForm.Tag).AcceptGUI();
			}
		}

		private void sci_Changed(object sender, System.EventArgs e) {
			// A token's new text can change its length and shift the offsets of everything after
			// it, so the whole text is rebuilt.
			BuildRTF();
		}

	}

	//////////////////////////////////////////////

	//
	//	Popup form with mouse handling
	//
	class TokenEditorPopUp : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter	{
		/// <summary>
		/// Win32 message ids that PreFilterMessage checks: key-down and the four mouse button-down
		/// messages.
		/// </summary>
		private const int WM_KEYDOWN		= 0x0100;
		private const int WM_LBUTTONDOWN	= 0x0201;
		private const int WM_RBUTTONDOWN	= 0x0204;
		private const int WM_MBUTTONDOWN	= 0x0207;
		private const int WM_XBUTTONDOWN	= 0x020B;
		/// <summary>
		/// Virtual-key codes compared with the WParam of WM_KEYDOWN.
		/// </summary>
		private const int cnEscapeKey		= 27;
		private const int cnEnterKey		= 13;

		private System.Windows.Forms.Control	m_Control = null;
		/// <summary>
		/// True while the form is in the application's message filter list, so Dispose can remove
		/// it if the form is disposed while still registered.
		/// </summary>
		private bool							m_RegisteredForMessage = false;
		private System.ComponentModel.Container components = null;

		public TokenEditorPopUp()	{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Hosts one editing control at (2,2), leaving a 2-pixel frame of the form's BackColor; any
		/// previous control is removed, not disposed.
		/// </summary>
		internal Control Control {
			set {
				if (m_Control != null)
					Controls.Remove(m_Control);
				m_Control = value;
				if (m_Control != null) {
					m_Control.Location = new Point(2, 2);
					Controls.Add(m_Control);
				}
			}
			get {
				return m_Control;
			}
		}
		/// <summary>
		/// The control is removed before Close because closing a form shown with Show disposes it
		/// along with its child controls, and the token's control is reused on the next click.
		/// </summary>
		private void DoClose(DialogResult result) {
			DialogResult = result;
			if (m_Control != null)
				Controls.Remove(m_Control);
			Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			if (m_RegisteredForMessage)
				Application.RemoveMessageFilter (this);
			base.Dispose(disposing);
		}

		#region EventRaising
			/// <summary>
			/// The filter sees messages for every window on the application's thread, so it is
			/// installed only while the popup is visible.
			/// </summary>
			protected override void OnVisibleChanged(EventArgs e) {
				base.OnVisibleChanged (e);
				if (!DesignMode) {
					if (Visible) {
						Application.AddMessageFilter (this);
						m_RegisteredForMessage = true;
					} else {
						Application.RemoveMessageFilter (this);
						m_RegisteredForMessage = false;
					}
				}
			}

			protected override void OnLoad(EventArgs e) {
				// Form size is the control's size plus 4, matching the 2-pixel offset on each
				// side.
				base.OnLoad (e);
				if (m_Control != null)
					Size = new Size(m_Control.Width + 4, m_Control.Height + 4);
			}
		#endregion

		#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent() {
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(292, 271);
				this.ControlBox = false;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "StepCtrlForm";
				this.ShowInTaskbar = false;
				this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Text = "StepCtrlForm";

			}
		#endregion

		#region IMessageFilter Members
			/// <summary>
			/// Returning true swallows the message. Escape cancels and Enter accepts; a press
			/// outside the popup accepts and is swallowed, so it never reaches the window under it,
			/// while presses inside pass through.
			/// </summary>
			public bool PreFilterMessage(ref Message m)	{
				switch (m.Msg) {
				case WM_KEYDOWN:
					if (m.WParam == (IntPtr)cnEscapeKey) {
						DoClose(DialogResult.Cancel);
						return true;
					}
					else if (m.WParam == (IntPtr)cnEnterKey) {
						DoClose(DialogResult.OK);
						return true;
					}
					break;

				case WM_LBUTTONDOWN:
				case WM_RBUTTONDOWN:
				case WM_MBUTTONDOWN:
				case WM_XBUTTONDOWN:
					// LParam of a button-down message holds client coordinates of the receiving
					// window, x in the low word and y in the high word, which Point(int) splits;
					// the point is mapped to screen and tested against the popup's own screen
					// rectangle.
					Control control = Control.FromChildHandle(m.HWnd);
					if (control != null && !control.Disposing) {
						Point	pt = control.PointToScreen(new Point((int)m.LParam));
						Rectangle	r = RectangleToScreen(ClientRectangle);
						if (!r.Contains(pt)) {
							DoClose(DialogResult.OK);
							return true;
						}
					}
					break;

				default:
					break;
				}
				return false;
			}

		#endregion		
	}
}
