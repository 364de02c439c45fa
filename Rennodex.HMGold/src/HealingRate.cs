namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares twelve healing rate codes numbered 0 to 11, with H1 to H6 at 0 to 5.
	/// </summary>
	public enum HealingRate
	{
		H1 = 0,
		H2 = 1,
		H3 = 2,
		H4 = 3,
		H5 = 4,
		H6 = 5,
		MI = 6,
		GI = 7,
		EE = 8,
		B1 = 9,
		B2 = 10,
		B3 = 11
	}
}
