namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares two target types, Condition at 0 and Endurance at 1.
	/// </summary>
	public enum HRTargetType
	{
		Condition,
		Endurance
	}
}
