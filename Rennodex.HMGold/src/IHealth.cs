namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares a character's health state: maluses and penalties as read-only ints, fatigue and
	/// bloodloss values, a wound list, medical traits text and three status flags.
	/// </summary>
	public interface IHealth
	{
		int InjuryMalus			{ get; }
		int IPs					{ get; }
		int FatigueMalus		{ get; }
		float Fatigue			{ get; set;}
		float FatigueRecovery	{ get; }
		int EncumbranceMalus	{ get; }
		int PhysicalPenalty		{ get; }
		int Bloodloss			{ get; set; }
		int BleedingRate		{ get; }
		bool IsFRCalculated	{ get; set;}
		int FatigueRate		{ get; set; }
		WoundList WoundList { get; }
		string MedicalTraits	{ get; set; }

		bool Dead { get; set; }
		bool Prone { get; set; }
		bool Unconscious { get; set; }
	}
}
