using System;
using System.Windows.Forms;
using Rennodex.Basics.Protocol;

namespace Rennodex.Basics.Appointments
{
	/// <summary>
	/// A generic appointment class.
	/// </summary>
	public partial class AppointmentBase : IAppointment
	{
		public event EventHandler Changed;
		public event EventHandler AlarmTimeChanged;

		private string m_Type;
		private string m_Name;
		private string m_Info;
		private RennodexTimeSpan m_Period;
		private RennodexTime m_AlertTime;
		private bool m_Reoccuring;
		private bool m_ShowMessage;
		private bool m_DoLogging;

		/// <summary>
		/// Runs the parameterless constructor first, then sets the type field directly, so no
		/// Changed event is raised during construction.
		/// </summary>
		public AppointmentBase(string type ) : this()
		{
			m_Type = type;
		}
		#region IAppointment Members

		public virtual string Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				// Every setter follows this pattern: it stores the value and raises Changed only
				// when the value actually differs, so assigning the same value again fires no
				// event.
				if( m_Type != value )
				{
					m_Type = value;
					OnChanged();
				}
			}
		}

		public virtual string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				if( m_Name != value )
				{
					m_Name = value;
					OnChanged();
				}
			}
		}

		public virtual string Info
		{
			get
			{
				return m_Info;
			}
			set
			{
				if( m_Info != value )
				{
					m_Info = value;
					OnChanged();
				}
			}
		}

		public virtual RennodexTime AlertTime
		{
			get
			{
				return m_AlertTime;
			}
			set
			{
				if( m_AlertTime != value )
				{
					// Raises AlarmTimeChanged before the general Changed event, so alarm listeners
					// react before other listeners.
					m_AlertTime = value;
					OnAlarmTimeChanged();
					OnChanged();
				}
			}
		}

		public virtual RennodexTimeSpan Period
		{
			get
			{
				return m_Period;
			}
			set
			{
				if( m_Period != value )
				{
					m_Period = value;
					OnChanged();
				}
			}
		}

		public virtual bool Reoccuring
		{
			get
			{
				return m_Reoccuring;
			}
			set
			{
				if( m_Reoccuring != value )
				{
					m_Reoccuring = value;
					OnChanged();
				}
			}
		}

		public virtual bool ShowMessage
		{
			get
			{
				return m_ShowMessage;
			}
			set
			{
				if( m_ShowMessage != value )
				{
					m_ShowMessage = value;
					OnChanged();
				}
			}
		}

		public virtual bool DoLogging
		{
			get
			{
				return m_DoLogging;
			}
			set
			{
				if( m_DoLogging != value )
				{
					m_DoLogging = value;
					OnChanged();
				}
			}
		}

		public virtual bool IsEditable
		{
			get
			{
				// Every appointment of this base type reports itself as editable.
				return true;
			}
		}

		public DialogResult Edit()
		{
			// Opens a modal dialog bound to this instance and returns its result.
			AppointmentDialog dialog = new AppointmentDialog();
			dialog.Appointment = this;
			return dialog.ShowDialog();
		}

		#endregion

		/// <summary>
		/// Raises Changed with null event arguments, so handlers must not rely on the EventArgs
		/// parameter.
		/// </summary>
		protected void OnChanged()
		{
			if( Changed != null )
				Changed( this, null );
		}

		protected void OnAlarmTimeChanged()
		{
			if( AlarmTimeChanged != null )
				AlarmTimeChanged( this, null );
		}

		/// <summary>
		/// Returns true only when a message box is shown and the user answers Yes; logging and
		/// rescheduling happen regardless of the answer.
		/// </summary>
		public virtual bool Reached()
		{
			bool res = false;
			if( m_DoLogging )
				Protocol.Protocol.AppendRecord( Campaign.Now, m_Name + "\n" + m_Info );
			if( m_ShowMessage )
			{
				DialogResult result = MessageBox.Show( "Description:\n" + m_Info + "\nDo you want to stop?", "Appointment: " + m_Name, MessageBoxButtons.YesNo );
				if( result == DialogResult.Yes )
					res = true;
			}
			if( m_Reoccuring )
			{
				// Moves the alert time forward by one period through the field, so neither
				// AlarmTimeChanged nor Changed fires, and then adds the appointment back to
				// Campaign.
				m_AlertTime += m_Period;
				Campaign.AddAppointment( this );
			}
			return res;
		}
	}
}
