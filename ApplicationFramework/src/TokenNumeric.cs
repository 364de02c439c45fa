/*
 * A token holding a decimal value with lower and upper bounds, edited through a NumericUpDown that
 * FillGUI loads and AcceptGUI reads back, calling OnChanged only when the value differs.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ApplicationFramework {
	/// <summary>
	/// Summary description for TokenNumeric.
	/// </summary>
	public class TokenNumeric : Token {
		protected	decimal				m_Value;
		protected	decimal				m_Min;
		protected	decimal				m_Max;
		protected	NumericUpDown		m_NumCtrl = new NumericUpDown();

		public TokenNumeric(decimal v, decimal min, decimal max) {
			m_Value = v;
			m_Min = min;
			m_Max = max;
			m_NumCtrl.Size = new Size(60, 16);
		}

		public TokenNumeric(int v, int min, int max) {
			m_Value = v;
			m_Min = min;
			m_Max = max;
			m_NumCtrl.Size = new Size(60, 16);
		}

		/// <summary>
		/// Assigning clears m_Modified and raises no change notification.
		/// </summary>
		public decimal Value {
			get {
				return m_Value;
			}
			set {
				m_Value = value;
                m_Modified = false;
			}
		}
		
		/// <summary>
		/// Reads the control, so it reflects m_Max only after FillGUI has run; before that it is
		/// NumericUpDown's default of 100.
		/// </summary>
		public decimal Maximum {
			get {
				return m_NumCtrl.Maximum;
			}
		}
		
		public override System.Windows.Forms.Control Control {
			get {
				return m_NumCtrl;
			}
			set {}
		}
		
		/// <summary>
		/// The bounds are set before the value, so a value outside NumericUpDown's default range
		/// fits.
		/// </summary>
		public override void FillGUI() {
			m_NumCtrl.Maximum = m_Max;
			m_NumCtrl.Minimum = m_Min;
			// A value outside m_Min to m_Max makes this assignment throw
			// ArgumentOutOfRangeException.
			m_NumCtrl.Value = m_Value;
		}

		public override void AcceptGUI() {
			if (m_Value != m_NumCtrl.Value) {
				m_Value = m_NumCtrl.Value;
				OnChanged();
			}
		}

		public override string Text {
			get {
                // Display truncates toward zero: 3.7 shows "3" and -2.5 shows "-2".
                return ((int)m_Value).ToString();
			}
		}
	}
}
