namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares hit sides left, right, both and na, with values 0 to 3.
	/// </summary>
	public enum HitSide
	{
		left,
		right,
		both,
		na
	}
}
