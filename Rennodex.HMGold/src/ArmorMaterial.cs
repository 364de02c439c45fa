/*
 * Declares nine armor materials, from Cloth at 0 through Plate, then Custom.
 */
namespace Rennodex.HMGold
{
	public enum ArmorMaterial
	{
		Cloth,
		Leather,
		Quilt,
		Kurbul,
		Ring,
		Scale,
		Mail,
		Plate,
		Custom
	}
}
