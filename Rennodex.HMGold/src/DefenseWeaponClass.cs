namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares defense weapon classes: D1 to D4 take 0 to 3, and B, R, H and T take 4 to 7.
	/// </summary>
	public enum DefenseWeaponClass
	{
		D1 = 0,
		D2 = 1,
		D3 = 2,
		D4 = 3,
		B = 4,
		R = 5,
		H = 6,
		T = 7
	}
}
