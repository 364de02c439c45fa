namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares three weapon variants, Light, Average and Heavy, with values 0 to 2.
	/// </summary>
	public enum WeaponVariant
	{
		Light,
		Average,
		Heavy
	}
}
