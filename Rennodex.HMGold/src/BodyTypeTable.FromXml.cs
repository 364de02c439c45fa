using System;
using System.Xml;

namespace Rennodex.HMGold
{
	public partial class BodyTypeTable
	{
		/// <summary>
		/// Reads a table: its Name, the AimingZone elements (Name, Mod), the Location elements in
		/// the order of their Nr (Nr, Name, Short, Steed, Rider, Zone0..), the MissileArea (MinX,
		/// MaxX, MinY, MaxY) and the MissileGroup elements.
		/// </summary>
		public BodyTypeTable(XmlElement root)
		{
			m_Name = root.GetAttribute("Name");

			XmlNodeList nodes = root.SelectNodes("AimingZone");
			m_AimingZones = new AimingZone[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
			{
				m_AimingZones[i] = new AimingZone((XmlElement)nodes[i]);
			}

			nodes = root.SelectNodes("Location");
			m_LocationData = new LocationData[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
			{
				m_LocationData[i] = new LocationData((XmlElement)nodes[i], (byte)m_AimingZones.Length);
			}

			XmlElement area = (XmlElement)root.SelectSingleNode("MissileArea");
			m_MissileAreaMinX = short.Parse(area.GetAttribute("MinX"));
			m_MissileAreaMaxX = short.Parse(area.GetAttribute("MaxX"));
			m_MissileAreaMinY = short.Parse(area.GetAttribute("MinY"));
			m_MissileAreaMaxY = short.Parse(area.GetAttribute("MaxY"));

			nodes = root.SelectNodes("MissileGroup");
			m_MissileGroups = new MissileGroup[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
			{
				m_MissileGroups[i] = new MissileGroup((XmlElement)nodes[i]);
			}
		}
	}
}
