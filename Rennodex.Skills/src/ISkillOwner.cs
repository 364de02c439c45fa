using System;
using Rennodex.Basics;

namespace Rennodex.Skills
{
	/// <summary>
	/// Member order fixes the underlying int values; reordering changes any value stored as a
	/// number.
	/// </summary>
	public enum SkillAttribute
	{
		Str,	//Strength
		End,	//Endurance
		Dex,	//Dexterity
		Agl,	//Agility
		Int,	//Inteligence
		Aur,	//Aura
		Wil,	//Willpower
		Spd,	//Aq Speed
		Eye,	//Perception
		Hrg,	//Hearing
		Smt,	//Smell-Taste
		Tch,	//Touch
		Voi,	//Voice
		Mor,	//Morality
		Cml		//Communications
	}//End SkillAttribute

	public interface ISkillOwner
	{
		int Attribute(SkillAttribute sa);		//Ein Attribut der SkillOwner ermitteln 
		/// <summary>
		/// Takes three attributes and returns one combined base value.
		/// </summary>
		int AttributeBase(SkillAttribute sa1, SkillAttribute sa2, SkillAttribute sa3);	//Den AttributeBase Wert errechnen

		bool IsSunsignApplicable(Sunsign ss);	//Prüfen ob der Sunsign (auf evt Trigger Traits)

		/// <summary>
		/// The three malus values are percentages.
		/// </summary>
		int InjuryMalus		{ get;}		//malus in %
		int FatigueMalus		{ get;}		//malus in %
		int EncumbranceMalus	{ get;}		//malus in %
	}//End ISkillOwner
}//End namespace
