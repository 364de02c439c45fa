namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares hit tables numbered from 0, with Special after the four body shapes.
	/// </summary>
	public enum CharacterHitTable
	{
		Humanoid = 0,
		Quadruped,
		Avian,
		Serpentine,
		Special
	}
}
