namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares nine weapon aspects, from Blunt at 0 to Stab at 8.
	/// </summary>
	public enum WeaponAspect
	{
		Blunt,
		Edged,
		Point,
		Fire,
		Frost,
		Squeeze,
		Bite,
		Claw,
		Stab
	}
}
