namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares six body types: four body shapes, then Variable and NotApplicable.
	/// </summary>
	public enum BasicBodyType
	{
		Humanoid,
		Quadruped,
		Avian,
		Serpentine,
		Variable,
		NotApplicable
	}
}
