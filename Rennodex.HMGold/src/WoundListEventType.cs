namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares the kinds of wound list change: Added, Removed, Changed and Mass.
	/// </summary>
	public enum WoundListEventType
	{
		Added,
		Removed,
		Changed,
		Mass
	}
}
