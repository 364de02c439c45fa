/*
 * Declares skill access: the skill list, GetML lookups by skill name with an optional speciality,
 * automatic skill addition, and attribute queries by SkillAttribute.
 */
using System;
using Rennodex.Basics;
using Rennodex.Skills;

namespace Rennodex.HMGold
{
	public interface ISkills
	{
		SkillList SkillList	{ get; }

		int GetML(string skillname, string specialityname);
		int GetML(string skillname);

		void AddAutomaticSkills();

		int AttributeBase(SkillAttribute sa1, SkillAttribute sa2, SkillAttribute sa3);
		bool IsSunsignApplicable(Sunsign ss);
		int Attribute(SkillAttribute sa);
	}
}
