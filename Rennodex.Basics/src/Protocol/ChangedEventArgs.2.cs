using System;

namespace Rennodex.Basics.Protocol
{

	/// <summary>
	/// Reports why a change happened; EventReason is the same reason as Reason.
	/// </summary>
	internal partial class ChangedEventArgs:System.EventArgs
	{
		private EventReason   m_EventReason = EventReason.Changed;

		///<summary>
		///EventReason why the event occured
		///</summary>
		public EventReason EventReason
		{
			get
			{
				return m_EventReason;
			}      
		}

		public ChangedEventArgs(EventReason eventReason)
		{
			m_EventReason = eventReason;
		}
	}
}
