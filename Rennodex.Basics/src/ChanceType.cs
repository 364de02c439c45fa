/*
 * Lists four chance kinds, pairing day or night with lawful or lawless.
 */
namespace Rennodex.Basics
{
	internal enum ChanceType
	{
		daylawful, nightlawful, daylawless, nightlawless
	}
}
