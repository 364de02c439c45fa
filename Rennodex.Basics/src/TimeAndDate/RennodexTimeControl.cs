using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Rennodex.Basics.TimeAndDate
{
	/// <summary>
	/// A UserControll for the Rennodex Time.
	/// There are three NumericUpDown Controls for hours, minutes and sec.
	/// The Rennodex Time is less precise than the Time in the .net Framework, e.g.
	/// there are no milliseconds and no time zones
	/// </summary>
	public class RennodexTimeControl : System.Windows.Forms.UserControl
	{
		#region Properties

		/// <summary>
		/// A EventHandler for Changed Events
		/// </summary>
		public EventHandler Changed;
							
		/// <summary>
		/// switch on/ off Control.Events of the whole control (e.g. Updating)
		/// </summary>
		protected	bool	m_SuspendReacting;
		
		/// <summary>
		/// Set and get the  Time this Ctrl contains.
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
		/// <summary>
		/// The time is held by value, so a changed copy must be written back through Time or these
		/// handlers for listeners to see it.
		/// </summary>
		protected RennodexTime	m_Time;
		private System.Windows.Forms.NumericUpDown m_NumericSecond;
		private System.Windows.Forms.NumericUpDown m_NumericMinute;
		private System.Windows.Forms.NumericUpDown m_NumericHour;
		private System.ComponentModel.Container components;

		public RennodexTimeControl()
		{
			InitializeComponent();
		}
		
		protected void UpdateCtrl()
		{
			// The flag stops the ValueChanged handlers from raising Changed while the three
			// spinners are being refilled, so a change of Time is reported once.
			m_SuspendReacting = true;
			m_NumericHour.Value = (decimal)m_Time.Hour;
			m_NumericMinute.Value = (decimal)m_Time.Minute;
			m_NumericSecond.Value = (decimal)m_Time.Second;
			m_SuspendReacting = false; 		
		}

		/// <summary>
		/// organizes the throwning of a RennodexTimeControl.Changed - Event.
		/// Call this function in all descendants of RennodexTimeControl to suggest,
		/// that the GameTime changed.
		/// </summary>
		protected virtual void OnChanged()
		{
			//invokes all my Observers
			if(Changed!=null && !m_SuspendReacting)
				Changed(this, new EventArgs());				
		}		
		#endregion


		#region Construction/ Destruction 

		/// <summary>
		/// Disposes the designer container first, then releases the base control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
			this.m_NumericSecond = new System.Windows.Forms.NumericUpDown();
			this.m_NumericMinute = new System.Windows.Forms.NumericUpDown();
			this.m_NumericHour = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericSecond)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericHour)).BeginInit();
			this.SuspendLayout();
			// 
			// m_NumericSecond
			// 
			this.m_NumericSecond.Increment = new System.Decimal(new int[] {
																			  10,
																			  0,
																			  0,
																			  0});
			this.m_NumericSecond.Location = new System.Drawing.Point(88, 0);
			this.m_NumericSecond.Maximum = new System.Decimal(new int[] {
																			60,
																			0,
																			0,
																			0});
			this.m_NumericSecond.Minimum = new System.Decimal(new int[] {
																			10,
																			0,
																			0,
																			-2147483648});
			this.m_NumericSecond.Name = "m_NumericSecond";
			this.m_NumericSecond.ReadOnly = true;
			this.m_NumericSecond.Size = new System.Drawing.Size(44, 20);
			this.m_NumericSecond.TabIndex = 9;
			this.m_NumericSecond.ValueChanged += new System.EventHandler(this.m_NumericSecond_ValueChanged);
			// 
			// m_NumericMinute
			// 
			this.m_NumericMinute.Location = new System.Drawing.Point(44, 0);
			this.m_NumericMinute.Maximum = new System.Decimal(new int[] {
																			60,
																			0,
																			0,
																			0});
			this.m_NumericMinute.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			-2147483648});
			this.m_NumericMinute.Name = "m_NumericMinute";
			this.m_NumericMinute.ReadOnly = true;
			this.m_NumericMinute.Size = new System.Drawing.Size(44, 20);
			this.m_NumericMinute.TabIndex = 8;
			this.m_NumericMinute.ValueChanged += new System.EventHandler(this.m_NumericMinute_ValueChanged);
			// 
			// m_NumericHour
			// 
			this.m_NumericHour.Location = new System.Drawing.Point(0, 0);
			this.m_NumericHour.Maximum = new System.Decimal(new int[] {
																		  24,
																		  0,
																		  0,
																		  0});
			this.m_NumericHour.Minimum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  -2147483648});
			this.m_NumericHour.Name = "m_NumericHour";
			this.m_NumericHour.ReadOnly = true;
			this.m_NumericHour.Size = new System.Drawing.Size(44, 20);
			this.m_NumericHour.TabIndex = 7;
			this.m_NumericHour.Value = new System.Decimal(new int[] {
																		8,
																		0,
																		0,
																		0});
			this.m_NumericHour.ValueChanged += new System.EventHandler(this.m_NumericHour_ValueChanged);
			// 
			// RennodexTimeControl
			// 
			this.Controls.Add(this.m_NumericSecond);
			this.Controls.Add(this.m_NumericMinute);
			this.Controls.Add(this.m_NumericHour);
			this.Name = "RennodexTimeControl";
			this.Size = new System.Drawing.Size(132, 20);
			((System.ComponentModel.ISupportInitialize)(this.m_NumericSecond)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericHour)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Control Handling

		/// <summary>
		/// handle the numericUpDown
		/// </summary>
		private void m_NumericHour_ValueChanged(object sender, System.EventArgs e)
		{
			short nh = (short)m_NumericHour.Value;
			// The spinner range runs from -1 to 24 so that stepping past midnight is caught here.
			// The day is then rolled and the field wrapped back inside 0 to 23 before it is
			// assigned, since the Hour setter throws outside that range.
			if(nh == -1)
			{
				m_Time.SubDays(1);
				nh = 23;
			}
			else if(nh == 24)
			{
				m_Time.AddDays(1);
				nh = 0;
			}
			m_Time.Hour = nh;

			// UpdateCtrl writes the wrapped value back into the spinner. That raises this handler
			// again, but with the flag set, so it does not recurse or notify twice.
			if(!m_SuspendReacting)
			{
				UpdateCtrl();	//plausibility-check
				OnChanged();	//tell everyone about what has changed
			}
		}
		
		///<summary>
		/// handle the numericUpDown
		/// </summary>
		private void m_NumericMinute_ValueChanged(object sender, System.EventArgs e)
		{
			// The range -1 to 60 lets one step past either end carry into the hour before the
			// value is wrapped.
			short nhm = (short)m_NumericMinute.Value;
			if(nhm == -1)
			{
				m_Time.SubHours(1);
				nhm = 59;
			}
			else if(nhm == 60)
			{
				m_Time.AddHours(1);
				nhm = 0;
			}
			m_Time.Minute = nhm;
	
			if(!m_SuspendReacting)
			{
				UpdateCtrl();	//plausibility-check
				OnChanged();	//tell everyone about what has changed
			}
		}
		
		///<summary>
		/// handle the numericUpDown
		/// </summary>
		private void m_NumericSecond_ValueChanged(object sender, System.EventArgs e)
		{
			short ns = (short)m_NumericSecond.Value;
			// Seconds move in steps of ten, so a step below zero lands between -10 and -1 and is
			// wrapped by adding 60, giving 50 for -10, not 59. A value such as 55 stepped up
			// reaches 65, which the Maximum of 60 caps at 60.
			if(ns < 0)
			{
				m_Time.SubMinutes(1);
				ns = (short)(ns + 60);
			}
			else if(ns == 60)
			{
				m_Time.AddMinutes(1);
				ns = 0;
			}
			m_Time.Second = ns;

			if(!m_SuspendReacting)
			{
				UpdateCtrl();	//plausibility-check
				OnChanged();	//tell everyone about what has changed
			}
		}
		#endregion
	}//end class RennodexTimeControl
}//end namespace Rennodex.Basics.TimeAndDate
