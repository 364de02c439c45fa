namespace Rennodex.Skills
{
	/// <summary>
	/// Member order fixes the int values; the tree groups by these values and not by their names.
	/// </summary>
	public enum SkillType
	{
		Physical,
		Communication,
		Language,
		Script,
		Craft,
		Combat,
		Psionics,
		Magic,
		Ritual
	}//End enum SkillType
}//End SkillType
