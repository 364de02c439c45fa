namespace Rennodex.Basics
{
	/// <summary>
	/// Twelve signs in order; the comment beside each gives its symbol.
	/// </summary>
	public enum Sunsign 
	{ 
		Ulandus /*Skull*/,
		Aralius /*Solar Disk*/, Feniri /*Dragon*/, Ahnu /*Dragon*/, 
		Angberelius /*Chariot*/, Nadai /*Empress*/, Hirin/*Mirror*/, 
		Tarael /*Scales*/, Tai/*Border Lily*/, Skorus /*Claw*/, 
		Masara /*Ankh*/, Lado /*Gates*/,
		None } 
}
