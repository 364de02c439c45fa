/*
 * Names one outcome of a hit roll as a table plus an index. Index -1 means a miss and -2 a shock.
 * Any other index is handed to the BodyTypeTable for its name, short name and steed or rider
 * flags. CompareTo sorts first by table name, then by index, so within one table shock comes
 * before miss and both come before body locations.
 */
using System;

namespace Rennodex.HMGold
{
	public enum BodySide
	{
		left,
		right,
		none
	}

	public struct HitLocation : IComparable
	{
		private readonly short m_LocationIndex;
		private readonly BodyTypeTable m_BodyTypeTable;

		public HitLocation(
			BodyTypeTable table,
			short index)
		{
			m_BodyTypeTable = table;
			m_LocationIndex = index;
		}

		public BodyTypeTable BodyTypeTable
		{
			get
			{
				return m_BodyTypeTable;
			}
		}

		public short Index
		{
			get
			{
				return m_LocationIndex;
			}
		}

		public string Name
		{
			get
			{
				switch (m_LocationIndex)
				{
					case -1: return "Miss";
					case -2: return "Shock";
					default: return m_BodyTypeTable.LocationName(m_LocationIndex);
				}
			}
		}
		
		public string ShortName
		{
			get
			{
				switch (this.m_LocationIndex)
				{
					case -1: return "Miss";
					case -2: return "Shock";
					default: return m_BodyTypeTable.LocationShortName(m_LocationIndex);
				}
			}
		}

		public bool IsBodyPart
		{
			get
			{
				return (!this.IsShock && !this.IsSteed && !this.IsRider && !this.IsMiss);
			}
		}

		public bool IsShock
		{
			get
			{
				return m_LocationIndex == -2;
			}
		}
		
		public bool IsSteed
		{
			get
			{
				// Miss and shock have no table entry, so the lookup is skipped for them.
				if (this.m_LocationIndex < 0)
				{
					return false;
				}
				return m_BodyTypeTable.IsLocationSteed(m_LocationIndex);
			}
		}
		
		public bool IsRider
		{
			get
			{
				if (this.m_LocationIndex < 0)
				{
					return false;
				}
				return m_BodyTypeTable.IsLocationRider(m_LocationIndex);
			}
		}

		public bool IsMiss
		{
			get
			{
				return m_LocationIndex == -1;
			}
		}

		public override string ToString()
		{
			return Name;
		}

		public int CompareTo(object obj)
		{
			// The exact type is required, and any other argument throws ArgumentException.
			if (obj.GetType() != typeof(HitLocation))
			{
				throw new ArgumentException("Argument is no HitLocation", "obj");
			}
			if (this.m_BodyTypeTable != ((HitLocation)obj).m_BodyTypeTable)
			{
				// Different tables are ordered by name, and String.Compare places a null name
				// before any other name.
				return String.Compare(
					m_BodyTypeTable == null ? null : m_BodyTypeTable.Name,
					((HitLocation)obj).m_BodyTypeTable == null ? null : ((HitLocation)obj).m_BodyTypeTable.Name);
			}
			else if (this.m_LocationIndex != ((HitLocation)obj).m_LocationIndex)
			{
				if (this.m_LocationIndex < ((HitLocation)obj).m_LocationIndex)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}
			else 
			{
				return 0;
			}
		}
	}
}
