/*
 * Edits one RennodexTime through six read-only spinners and a Tick button laid out in one row.
 * Each spinner's change handler writes its value into m_Time and turns an edge value into a step
 * of the next larger unit. It then calls UpdateCtrl to push the whole time back into every spinner
 * and raises Changed. UpdateCtrl sets m_SuspendReacting around its writes, so the handlers it sets
 * off only copy values and neither refresh again nor raise Changed. The Tick button raises Tick
 * and leaves m_Time untouched.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Rennodex.Basics.TimeAndDate;

namespace Rennodex.Basics
{
	/// <summary>
	/// Spinners for year, month, day, hour, minute and second over one RennodexTime; each spinner rolls
	/// into the next larger unit when stepped past its end.
	/// </summary>
	public class RennodexDateCtrl : System.Windows.Forms.UserControl
	{
		// Events
		public System.EventHandler Changed;
		/// <summary>
		/// Raised only from the Tick button, and not while UpdateCtrl is refreshing the spinners.
		/// </summary>
		public System.EventHandler Tick;

		// Data Members
		protected RennodexTime m_Time;
		/// <summary>
		/// True while UpdateCtrl pushes m_Time into the spinners, so their ValueChanged handlers
		/// neither refresh again nor raise Changed.
		/// </summary>
		protected bool m_SuspendReacting = false;
		private System.Windows.Forms.NumericUpDown m_NumericDay;
		private System.Windows.Forms.NumericUpDown m_NumericYear;
		private System.Windows.Forms.DomainUpDown m_DomainMonth;
		private System.Windows.Forms.NumericUpDown m_NumericHour;
		private System.Windows.Forms.NumericUpDown m_NumericMinute;
		private System.Windows.Forms.Button m_ButtonTick;
		private System.Windows.Forms.NumericUpDown m_NumericSecond;
		private System.ComponentModel.Container components;

		public RennodexDateCtrl()
		{
			InitializeComponent();
		}


		#region Properties

		/// <summary>
		/// The setter refreshes all spinners before raising Changed, so listeners find the control
		/// already showing the new time.
		/// </summary>
		public RennodexTime Time
		{
			get { return m_Time; }
			set
			{
				m_Time = value;
				UpdateCtrl();
				OnChanged();
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Writes every field of m_Time into its spinner, year first and second last. NumericUpDown
		/// throws when Value is set outside its Minimum and Maximum, so the year must lie within
		/// -10000 to 10000. Each write that changes a spinner fires its handler, which copies the
		/// same value back into m_Time.
		/// </summary>
		protected void UpdateCtrl()
		{
			m_SuspendReacting = true;

			m_NumericYear.Value  = (decimal)m_Time.Year;
			// Month items run in reverse, so index = 13 - Month; e.g. month 3 is index 10. Index 0
			// and 13 are roll-over sentinels.
			m_DomainMonth.SelectedIndex = 13 - m_Time.Month;
			m_NumericDay.Value   = (decimal)m_Time.Day;
			m_NumericHour.Value  = (decimal)m_Time.Hour;
			m_NumericMinute.Value= (decimal)m_Time.Minute;
			m_NumericSecond.Value= (decimal)m_Time.Second;

			// Cleared only after the last spinner is set; clearing it earlier would let the later
			// spinners' handlers refresh and raise Changed in the middle of the update.
			m_SuspendReacting = false;
		}

		/// <summary>
		/// Skipped while UpdateCtrl runs, so one user step yields one Changed even though several
		/// spinners change.
		/// </summary>
		protected virtual void OnChanged()
		{
			if (Changed != null && !m_SuspendReacting)
				Changed(this, new System.EventArgs());
		}

		protected virtual void OnTick()
		{
			if (Tick != null && !m_SuspendReacting)
				Tick(this, new System.EventArgs());
		}

		#endregion Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Gives each spinner one value beyond its real range at either end: day 0 (the default
		/// Minimum) and 31, hour -1 and 24, minute -1 and 60, second -10 and 60, and month items 0
		/// and 13. The handlers treat these edge values as roll-over steps.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_NumericDay = new System.Windows.Forms.NumericUpDown();
            this.m_NumericYear = new System.Windows.Forms.NumericUpDown();
            this.m_DomainMonth = new System.Windows.Forms.DomainUpDown();
            this.m_NumericHour = new System.Windows.Forms.NumericUpDown();
            this.m_NumericMinute = new System.Windows.Forms.NumericUpDown();
            this.m_NumericSecond = new System.Windows.Forms.NumericUpDown();
            this.m_ButtonTick = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericSecond)).BeginInit();
            this.SuspendLayout();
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
            this.m_NumericDay.TabIndex = 0;
            this.m_NumericDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumericDay.ValueChanged += new System.EventHandler(this.NumericDay_ValueChanged);
            // 
            // m_NumericYear
            // 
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
            this.m_NumericYear.TabIndex = 3;
            this.m_NumericYear.Value = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.m_NumericYear.ValueChanged += new System.EventHandler(this.NumericYear_ValueChanged);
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
            this.m_DomainMonth.TabIndex = 2;
            this.m_DomainMonth.TextChanged += new System.EventHandler(this.DomainMonth_TextChanged);
            // 
            // m_NumericHour
            // 
            this.m_NumericHour.Location = new System.Drawing.Point(232, 0);
            this.m_NumericHour.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.m_NumericHour.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.m_NumericHour.Name = "m_NumericHour";
            this.m_NumericHour.ReadOnly = true;
            this.m_NumericHour.Size = new System.Drawing.Size(44, 20);
            this.m_NumericHour.TabIndex = 4;
            this.m_NumericHour.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.m_NumericHour.ValueChanged += new System.EventHandler(this.m_NumericHour_ValueChanged);
            // 
            // m_NumericMinute
            // 
            this.m_NumericMinute.Location = new System.Drawing.Point(276, 0);
            this.m_NumericMinute.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_NumericMinute.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.m_NumericMinute.Name = "m_NumericMinute";
            this.m_NumericMinute.ReadOnly = true;
            this.m_NumericMinute.Size = new System.Drawing.Size(44, 20);
            this.m_NumericMinute.TabIndex = 5;
            this.m_NumericMinute.ValueChanged += new System.EventHandler(this.m_NumericMinute_ValueChanged);
            // 
            // m_NumericSecond
            // 
            this.m_NumericSecond.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_NumericSecond.Location = new System.Drawing.Point(320, 0);
            this.m_NumericSecond.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_NumericSecond.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.m_NumericSecond.Name = "m_NumericSecond";
            this.m_NumericSecond.ReadOnly = true;
            this.m_NumericSecond.Size = new System.Drawing.Size(44, 20);
            this.m_NumericSecond.TabIndex = 6;
            this.m_NumericSecond.ValueChanged += new System.EventHandler(this.m_NumericSecond_ValueChanged);
            // 
            // m_ButtonTick
            // 
            this.m_ButtonTick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonTick.Location = new System.Drawing.Point(368, 0);
            this.m_ButtonTick.Name = "m_ButtonTick";
            this.m_ButtonTick.Size = new System.Drawing.Size(44, 20);
            this.m_ButtonTick.TabIndex = 7;
            this.m_ButtonTick.Text = "Tick";
            this.m_ButtonTick.Click += new System.EventHandler(this.m_ButtonTick_Click);
            // 
            // RennodexDateCtrl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_ButtonTick,
            this.m_NumericSecond,
            this.m_NumericMinute,
            this.m_NumericHour,
            this.m_DomainMonth,
            this.m_NumericYear,
            this.m_NumericDay});
            this.Name = "RennodexDateCtrl";
            this.Size = new System.Drawing.Size(416, 20);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumericSecond)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion Component Designer generated code

        private void NumericYear_ValueChanged(object sender, System.EventArgs e)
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
            // Skip when the selected index already matches m_Time, as happens when UpdateCtrl sets
            // it.
            if( iToS == 13 - m_Time.Month )
                return;

            // Stepping above the top item (index 0) moves to the first month of the next year.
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

            // Example: index 10 maps to 13 - 10 = month 3. DomainUpDown's up button lowers the
            // index, so stepping up from index 1 (month 12) reaches index 0, which adds a year and
            // lands on month 1.
            m_Time.Month = iToS;

            if(!m_SuspendReacting)
            {
                UpdateCtrl();
                OnChanged();
            }
        }

        private void NumericDay_ValueChanged(object sender, System.EventArgs e)
        {
            short uiToD = (short)m_NumericDay.Value;
            // Day 0 rolls back to day 30 of the previous month; 31 rolls forward to day 1 of the
            // next.
            if(uiToD==0)
            {
                m_Time.SubMonths(1);
                uiToD = 30;
            }
            else if(uiToD==31)
            {
                m_Time.AddMonths(1);
                uiToD = 1;
            }

            m_Time.Day = uiToD;

            if(!m_SuspendReacting)
            {
                // The refresh matters after a roll-over, because SubMonths or AddMonths may have
                // changed the month and year, which those spinners must then show.
                UpdateCtrl();
                OnChanged();
            }
        }

        private void m_NumericHour_ValueChanged(object sender, System.EventArgs e)
        {
            short uiToD = (short)m_NumericHour.Value;
            // Hour minimum is -1 and maximum 24 so both can act as roll-over triggers; e.g. 24
            // becomes hour 0 of the next day.
            if(uiToD==-1)
            {
                m_Time.SubDays(1);
                uiToD = 23;
            }
            else if(uiToD==24)
            {
                m_Time.AddDays(1);
                uiToD = 0;
            }

            m_Time.Hour = uiToD;
            if(!m_SuspendReacting)
            {
                UpdateCtrl();
                OnChanged();
            }
        }

        private void m_NumericMinute_ValueChanged(object sender, System.EventArgs e)
        {
            short iMin = (short)m_NumericMinute.Value;
            // Minute 60 becomes 0 of the next hour and -1 becomes 59 of the previous one;
            // UpdateCtrl then shows whatever hour, day or later field AddHours or SubHours
            // changed.
            if( iMin==-1 )
            {
                m_Time.SubHours(1);
                iMin = 59;
            }
            else if(iMin==60)
            {
                m_Time.AddHours(1);
                iMin = 0;
            }

            m_Time.Minute = iMin;
            if(!m_SuspendReacting)
            {
                UpdateCtrl();
                OnChanged();
            }
        }

        private void m_NumericSecond_ValueChanged(object sender, System.EventArgs e)
        {
            short iSec = (short)m_NumericSecond.Value;
            // Seconds step by 10, so a step below zero rolls into the previous minute (-10 to 50,
            // -5 to 55) and 60 to 0 of the next.
            if( iSec<0 )
            {
                m_Time.SubMinutes(1);
                iSec = (short)(iSec + 60);
            }
            else if(iSec==60)
            {
                // Stepping up from 55 gives 65, which NumericUpDown clamps to the maximum of 60,
                // so 60 is the only upper value that needs catching.
                m_Time.AddMinutes(1);
                iSec = 0;
            }

            m_Time.Second = iSec;

            if(!m_SuspendReacting)
            {
                UpdateCtrl();
                OnChanged();
            }
        }

        /// <summary>
        /// Only raises Tick; any change to the time is left to Tick's subscribers.
        /// </summary>
        private void m_ButtonTick_Click(object sender, System.EventArgs e)
        {
            OnTick();
        }
	}
}
