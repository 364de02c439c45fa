/*
 * Shows the campaign's first editable appointment as a side-bar tile, with its day and time in one
 * label and its name in another. Once the tile has loaded, each AppointmentListChanged event runs
 * UpdateData. UpdateData picks the new top appointment, moves the Changed subscription onto it and
 * rewrites both labels. Between list changes, the top appointment's own Changed event refreshes
 * the labels for that same appointment. The two small buttons open the calendar touch pane and
 * create a new appointment through its own Edit dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ApplicationFramework;

namespace Rennodex.Basics.Appointments
{
	public class CalenderSideBar : ApplicationFramework.SideBarTile
	{
        private System.Windows.Forms.Label m_LabelTime;
        private System.Windows.Forms.Label m_LabelName;
        private System.Windows.Forms.Button m_ButtonNewAppointment;
        private System.Windows.Forms.Button m_ButtonCalender;
        /// <summary>
        /// The appointment whose Changed event is currently hooked; it is null when the campaign
        /// has no editable appointment.
        /// </summary>
        private IAppointment m_TopAppointment = null;

		private System.ComponentModel.Container components = null;
		public CalenderSideBar()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void UpdateData()
        {
            // Register change notification for the first user appointment in the list; internal
            // ones (the midnight actions) are not editable and not shown.
            IAppointment top = null;
            // The first editable match in the campaign's own order wins; if none is editable, top
            // stays null and the labels are cleared below.
            foreach (IAppointment app in Campaign.Appointments)
            {
                if (app.IsEditable)
                {
                    top = app;
                    break;
                }
            }
            // The event handler is only swapped when a different appointment moves to the top, so
            // one appointment is never hooked twice.
            if (!object.ReferenceEquals(m_TopAppointment, top))
            {
                // Unhooking before replacing stops the old top appointment from still firing the
                // handler.
                if (m_TopAppointment != null)
                    m_TopAppointment.Changed -= new EventHandler(m_TopAppointment_Changed);
                
                m_TopAppointment = top;
                if (m_TopAppointment != null)
                    m_TopAppointment.Changed += new EventHandler(m_TopAppointment_Changed);
            }

            // If no appointments, show empty, event status
            if (m_TopAppointment == null)
            {
                m_LabelTime.Text = string.Empty;
                m_LabelName.Text = string.Empty;
                return;
            }

            // Shows the day of month and time, for example "14. 08:30", with no month shown.
            m_LabelTime.Text = string.Format("{0}. {1}", m_TopAppointment.AlertTime.Day, m_TopAppointment.AlertTime.TimeText);
            m_LabelName.Text = m_TopAppointment.Name;
        }

		#region "Component Designer generated code "
		private void InitializeComponent()
		{   
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalenderSideBar));
            this.m_LabelTime = new System.Windows.Forms.Label();
            this.m_LabelName = new System.Windows.Forms.Label();
            this.m_ButtonNewAppointment = new System.Windows.Forms.Button();
            this.m_ButtonCalender = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LabelTime
            // 
            this.m_LabelTime.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelTime.Location = new System.Drawing.Point(0, 0);
            this.m_LabelTime.Name = "m_LabelTime";
            this.m_LabelTime.Size = new System.Drawing.Size(132, 16);
            this.m_LabelTime.TabIndex = 0;
            // 
            // m_LabelName
            // 
            this.m_LabelName.ForeColor = System.Drawing.SystemColors.Control;
            this.m_LabelName.Location = new System.Drawing.Point(0, 16);
            this.m_LabelName.Name = "m_LabelName";
            this.m_LabelName.Size = new System.Drawing.Size(132, 16);
            this.m_LabelName.TabIndex = 1;
            // 
            // m_ButtonNewAppointment
            // 
            this.m_ButtonNewAppointment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ButtonNewAppointment.BackgroundImage")));
            this.m_ButtonNewAppointment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ButtonNewAppointment.Location = new System.Drawing.Point(132, 16);
            this.m_ButtonNewAppointment.Name = "m_ButtonNewAppointment";
            this.m_ButtonNewAppointment.Size = new System.Drawing.Size(16, 16);
            this.m_ButtonNewAppointment.TabIndex = 2;
            this.m_ButtonNewAppointment.Text = "m_ButtonAppointment";
            this.m_ButtonNewAppointment.Click += new System.EventHandler(this.m_ButtonNewAppointment_Click);
            // 
            // m_ButtonCalender
            // 
            this.m_ButtonCalender.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ButtonCalender.BackgroundImage")));
            this.m_ButtonCalender.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ButtonCalender.Location = new System.Drawing.Point(132, 0);
            this.m_ButtonCalender.Name = "m_ButtonCalender";
            this.m_ButtonCalender.Size = new System.Drawing.Size(16, 16);
            this.m_ButtonCalender.TabIndex = 3;
            this.m_ButtonCalender.Click += new System.EventHandler(this.button1_Click);
            // 
            // CalenderSideBar
            // 
            this.Controls.Add(this.m_ButtonCalender);
            this.Controls.Add(this.m_ButtonNewAppointment);
            this.Controls.Add(this.m_LabelName);
            this.Controls.Add(this.m_LabelTime);
            this.Name = "CalenderSideBar";
            this.Size = new System.Drawing.Size(150, 34);
            this.Title = "Calendar";
            this.Load += new System.EventHandler(this.CalenderSideBar_Load);
            this.ResumeLayout(false);

        }
		#endregion

        private void button1_Click(object sender, System.EventArgs e)
        {
            // The service is looked up by name and cast directly, so a registered object of
            // another type makes the cast throw.
            IWindowManager wm = (IWindowManager) ServiceProvider.GetService("WindowManager");
            // The calendar opens as a touch pane named "Calender"; this string has to match the
            // pane's registered name.
            wm.OpenTouchPane("Calender");
        }

        private void m_ButtonNewAppointment_Click(object sender, System.EventArgs e)
        {
            IAppointment app = new AppointmentBase();
            // Only a non-cancelled edit is added; the labels are not touched here but by the
            // list-changed handler.
            if (app.Edit() != System.Windows.Forms.DialogResult.Cancel)
                Campaign.AddAppointment(app);
        }

        private void CalenderSideBar_Load(object sender, System.EventArgs e)
        {
            // Subscribing only in Load means the labels stay empty until the first list change
            // after the tile is shown.
            Campaign.AppointmentListChanged += new EventHandler(Campaign_AppointmentListChanged);
        }

        private void Campaign_AppointmentListChanged(object sender, System.EventArgs e)
        {
            UpdateData();
        }

        /// <summary>
        /// Rewrites the labels from the same appointment without picking the top again, so an
        /// edited alert time does not change which appointment is shown until the next list change.
        /// </summary>
        private void m_TopAppointment_Changed(object sender, System.EventArgs e)
        {
            // If no appointments, show empty, event status
            if (m_TopAppointment == null)
            {
                m_LabelTime.Text = string.Empty;
                m_LabelName.Text = string.Empty;
                return;
            }

            m_LabelTime.Text = string.Format("{0}. {1}", m_TopAppointment.AlertTime.Day, m_TopAppointment.AlertTime.TimeText);
            m_LabelName.Text = m_TopAppointment.Name;
        }
    }
}
