namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares handedness with explicit values, from Left at 0 to NotApplicable at 3.
	/// </summary>
	public enum Handedness
	{
		Left = 0,
		Right = 1,
		Ambidextrous = 2,
		NotApplicable = 3
	}
}
