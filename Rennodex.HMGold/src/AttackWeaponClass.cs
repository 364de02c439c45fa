namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares attack weapon classes whose explicit values 0 to 5 match their digits.
	/// </summary>
	public enum AttackWeaponClass
	{
		A0 = 0,
		A1 = 1,
		A2 = 2,
		A3 = 3,
		A4 = 4,
		A5 = 5
	}
}
