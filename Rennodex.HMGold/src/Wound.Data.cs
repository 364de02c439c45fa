using System;
using System.Xml;

namespace Rennodex.HMGold
{
	public partial class Wound
	{
		/// <summary>
		/// A minor blunt wound of 1 IP at the first location of the Humanoid table, untreated.
		/// </summary>
		public Wound()
		{
			m_Location = new HitLocation(BodyTypeTable.FindTable("Humanoid"), 0);
			m_Aspect = WeaponAspect.Blunt;
			m_Severity = WoundSeverity.Minor;
			m_IP = 1;
			m_HR = NoTreatmentHR;
			m_InfectedHR = 1;
		}

		/// <summary>
		/// Copies the wound's data; the character it belongs to stays as it is.
		/// </summary>
		public void CopyFrom(Wound w)
		{
			m_IP = w.m_IP;
			m_Aspect = w.m_Aspect;
			m_Severity = w.m_Severity;
			m_Infected = w.m_Infected;
			m_BleedingRate = w.m_BleedingRate;
			m_Location = w.m_Location;
			m_HR = w.m_HR;
			m_InfectedHR = w.m_InfectedHR;
			m_Treated = w.m_Treated;
			m_AlreadyHealingRolled = w.m_AlreadyHealingRolled;
			m_UntreatedDays = w.m_UntreatedDays;
		}

		/// <summary>
		/// The mirror of WriteDOM; the location's table is looked up by its name.
		/// </summary>
		public void ReadDOM(XmlElement node)
		{
			m_IP = short.Parse(node.GetAttribute("IP"));
			m_Aspect = (WeaponAspect)Enum.Parse(typeof(WeaponAspect), node.GetAttribute("Aspect"));
			m_Severity = (WoundSeverity)Enum.Parse(typeof(WoundSeverity), node.GetAttribute("Severity"));
			m_Infected = bool.Parse(node.GetAttribute("Infected"));
			m_InfectedHR = byte.Parse(node.GetAttribute("InfectedHR"));
			m_BleedingRate = short.Parse(node.GetAttribute("BleedingRate"));
			m_HR = (HealingRate)Enum.Parse(typeof(HealingRate), node.GetAttribute("HR"));
			m_Treated = bool.Parse(node.GetAttribute("Treated"));
			m_AlreadyHealingRolled = bool.Parse(node.GetAttribute("AlreadyHR"));
			m_UntreatedDays = short.Parse(node.GetAttribute("UntreatedDays"));

			XmlElement xec = (XmlElement)node.SelectSingleNode("Location");
			m_Location = new HitLocation(BodyTypeTable.FindTable(xec.GetAttribute("BodyTypeTable")), short.Parse(xec.GetAttribute("Index")));
		}
	}
}
