/*
 * Names twelve environments: urban, rural, highway, wilderness, underworld, waterways and safe.
 */
namespace Rennodex.Basics
{
	public enum Environ {
		UrbanLawful, UrbanLawless, RuralLawful, RuralLawless, Wilderness,
		HighwayLawful, HighwayLawless, Underworld,
		River, Sealanes, OpenSea,
		Safe
	}
}
