/*
 * Groups a range band's modifier, HV flag and three impact values.
 */
namespace Rennodex.HMGold
{
	public struct WeaponRangeBand
	{
		public short Modifier;
		public short[] Impact;
		public bool IsHV;
		public WeaponRangeBand(short m, bool hv, short i0, short i1, short i2)
		{
			Modifier = m;
			IsHV = hv;
			// Copies of this struct share one Impact array.
			Impact = new short[] { i0, i1, i2 };
		}
	}
}
