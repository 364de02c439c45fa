/*
 * Declares a character's attributes as fifteen read-only properties in three groups, in the same
 * order as SkillAttribute. It also declares methods that add the standard set or single
 * attributes, plus AttributeBase, which combines three attribute identifiers into an int.
 */
using System;
using Rennodex.Skills;

namespace Rennodex.HMGold
{
	public interface IAttributes
	{
		Attribute Strength		{ get; }
		Attribute Endurance		{ get; }
		Attribute Dexterity		{ get; }
		Attribute Agility		{ get; }
		Attribute Intelligence	{ get; }
		Attribute Aura			{ get; }
		Attribute Will			{ get; }
		Attribute Speed			{ get; }

		Attribute Eyesight		{ get; }
		Attribute Hearing		{ get; }
		Attribute SmellTaste	{ get; }
		Attribute Touch			{ get; }
		Attribute Voice			{ get; }

		Attribute Morality		{ get; }
		Attribute Comeliness	{ get; }

		void AddStandardAttributes();
		void AddAttribute(Attribute a);
		void AddAttribute(SkillAttribute id, byte val);
		int AttributeBase(SkillAttribute id1, SkillAttribute id2, SkillAttribute id3);
	}
}
