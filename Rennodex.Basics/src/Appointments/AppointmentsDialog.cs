/*
 * Shows every editable appointment in Campaign.Appointments in a list with its alert time and
 * name, and lets the user create, edit and delete them. Each row is an AppointmentItem that holds
 * its appointment and listens to that appointment's Changed event to refresh its own text. Rows
 * must therefore be disposed before they are dropped, which ClearList does for FillList and
 * Dispose. The buttons change Campaign directly: New and Delete also update the list here, while
 * Edit leaves the row in place.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Rennodex.Basics;

namespace Rennodex.Basics.Appointments
{
	/// <summary>
	/// Summary description for AppointmentsDialog.
	/// </summary>
	public class AppointmentsDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ColumnHeader m_ColumnDate;
        private System.Windows.Forms.ColumnHeader m_ColumnName;
        private System.Windows.Forms.ListView m_ListView;
        private System.Windows.Forms.Button m_ButtonNew;
        private System.Windows.Forms.Button m_ButtonEdit;
        private System.Windows.Forms.Button m_ButtonDelete;
        private System.Windows.Forms.Button m_ButtonClose;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AppointmentsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the rows unhooks their Changed handlers, so appointments kept in Campaign
			// stop referring to this dialog's items.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				ClearList();
			}
			base.Dispose( disposing );
		}


        // fill the list with the appointment objects !! ala appointmentevent
        private void FillList()
        {
            // Old rows are disposed first, so a refill leaves one row and one Changed handler per
            // appointment.
            ClearList();
            foreach(IAppointment app in Campaign.Appointments)
            {
                // Appointments whose IsEditable is false get no row; the internal midnight
                // appointment is one of them.
                if (app.IsEditable)
                    m_ListView.Items.Add(new AppointmentItem(app));
            }
        }

        // clear and dispose of all objects in the list
        private void ClearList()
        {
            // Trigger the dispose in all the items
            foreach (IDisposable item in m_ListView.Items)
                item.Dispose();
            // Free the objects
            m_ListView.Items.Clear();
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_ListView = new System.Windows.Forms.ListView();
            this.m_ColumnDate = new System.Windows.Forms.ColumnHeader();
            this.m_ColumnName = new System.Windows.Forms.ColumnHeader();
            this.m_ButtonNew = new System.Windows.Forms.Button();
            this.m_ButtonEdit = new System.Windows.Forms.Button();
            this.m_ButtonDelete = new System.Windows.Forms.Button();
            this.m_ButtonClose = new System.Windows.Forms.Button();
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
            this.m_ListView.Location = new System.Drawing.Point(8, 12);
            this.m_ListView.Name = "m_ListView";
            this.m_ListView.Size = new System.Drawing.Size(440, 208);
            this.m_ListView.TabIndex = 0;
            this.m_ListView.View = System.Windows.Forms.View.Details;
            this.m_ListView.SizeChanged += new System.EventHandler(this.m_ListView_SizeChanged);
            // 
            // m_ColumnDate
            // 
            this.m_ColumnDate.Text = "Date";
            this.m_ColumnDate.Width = 100;
            // 
            // m_ColumnName
            // 
            this.m_ColumnName.Text = "Name";
            this.m_ColumnName.Width = 300;
            // 
            // m_ButtonNew
            // 
            this.m_ButtonNew.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_ButtonNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonNew.Location = new System.Drawing.Point(204, 232);
            this.m_ButtonNew.Name = "m_ButtonNew";
            this.m_ButtonNew.TabIndex = 1;
            this.m_ButtonNew.Text = "New ...";
            this.m_ButtonNew.Click += new System.EventHandler(this.m_ButtonNew_Click);
            // 
            // m_ButtonEdit
            // 
            this.m_ButtonEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_ButtonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonEdit.Location = new System.Drawing.Point(288, 232);
            this.m_ButtonEdit.Name = "m_ButtonEdit";
            this.m_ButtonEdit.TabIndex = 2;
            this.m_ButtonEdit.Text = "Edit ...";
            this.m_ButtonEdit.Click += new System.EventHandler(this.m_ButtonEdit_Click);
            // 
            // m_ButtonDelete
            // 
            this.m_ButtonDelete.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonDelete.Location = new System.Drawing.Point(372, 232);
            this.m_ButtonDelete.Name = "m_ButtonDelete";
            this.m_ButtonDelete.TabIndex = 3;
            this.m_ButtonDelete.Text = "Delete";
            this.m_ButtonDelete.Click += new System.EventHandler(this.m_ButtonDelete_Click);
            // 
            // m_ButtonClose
            // 
            this.m_ButtonClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_ButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonClose.Location = new System.Drawing.Point(460, 12);
            this.m_ButtonClose.Name = "m_ButtonClose";
            this.m_ButtonClose.TabIndex = 4;
            this.m_ButtonClose.Text = "Close";
            this.m_ButtonClose.Click += new System.EventHandler(this.m_ButtonClose_Click);
            // 
            // AppointmentsDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(544, 263);
            this.Controls.Add(this.m_ButtonClose);
            this.Controls.Add(this.m_ButtonDelete);
            this.Controls.Add(this.m_ButtonEdit);
            this.Controls.Add(this.m_ButtonNew);
            this.Controls.Add(this.m_ListView);
            this.Name = "AppointmentsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calender";
            this.Load += new System.EventHandler(this.AppointmentsDialog_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void m_ButtonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void m_ButtonNew_Click(object sender, System.EventArgs e)
        {
            IAppointment app = new AppointmentBase();
            // The new appointment reaches Campaign only if its editor returns anything other than
            // Cancel, and the list is then rebuilt so it gets a row.
            if (app.Edit() != DialogResult.Cancel)
            {
                Campaign.AddAppointment(app);
                // Repopulate the list
                ClearList();
                FillList();
            }
        }

        private void m_ButtonEdit_Click(object sender, System.EventArgs e)
        {
            // Every row is an AppointmentItem because FillList adds only those. FocusedItem is
            // null when no row has focus, and then nothing happens.
            AppointmentItem item = (AppointmentItem)m_ListView.FocusedItem;
            IAppointment app = null;

            if (item != null)
                app = item.Appointment;
            else
                return;

            if (app.Edit() != DialogResult.Cancel)
            {
                // After an accepted edit the appointment is taken out of Campaign and added again.
                // The row is not rebuilt; its text follows the appointment's Changed event.
                Campaign.RemoveAppointment(app);
                Campaign.AddAppointment(app);
            }
        }

        private void m_ButtonDelete_Click(object sender, System.EventArgs e)
        {
            // The selection is copied first because removing a row from m_ListView also drops it
            // from SelectedItems, which would alter that collection inside the foreach.
            AppointmentItem[] items = new AppointmentItem[m_ListView.SelectedItems.Count];
            m_ListView.SelectedItems.CopyTo(items, 0);
            foreach (AppointmentItem item in items)
            {
                Campaign.RemoveAppointment(item.Appointment);
                m_ListView.Items.Remove(item);
            }
        }

        private void AppointmentsDialog_Load(object sender, System.EventArgs e)
        {
            // Set column widths to fit the width of the list
            m_ListView.Columns[1].Width = m_ListView.ClientRectangle.Width - m_ListView.Columns[0].Width;
            FillList();
        }

        /// <summary>
        /// With a client width of 436 and Date at 100, Name becomes 336 and fills the rest of the
        /// width.
        /// </summary>
        private void m_ListView_SizeChanged(object sender, System.EventArgs e)
        {
            // Set column widths to fit the width of the list
            m_ListView.Columns[1].Width = m_ListView.ClientRectangle.Width - m_ListView.Columns[0].Width;
        }

        /// <summary>
        /// This is an internal class that acts as wrapper around appointments,
        /// in order to display them nicely using the Framewroks ListView gadgets
        /// </summary>
        private class AppointmentItem : ListViewItem, IDisposable
        {
            private IAppointment m_Appointment = null;
            /// <summary>
            /// The base constructor receives the time text and the name, which become SubItems[0]
            /// (the item's own Text) and SubItems[1]. The Changed handler is attached last and
            /// stays until Dispose.
            /// </summary>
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

            // Update the text in the item according to the assigned appointment.
            private void UpdateItem()
            {
                if (m_Appointment != null)
                {
                    Text = m_Appointment.AlertTime.ToString();
                    SubItems[0].Text = m_Appointment.AlertTime.ToString();
                    SubItems[1].Text = m_Appointment.Name;
                }
            }

            // Update the appointment info
            private void app_Changed(object sender, System.EventArgs e)
            {
                UpdateItem();
            }

            /// <summary>
            /// A new delegate for the same method and instance compares equal to the one added, so
            /// this removal detaches it.
            /// </summary>
            public void Dispose()
            {
                if (m_Appointment != null)
                    m_Appointment.Changed -= new EventHandler(app_Changed);
            }
        }
	}
}
