/*
 * Names the twelve months, with Nuzyael first and Morgat last.
 */
namespace Rennodex.Basics
{
	public enum MonthNames
	{
		Nuzyael, Peonu, Kelen, Nolus, Larane, Agrazhar,
		Azura, Halane, Savor, Ilvin, Navek, Morgat 
	}
}
