/*
 * Loads body-type tables from the XML files in one directory into a shared static array, and turns
 * attack rolls against a table into HitLocation values. InitTables must run before FindTable or
 * Tables, because s_AvailableTables stays null until then. Melee hits walk each location's chance
 * for the chosen aiming zone as cumulative ranges. Missile hits first find the group whose cells
 * contain a grid coordinate, then pick a location within that group by its own chances.
 * HitLocation keeps a table and an index and calls back into the table for names and steed or
 * rider flags.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;

namespace Rennodex.HMGold
{
	public partial class BodyTypeTable
	{
		/// <summary>
		/// Filled by InitTables and shared by every caller of FindTable and Tables.
		/// </summary>
		private static BodyTypeTable[] s_AvailableTables = null;
	
		private AimingZone[] m_AimingZones;
	
		private LocationData[] m_LocationData;

		private MissileGroup[] m_MissileGroups;
		/// <summary>
		/// Bounds of the missile grid, handed out unchanged by MissileStrikeTableSize.
		/// </summary>
		private short m_MissileAreaMinX;
		private short m_MissileAreaMaxX;
		private short m_MissileAreaMinY;
		private short m_MissileAreaMaxY;

		private string m_Name;

		public static void InitTables(string directory)
		{
			Trace.WriteLine("Looking for body type tables in: " + directory);
			// Only the given directory is searched, not its subdirectories.
			string [] files = Directory.GetFiles(directory, "*.xml");
			
			ArrayList tables = new ArrayList();
			foreach (string filename in files)
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					// With no resolver, loading does not fetch external DTDs or entities that a
					// file refers to.
					doc.XmlResolver = null;
					doc.Load(filename);
					XmlElement root = doc.DocumentElement;
					BodyTypeTable table = new BodyTypeTable(root);
					tables.Add(table);
				}
				catch (Exception ex)
				{
					// A file that fails to load is reported and skipped, and the loop carries on
					// with the remaining files.
					MessageBox.Show(ex.Message, "Error while reading BodyLocationTable:");
				}
			}
			s_AvailableTables = new BodyTypeTable[tables.Count];
			tables.CopyTo(s_AvailableTables);
			Trace.WriteLine(files.Length + " body tables loaded");
		}

		public static BodyTypeTable FindTable(string name)
		{
			// The first table with an exactly equal name wins, and null is returned when none
			// matches.
			foreach (BodyTypeTable table in s_AvailableTables)
			{
				if (table.Name == name)
				{
					return table;
				}
			}
			return null;
		}

		public static IList /* of BodyTypeTable */ Tables
		{
			get
			{
				return s_AvailableTables;
			}
		}

		public override string ToString()
		{
			return m_Name;
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		/// <summary>
		/// The index addresses m_LocationData by position, while HitLocation values carry each
		/// entry's Nr, so the two agree only when every Nr equals its entry's position.
		/// </summary>
		public string LocationName(
			short index)
		{
			return m_LocationData[index].Name;
		}

		public string LocationShortName(
			short index)
		{
			return m_LocationData[index].ShortName;
		}

		/// <summary>
		/// The side comes from a case-sensitive name prefix, so "left arm" gives left and "Left
		/// arm" gives none.
		/// </summary>
		public BodySide LocationSide(
			short index)
		{
			if (this.LocationName(index).StartsWith("left"))
			{
				return BodySide.left;
			}
			else if (this.LocationName(index).StartsWith("right"))
			{
				return BodySide.right;
			}
			else
			{
				return BodySide.none;
			}
		}

		public bool IsLocationSteed(
			short index)
		{
			return m_LocationData[index].IsSteed;
		}
		
		public bool IsLocationRider(
			short index)
		{
			return m_LocationData[index].IsRider;
		}

		/// <summary>
		/// A new list is built on each read and leaves out the rider and steed entries.
		/// </summary>
		public ArrayList HitLocations
		{
			get
			{
				ArrayList locations = new ArrayList();
				foreach (LocationData data in m_LocationData)
				{
					if (!data.IsRider && !data.IsSteed)
					{
						locations.Add(new HitLocation(this, data.Index));
					}
				}
				return locations;
			}
		}

		public void MissileStrikeTableSize(
			out short xmin,
			out short xmax,
			out short ymin,
			out short ymax)
		{
			xmin = m_MissileAreaMinX;
			xmax = m_MissileAreaMaxX;
			ymin = m_MissileAreaMinY;
			ymax = m_MissileAreaMaxY;
		}
		
		/// <summary>
		/// The first group that holds the cell decides its colour and text, and a cell in no group
		/// comes back light blue with null texts.
		/// </summary>
		public void MissileStrikeTableField(
			short x,
			short y,
			out Color backcolor,
			out string text,
			out string tooltiptext)
		{
			foreach (MissileGroup group in m_MissileGroups)
			{
				if (group.ContainsCell(x,y))
				{
					backcolor = Color.LightCoral;
					text = group.ShortName;
					tooltiptext = group.Name;
					return;
				}
			}
			backcolor = Color.LightBlue;
			text = null;
			tooltiptext = null;
			return;
		}

		public bool MissileStrikeTableHit(
			short x,
			short y,
			byte rnd,
			out HitLocation hitlocation)
		{
			foreach (MissileGroup group in m_MissileGroups)
			{
				if (group.ContainsCell(x, y))
				{
					// LocationIndex yields a position in m_LocationData, and the HitLocation
					// receives that entry's Nr.
					hitlocation = new HitLocation(this, m_LocationData[group.LocationIndex(rnd)].Index);
					return true;
				}
			}
			// A cell outside every group gives a miss (index -1) and false.
			hitlocation = new HitLocation(this, -1);
			return false;
		}

		public string [] MeleeAimingZones
		{
			get
			{
				string [] res = new string[m_AimingZones.Length];
				for (int j = 0; j < m_AimingZones.Length; j++)
				{
					res[j] = m_AimingZones[j].Name; 
				}
				return res;
			}
		}

		public short [] MeleeAimingZoneMod
		{
			get
			{
				short [] res = new short[m_AimingZones.Length];
				for (int j = 0; j < m_AimingZones.Length; j++)
				{
					res[j] = m_AimingZones[j].Modifier;
				}
				return res;
			}
		}

		/// <summary>
		/// Every location counts, including rider and steed entries, so the sum is the top of the
		/// roll range that MeleeStrikeTableHit covers.
		/// </summary>
		public int ChanceSum(
			byte zoneindex)
		{
			int count = 0;
			for (int j = 0; j < m_LocationData.Length; j++)
			{
				count += m_LocationData[j].AimingZoneChances[zoneindex];
			}
			return count;
		}

		public bool MeleeStrikeTableHit(
			byte zoneindex,
			short rnd,
			out HitLocation hitlocation)
		{
			int cursum = 0;
			for (int i = 0; i < m_LocationData.Length; i++)
			{
				// The ranges include their upper bounds: with chances 30 and 20, a roll of 0 to 30
				// hits the first location, 31 to 50 the second, and 51 falls through to a miss.
				if (rnd >= cursum && rnd <= cursum + m_LocationData[i].AimingZoneChances[zoneindex])
				{
					hitlocation = new HitLocation(this, m_LocationData[i].Index);
					return true;
				}
				cursum +=  m_LocationData[i].AimingZoneChances[zoneindex];
			}
			hitlocation = new HitLocation(this, -1);
			return false;
		}

		private struct AimingZone
		{
			public readonly string Name;
			public readonly short Modifier;

			public AimingZone(
				XmlElement node)
			{
				this.Name = node.GetAttribute("Name");
				// GetAttribute returns an empty string for a missing attribute, so a missing or
				// non-numeric Mod makes short.Parse throw.
				this.Modifier = short.Parse(node.GetAttribute("Mod"));
			}
		}

		private struct LocationData
		{
			public readonly byte Index;
			public readonly string Name;
			public readonly string ShortName;
			public readonly bool IsSteed;
			public readonly bool IsRider;
			public readonly short [] AimingZoneChances;

			public LocationData(
				XmlElement node,
                byte zonecount)
			{
				this.Index = byte.Parse(node.GetAttribute("Nr"));
				this.Name = node.GetAttribute("Name");
				this.ShortName = node.GetAttribute("Short");
				this.IsSteed = bool.Parse(node.GetAttribute("Steed"));
				this.IsRider = bool.Parse(node.GetAttribute("Rider"));
				// zonecount sets how many attributes are read, so every location needs Zone0 up to
				// Zone(zonecount-1).
				this.AimingZoneChances = new short[zonecount];
				for (int i = 0; i < zonecount; i++)
				{
					this.AimingZoneChances[i] = short.Parse(node.GetAttribute("Zone" + i));
				}
			}
		}

		private struct MissileGroup
		{
			public readonly string ShortName;
			public readonly string Name;
			public readonly byte [] LocationIndices;
			public readonly byte [] LocationChances;
			public readonly Point [] Cells;

			/// <summary>
			/// Reads Name, Short, Locations and Chances (comma-separated location positions and
			/// their chances) and Cells ("x,y" pairs separated by ';').
			/// </summary>
			public MissileGroup(
				XmlElement node)
			{
				this.Name = node.GetAttribute("Name");
				this.ShortName = node.GetAttribute("Short");
				// Locations and Chances are parallel lists matched by position.
				this.LocationIndices = Array.ConvertAll(node.GetAttribute("Locations").Split(','), byte.Parse);
				this.LocationChances = Array.ConvertAll(node.GetAttribute("Chances").Split(','), byte.Parse);
				string[] cells = node.GetAttribute("Cells").Split(';');
				this.Cells = new Point[cells.Length];
				for (int i = 0; i < cells.Length; i++)
				{
					string[] xy = cells[i].Split(',');
					// Each cell needs both parts, so "3,4;5,4" gives the points (3,4) and (5,4).
					this.Cells[i] = new Point(int.Parse(xy[0]), int.Parse(xy[1]));
				}
			}

			public bool ContainsCell(
				int x,
				int y)
			{
				foreach (Point point in this.Cells)
				{
					if (point.X == x && point.Y == y)
					{
						return true;
					}
				}
				return false;
			}

			public int LocationIndex(
				short rnd100)
			{
				// A group with a single location ignores the roll.
				if (this.LocationIndices.Length == 1)
				{
					return this.LocationIndices[0];
				}

				int sum = 0;
				for (int i = 0; i < this.LocationChances.Length; i++)
				{
					// Same inclusive cumulative ranges as the melee table: with chances 50 and 50,
					// rolls 0 to 50 give the first location and 51 to 100 the second.
					if (rnd100 >= sum && rnd100 <= sum + this.LocationChances[i])
					{
						return this.LocationIndices[i];
					}
					sum += this.LocationChances[i];
				}
				// A roll above every range falls back to position 0.
				return 0;
			}
		}
	}
}
