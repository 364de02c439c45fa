namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares three automation levels, full, half and none, with values 0 to 2.
	/// </summary>
	public enum HRAutomatic
	{
		FullAutomatic,
		HalfAutomatic,
		NonAutomatic
	}
}
