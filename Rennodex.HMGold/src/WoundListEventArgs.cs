using System;

namespace Rennodex.HMGold
{
	/// <summary>
	/// Contains information for a WoundListChanged event.
	/// </summary>
	public class WoundListEventArgs:EventArgs
	{
		/// <summary>
		/// Indicates what change to WoundList is being reported.
		/// </summary>
		public WoundListEventType EventType;
		/// <summary>
		/// Returns a reference to the wound that caused the event.
		/// </summary>
		public Wound Wound;

		/// <summary>
		/// Creates a WoundListEventArgs object.
		/// </summary>
		/// <param name="t">The kind of change being reported.</param>
		/// <param name="w">The wound that caused the event.</param>
		public WoundListEventArgs(WoundListEventType t, Wound w)
		{
			// Both fields are public and can be changed after construction.
			this.EventType = t;
			// This is the wound that was added, removed or changed, as given by EventType.
			this.Wound = w;
		}
	}
}
