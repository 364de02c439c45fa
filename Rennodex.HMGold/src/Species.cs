namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares thirteen species values, from Human at 0 to Other at 12.
	/// </summary>
	public enum Species
	{
		Human,
		Sindarin,
		Sidhe,
		Khuzdul,
		GarguArak,
		GarguKyani,
		GarguHyeka,
		GarguViasal,
		GarguKhanu,
		Ivashu,
		Animal,
		Ethereal,
		Other
	}
}
