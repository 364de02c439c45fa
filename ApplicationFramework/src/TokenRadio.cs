/*
 * A token that picks one entry of a value list through a column of radio buttons. m_Index points
 * into m_Values, and entry i is labelled m_Texts[i] when texts are given, otherwise with the
 * value's ToString, so both arrays are indexed together. Reading Control rebuilds the buttons
 * through FillGUI. AcceptGUI takes the checked button's position as the new index and then
 * disposes the buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ApplicationFramework {
	/// <summary>
	/// Summary description for TokenRadio.
	/// </summary>
	public class TokenRadio : Token {
		#region private MyRadioButton
			/// <summary>
			/// Exposes the protected FontHeight so FillGUI can make each button one text line high.
			/// </summary>
			private class MyRadioButton : RadioButton{
				public int PreferredHeight {
					get {return FontHeight;}
				}
			}
		#endregion
		
		protected	UserControl		m_UserControl = new UserControl();
		protected	object[]		m_Values = null;
		protected string[]			m_Texts = null;
		/// <summary>
		/// Not range-checked by the constructors; an index outside m_Values surfaces as an
		/// exception from Value or Text.
		/// </summary>
		protected	short			m_Index = 0;
		
		/// <summary>
		/// The strings become the values themselves, with no separate display texts.
		/// </summary>
		public TokenRadio(short index, string[] selection) {
			m_Index = index;
			m_Values = selection;
			m_Texts = null;
		}

		public TokenRadio(short index, object[] values) : 
			this(index, values, null) {}
		
		public TokenRadio(short index, object[] values, string[] texts) {
			m_Index = index;
			m_Values = values;
			m_Texts = texts;
		}
		
		public object Value {
			get {
				return m_Values[m_Index];
			}
			set {
				for (short i=0; i<m_Values.Length;i++) {
					// This compares by value, so a boxed number equal to an entry matches
					// even if it is not the same object. Otherwise the setter throws.
					if (object.Equals(m_Values[i], value)) {
            m_Modified = false;
						m_Index = i;
						return;
					}
				}
				throw new ArgumentException("not in list of allowed values", "value");
			}
		}
		
		public override System.Windows.Forms.Control Control {
			get {
				// Just to be sure, maybe we didn't FillGUI yet
				FillGUI();
				return m_UserControl;
			}
			set {}
		}
		
		public override void FillGUI() {
			m_UserControl.SuspendLayout();
			foreach (Control c in m_UserControl.Controls)
				if (c != null)
					c.Dispose();
			m_UserControl.Controls.Clear();
			int y=0;
			int maxX=0;
			MyRadioButton[] rbuts = new MyRadioButton[m_Values.Length];
			// Used only to measure label widths and disposed after the loop.
			Graphics gr = m_UserControl.CreateGraphics();
			for	(int i=0; i<m_Values.Length; ++i) {
				MyRadioButton rbut = new MyRadioButton();
				rbut.FlatStyle = FlatStyle.Flat;
				rbut.BackColor = SystemColors.Window;
				rbut.Text = (m_Texts == null) ? m_Values[i].ToString() : m_Texts[i];
				rbut.Checked = (i == m_Index);
				rbut.Location = new Point(0, y);
				// Calc max width
				int preferredHeight = rbut.PreferredHeight;
				// too much width = height + textwidth
				// see RadioButton class
				int preferredWidth = 2 * preferredHeight + (int)gr.MeasureString(rbut.Text, rbut.Font).Width;
				// Example: a font height of 13 and a label 40 pixels wide give a 66 by 13 button.
				rbut.Size = new Size(preferredWidth, preferredHeight);
				y += preferredHeight;
				if (preferredWidth > maxX)
					maxX = preferredWidth;
				
				rbuts[i] = rbut;
				m_UserControl.Controls.Add(rbut);
			}
			gr.Dispose();
			// Make all the same size
			foreach (MyRadioButton rb in rbuts) {
				rb.Size = new Size(maxX, rb.Size.Height);
			}
			// Every button is widened to the widest one so their backgrounds line up; the
			// container is that wide and as tall as the summed heights, e.g. three 13-pixel
			// buttons give 39.
			m_UserControl.Size = new Size(maxX, y);
			m_UserControl.ResumeLayout();
		}

		public override void AcceptGUI() {
			// Position of the first checked button; Controls holds only FillGUI's buttons in
			// order, so that position is the value index. If no button is checked, an exception is
			// thrown.
			short result = -1;
			for (short i=0; i<m_UserControl.Controls.Count; i++) {
				if (((MyRadioButton)m_UserControl.Controls[i]).Checked) {
					result = i;
					break;
				}
			}
			if (result < 0)
				throw new Exception();
			if (result != m_Index) {
				m_Index = result;
				OnChanged();
			}
			// Buttons are disposed after reading, so the next FillGUI starts from an empty
			// container.
			foreach (Control c in m_UserControl.Controls) {
				if (c != null)
					c.Dispose();
			}
			m_UserControl.Controls.Clear();
		}

		public override string Text {
			get {
				if (m_Texts != null)
					return m_Texts[m_Index];
				return m_Values[m_Index].ToString();
			}
		}
	}
}
