namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares three armor variants, inferior, average and superior, with values 0 to 2.
	/// </summary>
	public enum ArmorVariant
	{
		inferior,
		average,
		superior
	}
}
