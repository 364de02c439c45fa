namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares fifteen attribute identifiers in the same order as the IAttributes properties.
	/// </summary>
	public enum SkillAttribute
	{
		Str,
		End,
		Dex,
		Agl,
		Int,
		Aur,
		Wil,
		Spd,
		Eye,
		Hrg,
		Smt,
		Tch,
		Voi,
		Mor,
		Cml
	}
}
