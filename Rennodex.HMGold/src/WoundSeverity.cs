namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares three wound severities: Minor at 0, Serious at 1 and Grievous at 2.
	/// </summary>
	public enum WoundSeverity
	{
		Minor,
		Serious,
		Grievous
	}
}
