using System;

namespace Rennodex.Basics.Appointments
{
	public partial class AppointmentBase
	{
		/// <summary>
		/// A new appointment alerts at the campaign's current time until the user sets another.
		/// </summary>
		public AppointmentBase()
		{
			m_Name = "";
			m_Info = "";
			m_AlertTime = Campaign.Time;
		}
	}
}
