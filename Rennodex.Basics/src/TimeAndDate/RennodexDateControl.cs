/*
 * Edits the year, month and day of one RennodexTime through three read-only spinners. Each change
 * handler writes its spinner's value into m_Time and converts an edge value into a step of the
 * next larger unit. It then calls UpdateCtrl to redisplay all three spinners and raises Changed.
 * UpdateCtrl sets m_SuspendReacting while it writes, so the handlers it sets off only copy values
 * back.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Basics.TimeAndDate
{
	/// <summary>
	/// Year, month and day picker over one RennodexTime; day and month roll over into the next larger
	/// unit.
	/// </summary>
	public class RennodexDateControl : System.Windows.Forms.UserControl
	{
		// Events
		public System.EventHandler Changed;

		// Data Members
		protected RennodexTime m_Time;
		/// <summary>
		/// Suppresses handler re-entry and Changed while UpdateCtrl writes m_Time into the
		/// spinners.
		/// </summary>
		protected bool m_SuspendReacting = false;
		private System.Windows.Forms.DomainUpDown m_DomainMonth;
		private System.Windows.Forms.NumericUpDown m_NumericYear;
		private System.Windows.Forms.NumericUpDown m_NumericDay;
		private System.ComponentModel.Container components;

		public RennodexDateControl()
		{
			InitializeComponent();
		}
	

		#region Properties

		public RennodexTime Time
		{
			get { return m_Time; }
			// UpdateCtrl runs before OnChanged, so listeners find the spinners already showing the
			// assigned time.
			set { m_Time=value; UpdateCtrl(); OnChanged(); }
		}

		#endregion Properties

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Methods

		/// <summary>
		/// The year must lie in -10000 to 10000, or NumericUpDown throws when its Value is set. The
		/// flag is cleared only after the day, which is the last write.
		/// </summary>
		protected void UpdateCtrl()
		{
			m_SuspendReacting = true;

			m_NumericYear.Value  = (decimal)m_Time.Year;
			// Month items are listed backwards, so index = 13 - Month; month 12 is index 1.
			m_DomainMonth.SelectedIndex = 13 - m_Time.Month;
			m_NumericDay.Value   = (decimal)m_Time.Day;

			m_SuspendReacting = false;
		}

		/// <summary>
		/// Suppressed during UpdateCtrl, so each user step yields a single Changed.
		/// </summary>
		protected virtual void OnChanged()
		{
			if (Changed != null && !m_SuspendReacting)
				Changed(this, new System.EventArgs());
		}

		#endregion Methods

		#region Component Designer generated code
		/// <summary>
		/// Day 0 (the default Minimum) and 31, and month items 0 and 13, lie beyond the real range
		/// and act as roll-over steps.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_DomainMonth = new System.Windows.Forms.DomainUpDown();
            this.m_NumericYear = new System.Windows.Forms.NumericUpDown();
            this.m_NumericDay = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericDay)).BeginInit();
            this.SuspendLayout();
            // 
            // m_DomainMonth
            // 
            this.m_DomainMonth.Items.Add("0");
            this.m_DomainMonth.Items.Add("Morgat (12)");
            this.m_DomainMonth.Items.Add("Navek (11)");
            this.m_DomainMonth.Items.Add("Ilvin (10)");
            this.m_DomainMonth.Items.Add("Savor (9)");
            this.m_DomainMonth.Items.Add("Halane (8)");
            this.m_DomainMonth.Items.Add("Azura (7)");
            this.m_DomainMonth.Items.Add("Agrazhar (6)");
            this.m_DomainMonth.Items.Add("Larane (5)");
            this.m_DomainMonth.Items.Add("Nolus (4)");
            this.m_DomainMonth.Items.Add("Kelen (3)");
            this.m_DomainMonth.Items.Add("Peonu (2)");
            this.m_DomainMonth.Items.Add("Nuzyael (1)");
            this.m_DomainMonth.Items.Add("13");
            this.m_DomainMonth.Location = new System.Drawing.Point(60, 0);
            this.m_DomainMonth.Name = "m_DomainMonth";
            this.m_DomainMonth.ReadOnly = true;
            this.m_DomainMonth.TabIndex = 5;
            this.m_DomainMonth.TextChanged += new System.EventHandler(this.DomainMonth_TextChanged);
            // 
            // m_NumericYear
            // 
            this.m_NumericYear.Location = new System.Drawing.Point(0, 0);
            this.m_NumericYear.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_NumericYear.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.m_NumericYear.Name = "m_NumericYear";
            this.m_NumericYear.ReadOnly = true;
            this.m_NumericYear.Size = new System.Drawing.Size(60, 20);
            this.m_NumericYear.TabIndex = 6;
            this.m_NumericYear.Value = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.m_NumericYear.ValueChanged += new System.EventHandler(this.m_NumericYear_ValueChanged);
            // 
            // m_NumericDay
            // 
            this.m_NumericDay.Location = new System.Drawing.Point(180, 0);
            this.m_NumericDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.m_NumericDay.Name = "m_NumericDay";
            this.m_NumericDay.ReadOnly = true;
            this.m_NumericDay.Size = new System.Drawing.Size(44, 20);
            this.m_NumericDay.TabIndex = 4;
            this.m_NumericDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumericDay.ValueChanged += new System.EventHandler(this.m_NumericDay_ValueChanged);
            // 
            // RennodexDateControl
            // 
            this.Controls.Add(this.m_DomainMonth);
            this.Controls.Add(this.m_NumericYear);
            this.Controls.Add(this.m_NumericDay);
            this.Name = "RennodexDateControl";
            this.Size = new System.Drawing.Size(224, 20);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericDay)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion Component Designer generated code

        private void m_NumericYear_ValueChanged(object sender, System.EventArgs e)
        {
            // Year has no roll-over and is bounded only by the spinner's range.
            m_Time.Year = (int)m_NumericYear.Value;
            if(!m_SuspendReacting)
            {
                UpdateCtrl();
                OnChanged();
            }
        }

        private void DomainMonth_TextChanged(object sender, System.EventArgs e)
        {
            short iToS = (short)m_DomainMonth.SelectedIndex;
            // Returns early when the index only reflects the current month, as set by UpdateCtrl.
            if( iToS == 13 - m_Time.Month)
                return;

            // Index 0 sits above month 12 and means the next year's first month; index 13 means
            // the previous year's month 12.
            if(iToS==0)    // Added Month
            {
                m_Time.AddYears(1);
                iToS = 1;
            }
            else if(iToS==13) // Removed Month
            {
                m_Time.SubYears(1);
                iToS = 12;
            }
            else
                iToS = (short)(13 - iToS);
            // Example: index 3 maps to 13 - 3 = month 10. The up button lowers the index, so
            // stepping up past index 1 reaches index 0 and the next year.
            m_Time.Month = iToS;
            if(!m_SuspendReacting)
            {
                UpdateCtrl();
                OnChanged();
            }
        }

        private void m_NumericDay_ValueChanged(object sender, System.EventArgs e)
        {
            short iToD = (short)m_NumericDay.Value;
            // Day 0 becomes day 30 of the previous month and 31 becomes day 1 of the next month.
            if(iToD == 0)
            {
                m_Time.SubMonths(1);
                iToD = 30;
            }
            else if(iToD == 31)
            {
                m_Time.AddMonths(1);
                iToD = 1;
            }

            m_Time.Day = iToD;
            if(!m_SuspendReacting)
            {
                // After a roll-over, the refresh shows the month and year that SubMonths or
                // AddMonths may have changed.
                UpdateCtrl();
                OnChanged();
            }
        }
	}
}
