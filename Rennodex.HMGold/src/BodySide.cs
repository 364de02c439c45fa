namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares body sides, with none as the default value 0, before left and right.
	/// </summary>
	public enum BodySide
	{
		none,
		left,
		right
	}
}
