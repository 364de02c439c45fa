using System;

namespace Rennodex.HMGold
{
	public partial class Weapon
	{
		/// <summary>
		/// A new weapon (ItemFactory finds this constructor by reflection): quality 12, one pound,
		/// worth one penny, attack class A0, defence class 1, blunt, with values the weapon dialog
		/// can show.
		/// </summary>
		public Weapon()
		{
			m_Quality = 12;
			m_SkillName = "";
			m_SkillSpecialityName = "";
			m_MakeSkill = "";
			m_Weight = 1;
			m_Value = 1;
		}

		/// <summary>
		/// Copy constructor, used by Clone.
		/// </summary>
		public Weapon(Weapon w)
		{
			CopyDeepFrom(w);
		}
	}
}
