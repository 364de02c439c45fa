/*
 * Shows the campaign's current date and time in a side-bar tile and lets the user move that time
 * forward. Each small arrow button passes a fixed RennodexTimeSpan to Campaign.AddTime, and the
 * wide button calls Campaign.AddTimeTick. The labels are filled by UpdateLabels when the control
 * loads and again each time Campaign.TimeChanged is raised. The Load handler subscribes to that
 * event, and Dispose removes the subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ApplicationFramework;

namespace Rennodex.Basics.TimeAndDate
{
	/// <summary>
	/// Side bar tile showing the campaign date and time.
	/// </summary>
    internal class TimeSideBarTile : ApplicationFramework.SideBarTile
    {

        private System.Windows.Forms.Label m_LabelYear;
        private System.Windows.Forms.Label m_LabelMonth;
        private System.Windows.Forms.Label m_LabelDay;
        private System.Windows.Forms.Button m_ButtonAddDay;
        private System.Windows.Forms.Button m_ButtonAddMonth;
        private System.Windows.Forms.Label m_LabelHour;
        private System.Windows.Forms.Button m_ButtonAddHour;
        private System.Windows.Forms.Button m_ButtonAddMinute;
        private System.Windows.Forms.Label m_LabelMinute;
        private System.Windows.Forms.Button m_ButtonAddSecond;
        private System.Windows.Forms.Label m_LabelSecond;
        private System.Windows.Forms.Button m_ButtonAddTick;
        /// <summary>
        /// Extender that the constructor uses to mark each of the six buttons as hot;
        /// InitializeComponent sets its HostControl to this tile.
        /// </summary>
        protected ApplicationFramework.HotExtenderProvider m_Hot;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeComponent has to run first, because it creates m_Hot and the buttons that
        /// SetHot receives; before that call those fields are still null.
        /// </summary>
        public TimeSideBarTile()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_Hot.SetHot(m_ButtonAddMonth, true);
            m_Hot.SetHot(m_ButtonAddDay, true);
            m_Hot.SetHot(m_ButtonAddHour, true);
            m_Hot.SetHot(m_ButtonAddMinute, true);
            m_Hot.SetHot(m_ButtonAddSecond, true);
            m_Hot.SetHot(m_ButtonAddTick, true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the Campaign event stops referencing this
            // tile once it is disposed.
            Rennodex.Basics.Campaign.TimeChanged -= new EventHandler(OnTimeChanged);
            base.Dispose(disposing);
        }

        private void OnTimeChanged(object sender, EventArgs e)
        {
            UpdateLabels();
        }



        /// <summary>
        /// Reads Campaign.Now once per label. Hour, minute and second use the "00" format, so 7
        /// shows as "07", while year and day are shown without padding and the month shows its
        /// name.
        /// </summary>
        private void UpdateLabels()
        {
            m_LabelYear.Text = Rennodex.Basics.Campaign.Now.Year.ToString();
            m_LabelMonth.Text = Rennodex.Basics.Campaign.Now.MonthName.ToString();
            m_LabelDay.Text = Rennodex.Basics.Campaign.Now.Day.ToString();
            m_LabelHour.Text = Rennodex.Basics.Campaign.Now.Hour.ToString("00");
            m_LabelMinute.Text = Rennodex.Basics.Campaign.Now.Minute.ToString("00");
            m_LabelSecond.Text = Rennodex.Basics.Campaign.Now.Second.ToString("00");
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_LabelYear = new System.Windows.Forms.Label();
            this.m_LabelMonth = new System.Windows.Forms.Label();
            this.m_LabelDay = new System.Windows.Forms.Label();
            this.m_ButtonAddDay = new System.Windows.Forms.Button();
            this.m_ButtonAddMonth = new System.Windows.Forms.Button();
            this.m_LabelHour = new System.Windows.Forms.Label();
            this.m_ButtonAddHour = new System.Windows.Forms.Button();
            this.m_ButtonAddMinute = new System.Windows.Forms.Button();
            this.m_LabelMinute = new System.Windows.Forms.Label();
            this.m_ButtonAddSecond = new System.Windows.Forms.Button();
            this.m_LabelSecond = new System.Windows.Forms.Label();
            this.m_ButtonAddTick = new System.Windows.Forms.Button();
            this.m_Hot = new ApplicationFramework.HotExtenderProvider(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_LabelYear
            // 
            this.m_LabelYear.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelYear.Location = new System.Drawing.Point(14, 6);
            this.m_LabelYear.Name = "m_LabelYear";
            this.m_LabelYear.Size = new System.Drawing.Size(29, 16);
            this.m_LabelYear.TabIndex = 0;
            this.m_LabelYear.Text = "9999";
            this.m_LabelYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_LabelYear.Click += new System.EventHandler(this.m_LabelYear_Click);
            // 
            // m_LabelMonth
            // 
            this.m_LabelMonth.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelMonth.Location = new System.Drawing.Point(42, 6);
            this.m_LabelMonth.Name = "m_LabelMonth";
            this.m_LabelMonth.Size = new System.Drawing.Size(52, 16);
            this.m_LabelMonth.TabIndex = 1;
            this.m_LabelMonth.Text = "Agrazhar";
            this.m_LabelMonth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_LabelMonth.Click += new System.EventHandler(this.m_LabelMonth_Click);
            // 
            // m_LabelDay
            // 
            this.m_LabelDay.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelDay.Location = new System.Drawing.Point(106, 6);
            this.m_LabelDay.Name = "m_LabelDay";
            this.m_LabelDay.Size = new System.Drawing.Size(18, 16);
            this.m_LabelDay.TabIndex = 2;
            this.m_LabelDay.Text = "99";
            this.m_LabelDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_LabelDay.Click += new System.EventHandler(this.m_LabelDay_Click);
            // 
            // m_ButtonAddDay
            // 
            this.m_ButtonAddDay.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_ButtonAddDay.Location = new System.Drawing.Point(124, 6);
            this.m_ButtonAddDay.Name = "m_ButtonAddDay";
            this.m_ButtonAddDay.Size = new System.Drawing.Size(12, 16);
            this.m_ButtonAddDay.TabIndex = 3;
            this.m_ButtonAddDay.Text = ">";
            this.m_ButtonAddDay.Click += new System.EventHandler(this.m_ButtonAddDay_Click);
            // 
            // m_ButtonAddMonth
            // 
            this.m_ButtonAddMonth.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_ButtonAddMonth.Location = new System.Drawing.Point(92, 6);
            this.m_ButtonAddMonth.Name = "m_ButtonAddMonth";
            this.m_ButtonAddMonth.Size = new System.Drawing.Size(12, 16);
            this.m_ButtonAddMonth.TabIndex = 4;
            this.m_ButtonAddMonth.Text = ">";
            this.m_ButtonAddMonth.Click += new System.EventHandler(this.m_ButtonAddMonth_Click);
            // 
            // m_LabelHour
            // 
            this.m_LabelHour.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelHour.Location = new System.Drawing.Point(14, 24);
            this.m_LabelHour.Name = "m_LabelHour";
            this.m_LabelHour.Size = new System.Drawing.Size(17, 16);
            this.m_LabelHour.TabIndex = 5;
            this.m_LabelHour.Text = "24";
            this.m_LabelHour.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_LabelHour.Click += new System.EventHandler(this.m_LabelHour_Click);
            // 
            // m_ButtonAddHour
            // 
            this.m_ButtonAddHour.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_ButtonAddHour.Location = new System.Drawing.Point(32, 24);
            this.m_ButtonAddHour.Name = "m_ButtonAddHour";
            this.m_ButtonAddHour.Size = new System.Drawing.Size(11, 16);
            this.m_ButtonAddHour.TabIndex = 6;
            this.m_ButtonAddHour.Text = ">";
            this.m_ButtonAddHour.Click += new System.EventHandler(this.m_ButtonAddHour_Click);
            // 
            // m_ButtonAddMinute
            // 
            this.m_ButtonAddMinute.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_ButtonAddMinute.Location = new System.Drawing.Point(58, 24);
            this.m_ButtonAddMinute.Name = "m_ButtonAddMinute";
            this.m_ButtonAddMinute.Size = new System.Drawing.Size(11, 16);
            this.m_ButtonAddMinute.TabIndex = 8;
            this.m_ButtonAddMinute.Text = ">";
            this.m_ButtonAddMinute.Click += new System.EventHandler(this.m_ButtonAddMinute_Click);
            // 
            // m_LabelMinute
            // 
            this.m_LabelMinute.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelMinute.Location = new System.Drawing.Point(40, 24);
            this.m_LabelMinute.Name = "m_LabelMinute";
            this.m_LabelMinute.Size = new System.Drawing.Size(17, 16);
            this.m_LabelMinute.TabIndex = 7;
            this.m_LabelMinute.Text = "60";
            this.m_LabelMinute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ButtonAddSecond
            // 
            this.m_ButtonAddSecond.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_ButtonAddSecond.Location = new System.Drawing.Point(86, 24);
            this.m_ButtonAddSecond.Name = "m_ButtonAddSecond";
            this.m_ButtonAddSecond.Size = new System.Drawing.Size(11, 16);
            this.m_ButtonAddSecond.TabIndex = 10;
            this.m_ButtonAddSecond.Text = ">";
            this.m_ButtonAddSecond.Click += new System.EventHandler(this.m_ButtonAddSecond_Click);
            // 
            // m_LabelSecond
            // 
            this.m_LabelSecond.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelSecond.Location = new System.Drawing.Point(68, 24);
            this.m_LabelSecond.Name = "m_LabelSecond";
            this.m_LabelSecond.Size = new System.Drawing.Size(17, 16);
            this.m_LabelSecond.TabIndex = 9;
            this.m_LabelSecond.Text = "24";
            this.m_LabelSecond.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_LabelSecond.Click += new System.EventHandler(this.m_LabelSecond_Click);
            // 
            // m_ButtonAddTick
            // 
            this.m_ButtonAddTick.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_ButtonAddTick.Location = new System.Drawing.Point(106, 24);
            this.m_ButtonAddTick.Name = "m_ButtonAddTick";
            this.m_ButtonAddTick.Size = new System.Drawing.Size(29, 16);
            this.m_ButtonAddTick.TabIndex = 11;
            this.m_ButtonAddTick.Text = ">";
            this.m_ButtonAddTick.Click += new System.EventHandler(this.m_ButtonAddTick_Click);
            // 
            // m_Hot
            // 
            this.m_Hot.HostControl = this;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(58, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(6, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = ":";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(30, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(6, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = ":";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // TimeSideBarTile
            // 
            this.Controls.Add(this.m_ButtonAddMinute);
            this.Controls.Add(this.m_ButtonAddHour);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_ButtonAddTick);
            this.Controls.Add(this.m_ButtonAddSecond);
            this.Controls.Add(this.m_LabelSecond);
            this.Controls.Add(this.m_LabelMinute);
            this.Controls.Add(this.m_LabelHour);
            this.Controls.Add(this.m_ButtonAddMonth);
            this.Controls.Add(this.m_ButtonAddDay);
            this.Controls.Add(this.m_LabelDay);
            this.Controls.Add(this.m_LabelMonth);
            this.Controls.Add(this.m_LabelYear);
            this.Name = "TimeSideBarTile";
            this.Size = new System.Drawing.Size(150, 48);
            this.Title = "Date and Time";
            this.Load += new System.EventHandler(this.TimeSideBarTile_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void m_ButtonAddMonth_Click(object sender, System.EventArgs e)
        {
            // Adds one month to the campaign time. No label is updated here; the labels change
            // only when TimeChanged is raised.
            Rennodex.Basics.Campaign.AddTime(new RennodexTimeSpan(0, 1, 0, 0, 0, 0));
        }

        private void m_ButtonAddDay_Click(object sender, System.EventArgs e)
        {
            Rennodex.Basics.Campaign.AddTime(new RennodexTimeSpan(0, 0, 1, 0, 0, 0));
        }

        private void m_ButtonAddHour_Click(object sender, System.EventArgs e)
        {
            Rennodex.Basics.Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 1, 0, 0));
        }

        private void m_ButtonAddMinute_Click(object sender, System.EventArgs e)
        {
            Rennodex.Basics.Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 0, 1, 0));
        }

        private void m_ButtonAddSecond_Click(object sender, System.EventArgs e)
        {
            // This button adds 10 seconds per click, not 1.
            Rennodex.Basics.Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 0, 0, 10));
        }

        private void m_ButtonAddTick_Click(object sender, System.EventArgs e)
        {
            // The size of a tick is decided by Campaign.AddTimeTick, not by this tile.
            Rennodex.Basics.Campaign.AddTimeTick();
        }

        /// <summary>
        /// The labels are filled before subscribing, so the tile shows the current time at once
        /// instead of designer placeholders such as "9999".
        /// </summary>
        private void TimeSideBarTile_Load(object sender, System.EventArgs e)
        {
            this.UpdateLabels();
            Rennodex.Basics.Campaign.TimeChanged += new EventHandler(OnTimeChanged);
        }

        /// <summary>
        /// The label click handlers have empty bodies; clicking those labels does nothing, but
        /// InitializeComponent attaches each of them, so they must keep existing.
        /// </summary>
        private void label2_Click(object sender, System.EventArgs e)
        {
        }

        private void label3_Click(object sender, System.EventArgs e)
        {
        }

        private void m_LabelYear_Click(object sender, System.EventArgs e)
        {
        }

        private void m_LabelSecond_Click(object sender, System.EventArgs e)
        {
        }

        private void m_LabelMonth_Click(object sender, System.EventArgs e)
        {
        }

        private void m_LabelDay_Click(object sender, System.EventArgs e)
        {
        }

        private void m_LabelHour_Click(object sender, System.EventArgs e)
        {
        }
    }
}
