/*
 * Shows one appointment in a fixed, modal-style dialog for editing. Assigning Appointment
 * subscribes the form to that appointment's Changed event and loads its name, alert time, period
 * parts, info text and three flags into the controls through UpdateForm, which runs again on every
 * Changed. The OK handler writes the control values back to the appointment and sets DialogResult
 * to Yes or OK. Cancel closes through the DialogResult the designer gives its button, without
 * writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rennodex.Basics.TimeAndDate;

namespace Rennodex.Basics.Appointments
{
	public class AppointmentDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The appointment being edited. It is null until Appointment is assigned, and the form
		/// both reads from it and writes back to it.
		/// </summary>
		private IAppointment m_Appointment;
		private System.Windows.Forms.Label m_LabelName;
		private System.Windows.Forms.Label m_LabelAlertTime;
		private Rennodex.Basics.TimeAndDate.RennodexTimeControl m_RennodexTimeAlert;
		private Rennodex.Basics.TimeAndDate.RennodexDateControl m_RennodexDateAlert;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_TextInfo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox m_CheckReoccuring;
		private System.Windows.Forms.CheckBox m_CheckShowMessage;
		private System.Windows.Forms.CheckBox m_CheckDoLogging;
		private System.Windows.Forms.Button m_ButtonOK;
		private System.Windows.Forms.Button m_ButtonCancel;
		private System.Windows.Forms.TextBox m_TextName;
		private System.Windows.Forms.Label m_LabelYears;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// One spinner per period part, from years down to seconds. The years spinner keeps the
		/// WinForms default Maximum of 100, and all six spinners keep the default Minimum of 0.
		/// </summary>
		private System.Windows.Forms.NumericUpDown m_NumY;
		private System.Windows.Forms.NumericUpDown m_NumMo;
		private System.Windows.Forms.NumericUpDown m_NumD;
		private System.Windows.Forms.NumericUpDown m_NumH;
		private System.Windows.Forms.NumericUpDown m_NumMi;
		private System.Windows.Forms.NumericUpDown m_NumS;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Until Appointment is set, the controls hold the designer's placeholder text and the
		/// alert times loaded from resources.
		/// </summary>
		public AppointmentDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public IAppointment Appointment
		{
			get
			{
				return m_Appointment;
			}
			// Unhooks the previous appointment before attaching, so a dialog never listens to two
			// appointments. Null detaches without clearing the controls.
			set
			{
				if( m_Appointment != null )
					m_Appointment.Changed -= new EventHandler( m_Appointment_Changed );
				m_Appointment = value;
				if( m_Appointment != null )
				{
					m_Appointment.Changed += new EventHandler( m_Appointment_Changed );
					UpdateForm();
				}
			}
		}

		private void UpdateForm()
		{
			// Both the Appointment setter and the Changed handler call this method, so it must
			// tolerate having no appointment.
			if( m_Appointment == null )
				return;
			m_TextName.Text = m_Appointment.Name;
			// Both controls get the full AlertTime; the OK handler later takes only the date from
			// one and only the clock from the other.
			m_RennodexTimeAlert.Time = m_Appointment.AlertTime;
			m_RennodexDateAlert.Time = m_Appointment.AlertTime;
			// Period parts must lie within each spinner's Minimum and Maximum, or setting Value
			// throws.
			m_NumY.Value = m_Appointment.Period.Years;
			m_NumMo.Value = m_Appointment.Period.Months;
			m_NumD.Value = m_Appointment.Period.Days;
			m_NumH.Value = m_Appointment.Period.Hours;
			m_NumMi.Value = m_Appointment.Period.Minutes;
			m_NumS.Value = m_Appointment.Period.Seconds;
			m_TextInfo.Text = m_Appointment.Info;
			m_CheckReoccuring.Checked = m_Appointment.Reoccuring;
			m_CheckShowMessage.Checked = m_Appointment.ShowMessage;
			m_CheckDoLogging.Checked = m_Appointment.DoLogging;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposal runs only on the explicit path; components may still be null.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppointmentDialog));
			this.m_LabelName = new System.Windows.Forms.Label();
			this.m_TextName = new System.Windows.Forms.TextBox();
			this.m_LabelAlertTime = new System.Windows.Forms.Label();
			this.m_RennodexTimeAlert = new Rennodex.Basics.TimeAndDate.RennodexTimeControl();
			this.m_RennodexDateAlert = new Rennodex.Basics.TimeAndDate.RennodexDateControl();
			this.label1 = new System.Windows.Forms.Label();
			this.m_TextInfo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_CheckReoccuring = new System.Windows.Forms.CheckBox();
			this.m_CheckShowMessage = new System.Windows.Forms.CheckBox();
			this.m_CheckDoLogging = new System.Windows.Forms.CheckBox();
			this.m_ButtonOK = new System.Windows.Forms.Button();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_LabelYears = new System.Windows.Forms.Label();
			this.m_NumY = new System.Windows.Forms.NumericUpDown();
			this.m_NumMo = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.m_NumD = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.m_NumH = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.m_NumMi = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.m_NumS = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_NumY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumS)).BeginInit();
			this.SuspendLayout();
			// 
			// m_LabelName
			// 
			this.m_LabelName.Location = new System.Drawing.Point(8, 12);
			this.m_LabelName.Name = "m_LabelName";
			this.m_LabelName.Size = new System.Drawing.Size(48, 16);
			this.m_LabelName.TabIndex = 0;
			this.m_LabelName.Text = "Name:";
			// 
			// m_TextName
			// 
			this.m_TextName.Location = new System.Drawing.Point(60, 8);
			this.m_TextName.Name = "m_TextName";
			this.m_TextName.Size = new System.Drawing.Size(364, 20);
			this.m_TextName.TabIndex = 1;
			this.m_TextName.Text = "textBox1";
			// 
			// m_LabelAlertTime
			// 
			this.m_LabelAlertTime.Location = new System.Drawing.Point(8, 36);
			this.m_LabelAlertTime.Name = "m_LabelAlertTime";
			this.m_LabelAlertTime.Size = new System.Drawing.Size(48, 16);
			this.m_LabelAlertTime.TabIndex = 2;
			this.m_LabelAlertTime.Text = "Alert:";
			// 
			// m_RennodexTimeAlert
			// 
			this.m_RennodexTimeAlert.Location = new System.Drawing.Point(292, 36);
			this.m_RennodexTimeAlert.Name = "m_RennodexTimeAlert";
			this.m_RennodexTimeAlert.Size = new System.Drawing.Size(132, 20);
			this.m_RennodexTimeAlert.TabIndex = 4;
			this.m_RennodexTimeAlert.Time = ((RennodexTime)(resources.GetObject("m_RennodexTimeAlert.Time")));
			// 
			// m_RennodexDateAlert
			// 
			this.m_RennodexDateAlert.Location = new System.Drawing.Point(60, 36);
			this.m_RennodexDateAlert.Name = "m_RennodexDateAlert";
			this.m_RennodexDateAlert.Size = new System.Drawing.Size(224, 20);
			this.m_RennodexDateAlert.TabIndex = 3;
			this.m_RennodexDateAlert.Time = ((RennodexTime)(resources.GetObject("m_RennodexDateAlert.Time")));
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 124);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Alert:";
			// 
			// m_TextInfo
			// 
			this.m_TextInfo.Location = new System.Drawing.Point(56, 124);
			this.m_TextInfo.Multiline = true;
			this.m_TextInfo.Name = "m_TextInfo";
			this.m_TextInfo.Size = new System.Drawing.Size(368, 164);
			this.m_TextInfo.TabIndex = 22;
			this.m_TextInfo.Text = "textBox2";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Span:";
			// 
			// m_CheckReoccuring
			// 
			this.m_CheckReoccuring.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckReoccuring.Location = new System.Drawing.Point(60, 64);
			this.m_CheckReoccuring.Name = "m_CheckReoccuring";
			this.m_CheckReoccuring.Size = new System.Drawing.Size(84, 20);
			this.m_CheckReoccuring.TabIndex = 5;
			this.m_CheckReoccuring.Text = "Reoccuring";
			// 
			// m_CheckShowMessage
			// 
			this.m_CheckShowMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckShowMessage.Location = new System.Drawing.Point(160, 64);
			this.m_CheckShowMessage.Name = "m_CheckShowMessage";
			this.m_CheckShowMessage.Size = new System.Drawing.Size(124, 20);
			this.m_CheckShowMessage.TabIndex = 6;
			this.m_CheckShowMessage.Text = "Show Message Box";
			// 
			// m_CheckDoLogging
			// 
			this.m_CheckDoLogging.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckDoLogging.Location = new System.Drawing.Point(292, 64);
			this.m_CheckDoLogging.Name = "m_CheckDoLogging";
			this.m_CheckDoLogging.Size = new System.Drawing.Size(128, 20);
			this.m_CheckDoLogging.TabIndex = 7;
			this.m_CheckDoLogging.Text = "Write Protocol Entry";
			// 
			// m_ButtonOK
			// 
			this.m_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonOK.Location = new System.Drawing.Point(264, 296);
			this.m_ButtonOK.Name = "m_ButtonOK";
			this.m_ButtonOK.TabIndex = 23;
			this.m_ButtonOK.Text = "OK";
			this.m_ButtonOK.Click += new System.EventHandler(this.m_ButtonOK_Click);
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonCancel.Location = new System.Drawing.Point(348, 296);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 24;
			this.m_ButtonCancel.Text = "Cancel";
			// 
			// m_LabelYears
			// 
			this.m_LabelYears.Location = new System.Drawing.Point(60, 92);
			this.m_LabelYears.Name = "m_LabelYears";
			this.m_LabelYears.Size = new System.Drawing.Size(12, 16);
			this.m_LabelYears.TabIndex = 9;
			this.m_LabelYears.Text = "Y";
			this.m_LabelYears.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_NumY
			// 
			this.m_NumY.Location = new System.Drawing.Point(72, 88);
			this.m_NumY.Name = "m_NumY";
			this.m_NumY.Size = new System.Drawing.Size(40, 20);
			this.m_NumY.TabIndex = 10;
			// 
			// m_NumMo
			// 
			this.m_NumMo.Location = new System.Drawing.Point(128, 88);
			this.m_NumMo.Maximum = new System.Decimal(new int[] {
																	11,
																	0,
																	0,
																	0});
			this.m_NumMo.Name = "m_NumMo";
			this.m_NumMo.Size = new System.Drawing.Size(40, 20);
			this.m_NumMo.TabIndex = 12;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(116, 92);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "M";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_NumD
			// 
			this.m_NumD.Location = new System.Drawing.Point(184, 88);
			this.m_NumD.Maximum = new System.Decimal(new int[] {
																   29,
																   0,
																   0,
																   0});
			this.m_NumD.Name = "m_NumD";
			this.m_NumD.Size = new System.Drawing.Size(40, 20);
			this.m_NumD.TabIndex = 14;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(172, 92);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(12, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "D";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_NumH
			// 
			this.m_NumH.Location = new System.Drawing.Point(272, 88);
			this.m_NumH.Maximum = new System.Decimal(new int[] {
																   23,
																   0,
																   0,
																   0});
			this.m_NumH.Name = "m_NumH";
			this.m_NumH.Size = new System.Drawing.Size(40, 20);
			this.m_NumH.TabIndex = 16;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(260, 92);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(12, 16);
			this.label5.TabIndex = 15;
			this.label5.Text = "H";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_NumMi
			// 
			this.m_NumMi.Location = new System.Drawing.Point(328, 88);
			this.m_NumMi.Maximum = new System.Decimal(new int[] {
																	59,
																	0,
																	0,
																	0});
			this.m_NumMi.Name = "m_NumMi";
			this.m_NumMi.Size = new System.Drawing.Size(40, 20);
			this.m_NumMi.TabIndex = 18;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(316, 92);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(12, 16);
			this.label6.TabIndex = 17;
			this.label6.Text = "M";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_NumS
			// 
			this.m_NumS.Location = new System.Drawing.Point(384, 88);
			this.m_NumS.Maximum = new System.Decimal(new int[] {
																   59,
																   0,
																   0,
																   0});
			this.m_NumS.Name = "m_NumS";
			this.m_NumS.Size = new System.Drawing.Size(40, 20);
			this.m_NumS.TabIndex = 20;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(372, 92);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(12, 16);
			this.label7.TabIndex = 19;
			this.label7.Text = "S";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// AppointmentDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 327);
			this.ControlBox = false;
			this.Controls.Add(this.m_NumS);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.m_NumMi);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.m_NumH);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.m_NumD);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_NumMo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_NumY);
			this.Controls.Add(this.m_LabelYears);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_ButtonOK);
			this.Controls.Add(this.m_CheckDoLogging);
			this.Controls.Add(this.m_CheckShowMessage);
			this.Controls.Add(this.m_CheckReoccuring);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_TextInfo);
			this.Controls.Add(this.m_TextName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_RennodexDateAlert);
			this.Controls.Add(this.m_RennodexTimeAlert);
			this.Controls.Add(this.m_LabelAlertTime);
			this.Controls.Add(this.m_LabelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AppointmentDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Appointment";
			((System.ComponentModel.ISupportInitialize)(this.m_NumY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumS)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Keeps the controls in step with the appointment whenever any of its properties change.
		/// </summary>
		private void m_Appointment_Changed(object sender, EventArgs e)
		{
			UpdateForm();
		}

		/// <summary>
		/// Precondition: Appointment must be assigned before OK is clicked.
		/// </summary>
		private void m_ButtonOK_Click(object sender, System.EventArgs e)
		{
			// Each assignment raises Changed, which would re-run UpdateForm and reload every control
			// from the appointment, so the form stops listening before the fields are written.
			m_Appointment.Changed -= new EventHandler( m_Appointment_Changed );
			m_Appointment.Name = m_TextName.Text;
			// The date part comes from the date control and the clock part from the time control;
			// both show the same AlertTime.
			RennodexTime t = new RennodexTime( m_RennodexDateAlert.Time.Year, m_RennodexDateAlert.Time.Month, m_RennodexDateAlert.Time.Day, m_RennodexTimeAlert.Time.Hour, m_RennodexTimeAlert.Time.Minute, m_RennodexTimeAlert.Time.Second );			
			// The spinner limits cap months at 11, days at 29, hours at 23 and minutes and seconds
			// at 59, so each decimal fits in a short.
			m_Appointment.Period = new RennodexTimeSpan( (short)m_NumY.Value, (short)m_NumMo.Value, (short)m_NumD.Value, (short)m_NumH.Value, (short)m_NumMi.Value, (short)m_NumS.Value );
			m_Appointment.Info = m_TextInfo.Text;
			m_Appointment.Reoccuring = m_CheckReoccuring.Checked;
			m_Appointment.ShowMessage = m_CheckShowMessage.Checked;
			m_Appointment.DoLogging = m_CheckDoLogging.Checked;
			// Yes instead of OK tells the caller that the alert time moved and the appointment may
			// need rescheduling; OK means only other fields changed.
			if( m_Appointment.AlertTime != t )
			{
				m_Appointment.AlertTime = t;
				DialogResult = DialogResult.Yes;
			}
			else
				DialogResult = DialogResult.OK;
			// DialogResult has already been chosen above, so Close ends the dialog with Yes or OK.
			Close();
		}
	}
}
