/*
 * Embeds an appointment list as a control and keeps it in step with Campaign through the
 * AppointmentListChanged event. The constructor subscribes, the handler rebuilds the whole list
 * with FillList, and Dispose unsubscribes. The New, Edit and Delete buttons, and a double-click
 * that reuses Edit, only call Campaign's add and remove methods and never touch the rows. As a
 * result, the list is rebuilt only on Load and through that event. Each row shows a relative date
 * text from ToDate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Basics.Appointments
{
	/// <summary>
	/// Summary description for CalenderCtrl.
	/// </summary>
	public class CalenderCtrl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.ListView m_ListView;
        private System.Windows.Forms.ColumnHeader m_ColumnDate;
        private System.Windows.Forms.ColumnHeader m_ColumnName;
        private System.Windows.Forms.Button m_ButtonDelete;
        private System.Windows.Forms.Button m_ButtonEdit;
        private System.Windows.Forms.Button m_ButtonNew;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CalenderCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Subscribing in the constructor means the Campaign event holds a reference to this
            // control from construction until Dispose removes it.
            Campaign.AppointmentListChanged += new EventHandler(Campaign_AppointmentListChanged);
		}

        // fill the list with the appointment objects !! ala appointmentevent
        private void FillList()
        {
            ClearList();
            foreach (IAppointment app in Campaign.Appointments)
            {
                if (app.IsEditable)
                    m_ListView.Items.Add(new AppointmentItem(app));
            }
        }

        // clear and dispose of all objects in the list
        private void ClearList()
        {
            foreach (IDisposable item in m_ListView.Items)
                item.Dispose();
            m_ListView.Items.Clear();
        }


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribing first keeps the Campaign event from calling FillList on a control
				// whose list is being torn down.
				Campaign.AppointmentListChanged -= new EventHandler(Campaign_AppointmentListChanged);
				ClearList();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_ListView = new System.Windows.Forms.ListView();
            this.m_ColumnDate = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnName = new System.Windows.Forms.ColumnHeader();
            this.m_ButtonDelete = new System.Windows.Forms.Button();
            this.m_ButtonEdit = new System.Windows.Forms.Button();
            this.m_ButtonNew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_ListView
            // 
            this.m_ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_ColumnDate,
            this.m_ColumnName});
            this.m_ListView.FullRowSelect = true;
            this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_ListView.Location = new System.Drawing.Point(0, 0);
            this.m_ListView.Name = "m_ListView";
            this.m_ListView.Size = new System.Drawing.Size(688, 244);
            this.m_ListView.TabIndex = 1;
            this.m_ListView.View = System.Windows.Forms.View.Details;
            this.m_ListView.SizeChanged += new System.EventHandler(this.m_ListView_SizeChanged);
            this.m_ListView.DoubleClick += new System.EventHandler(this.m_ListView_DoubleClick);
            // 
            // m_ColumnDate
            // 
            this.m_ColumnDate.Text = "Date";
            this.m_ColumnDate.Width = 128;
            // 
            // m_ColumnName
            // 
            this.m_ColumnName.Text = "Name";
            this.m_ColumnName.Width = 556;
            // 
            // m_ButtonDelete
            // 
            this.m_ButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonDelete.Location = new System.Drawing.Point(636, 248);
            this.m_ButtonDelete.Name = "m_ButtonDelete";
            this.m_ButtonDelete.Size = new System.Drawing.Size(48, 20);
            this.m_ButtonDelete.TabIndex = 6;
            this.m_ButtonDelete.Text = "Delete";
            this.m_ButtonDelete.Click += new System.EventHandler(this.m_ButtonDelete_Click);
            // 
            // m_ButtonEdit
            // 
            this.m_ButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonEdit.Location = new System.Drawing.Point(584, 248);
            this.m_ButtonEdit.Name = "m_ButtonEdit";
            this.m_ButtonEdit.Size = new System.Drawing.Size(48, 20);
            this.m_ButtonEdit.TabIndex = 5;
            this.m_ButtonEdit.Text = "Edit ...";
            this.m_ButtonEdit.Click += new System.EventHandler(this.m_ButtonEdit_Click);
            // 
            // m_ButtonNew
            // 
            this.m_ButtonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ButtonNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonNew.Location = new System.Drawing.Point(532, 248);
            this.m_ButtonNew.Name = "m_ButtonNew";
            this.m_ButtonNew.Size = new System.Drawing.Size(48, 20);
            this.m_ButtonNew.TabIndex = 4;
            this.m_ButtonNew.Text = "New ...";
            this.m_ButtonNew.Click += new System.EventHandler(this.m_ButtonNew_Click);
            // 
            // CalenderCtrl
            // 
            this.Controls.Add(this.m_ButtonDelete);
            this.Controls.Add(this.m_ButtonEdit);
            this.Controls.Add(this.m_ButtonNew);
            this.Controls.Add(this.m_ListView);
            this.Name = "CalenderCtrl";
            this.Size = new System.Drawing.Size(688, 272);
            this.Load += new System.EventHandler(this.CalenderCtrl_Load);
            this.ResumeLayout(false);

        }
		#endregion

        private void m_ListView_DoubleClick(object sender, System.EventArgs e)
        {
            m_ButtonEdit_Click(sender, e);
        }

        private void m_ButtonNew_Click(object sender, System.EventArgs e)
        {
            IAppointment app = new AppointmentBase();
            // Nothing is added to the list here; the row appears only when AppointmentListChanged
            // leads to FillList.
            if (app.Edit() != DialogResult.Cancel)
                Campaign.AddAppointment(app);
        }

        private void m_ButtonEdit_Click(object sender, System.EventArgs e)
        {
            AppointmentItem item = (AppointmentItem)m_ListView.FocusedItem;
            if (item != null)
            {
                if (item.Appointment.Edit() != DialogResult.Cancel)
                {
                    // If the list is rebuilt between these two calls, item.Appointment is still
                    // readable, since Dispose only unhooks the Changed handler and keeps the
                    // field.
                    Campaign.RemoveAppointment(item.Appointment);
                    Campaign.AddAppointment(item.Appointment);
                }
            }
        }

        private void m_ButtonDelete_Click(object sender, System.EventArgs e)
        {
            // The selection is copied to an array first. If RemoveAppointment leads to a rebuild,
            // m_ListView is cleared, which would empty SelectedItems during the loop.
            AppointmentItem[] items = new AppointmentItem[m_ListView.SelectedItems.Count];
            m_ListView.SelectedItems.CopyTo(items, 0);
            foreach (AppointmentItem item in items)
                Campaign.RemoveAppointment(item.Appointment);
        }

        private void CalenderCtrl_Load(object sender, System.EventArgs e)
        {
            // Set the width of the columns to the width of the client area.
            m_ListView.Columns[1].Width = m_ListView.ClientRectangle.Width - m_ListView.Columns[0].Width;
            FillList();
        }

        /// <summary>
        /// With a client width of 684 and Date at 128, Name gets 684 - 128 = 556 pixels.
        /// </summary>
        private void m_ListView_SizeChanged(object sender, System.EventArgs e)
        {
            // Set column widths to fit the width of the list
            m_ListView.Columns[1].Width = m_ListView.ClientRectangle.Width - m_ListView.Columns[0].Width;
        }

        private void Campaign_AppointmentListChanged(object sender, EventArgs e)
        {
            FillList();
        }

        /// <summary>
        /// This is an internal class that acts as wrapper around appointments,
        /// in order to display them nicely using the Framewroks ListView gadgets
        /// </summary>
        private class AppointmentItem : ListViewItem, IDisposable
        {
            private IAppointment m_Appointment = null;
            public AppointmentItem(IAppointment app) : base ( new string [] { app.AlertTime.ToString(), app.Name })
            {
                m_Appointment = app;
                UpdateItem();
                app.Changed += new EventHandler(app_Changed);
            }

            public IAppointment Appointment
            {
                get
                {
                    return m_Appointment;
                }
            }

            private void UpdateItem()
            {
                if (m_Appointment != null)
                {
                    // SubItems[0] is the item's own Text, so this replaces the raw time set in the
                    // constructor with ToDate's form.
                    SubItems[0].Text = ToDate(m_Appointment);
                    SubItems[1].Text = m_Appointment.Name;
                }
            }

            /// <summary>
            /// Example with Now on day 5 at 14:00: the bound becomes day 6 at 00:00:00, so an alert
            /// on day 5 at 18:30 shows only its time. The bound then moves to day 7, so day 6 at
            /// 09:00 shows "tomorrow" and the time. A later alert shows month name and day when
            /// diff.Years is 0, else DateText.
            /// </summary>
            private string ToDate(IAppointment app)
            {
                // diff is only used for the year test below, whose meaning rests on how
                // RennodexTimeSpan counts years.
                RennodexTimeSpan diff = app.AlertTime - Campaign.Now;
                // RennodexTime is changed in place by AddDays and the setters, so this works on
                // Campaign.Now as copied into a local.
                RennodexTime tomorrow = Campaign.Now;
                // The first bound is the next midnight: one day ahead, then hour, minute and
                // second cleared.
                tomorrow.AddDays(1);
                tomorrow.Hour = 0;
                tomorrow.Minute = 0;
                tomorrow.Second = 0;
                
                // Today
                if (app.AlertTime < tomorrow)
                {
                    // Any alert before the next midnight lands here, including ones on earlier
                    // days, and shows only its time.
                    return app.AlertTime.TimeText;
                }
                tomorrow.AddDays(1);
                
                // Tomorrow
                if (app.AlertTime < tomorrow)
                {
                    return "tomorrow " + app.AlertTime.TimeText;
                }
                if (diff.Years == 0)    // Same year, display month name and day
                {
                    return app.AlertTime.MonthName+" "+app.AlertTime.Day;
                }
                
                // different year
                return app.AlertTime.DateText;
            }

            // Update the appointment info
            private void app_Changed(object sender, System.EventArgs e)
            {
                UpdateItem();
            }

            /// <summary>
            /// ClearList calls this for every row so that appointments stop calling into discarded
            /// items.
            /// </summary>
            public void Dispose()
            {
                if (m_Appointment != null)
                    m_Appointment.Changed -= new EventHandler(app_Changed);
            }
        }
    }
}
