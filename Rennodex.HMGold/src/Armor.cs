/*
 * Armor is an item that holds its weight, value, material, a per-aspect protection array, size,
 * magic level, layer, a body-type table and a list of the hit-location indices it covers. It is
 * persisted in two ways: DOM serialization through WriteDOM and ReadDOM, and binary serialization,
 * which wraps that same XML in a string entry named "Armor". Edit copies the state into an
 * ArmorDialog and copies it back only on OK, while Clone goes through the copy constructor to
 * CopyFrom. Property setters raise OnChanged, and GetArmorAt returns the stored protection only
 * for hit locations that this armor lists in its own table.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Rennodex.CharacterBase;
using Rennodex.Items;
using Rennodex.Skills;

using ApplicationFramework;

namespace Rennodex.HMGold
{
	/// <summary>Class <c>Armor</c> extends Item</summary>
	[Serializable]
	public class Armor : Rennodex.Items.Item, ISerializable, IDOMSerializable
	{		
		protected float m_Weight = 1.0f;
		protected float m_Value = 1.0f;
		protected bool m_IsNatural = false;
		protected BodyTypeTable m_BodyTypeTable = BodyTypeTable.FindTable("Humanoid");
		/// <summary>
		/// Holds boxed shorts; every loop here reads the entries back as short.
		/// </summary>
		protected ArrayList m_Locations = new ArrayList();
		protected ArmorMaterial m_Material = ArmorMaterial.Custom;
		/// <summary>
		/// Sized by Weapon.MaxWeaponAspect, but WriteDOM, ReadDOM and Edit address indices 0 to 8
		/// directly, so the array must have at least nine entries.
		/// </summary>
		protected byte[] m_CustomProtection = new byte[Weapon.MaxWeaponAspect];
		protected byte m_Size = 5;
		protected byte m_MagicLevel = 0;
		protected byte m_Layer = 5;	
		
		/// <summary>default constructor</summary>
		public Armor() : base()
		{
			m_Name = "New Armor";
			m_Quality = 75;
		}

		/// <summary>copy/clone constructor</summary>
		internal Armor(Armor a) : base()
		{
			// Field initializers have already allocated the protection array and the location
			// list, so the copy fills this object's own containers.
			CopyDeepFrom(a);
		}

		// Serializations
		/// <summary>special constructor for Serializations</summary>
		protected Armor(SerializationInfo info, StreamingContext c) : base(info, c)
		{
			// read Subclass data
			XmlDocument doc = new XmlDocument();
			// Expects the string written by GetObjectData; the base constructor has already
			// restored the base data.
			doc.LoadXml(info.GetString("Armor"));
			XmlElement e = (XmlElement)doc.SelectSingleNode("Armor");
			// If the root element is absent, the fields keep their initializer defaults.
			if(e != null)
				ReadDOM(e);
		}

		/// <summary>serialization routine</summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext c)
		{
			// Base data is written first, and the subclass XML is stored as a single string under
			// the key "Armor".
			base.GetObjectData(info, c);
			// write Subclass data
			XmlDocument doc = new XmlDocument();
			XmlElement e = doc.CreateElement("Armor");
			WriteDOM(e);
			// The element is filled before it is appended, and InnerXml then yields the whole
			// Armor element.
			doc.AppendChild(e);
			info.AddValue("Armor", doc.InnerXml);
		}

		// IDOMSerializable
		/// <summary>serialization routine</summary>
		public override void WriteDOM(XmlElement e)
		{
			base.WriteDOM(e);
			e.SetAttribute("Value", m_Value.ToString());
			e.SetAttribute("Weight", m_Weight.ToString());
			e.SetAttribute("Natural", m_IsNatural.ToString());
			// ReadDOM passes this string back to BodyTypeTable.FindTable.
			e.SetAttribute("BodyTypeTable", m_BodyTypeTable.ToString());
			// The "G" format writes the enum member name, which Enum.Parse in ReadDOM turns back
			// into the value.
			e.SetAttribute("Material", m_Material.ToString("G"));
			e.SetAttribute("CustomProtectionBlunt", m_CustomProtection[0].ToString());
			e.SetAttribute("CustomProtectionEdged", m_CustomProtection[1].ToString());
			e.SetAttribute("CustomProtectionPoint", m_CustomProtection[2].ToString());
			e.SetAttribute("CustomProtectionFire", m_CustomProtection[3].ToString());
			e.SetAttribute("CustomProtectionFrost", m_CustomProtection[4].ToString());
			e.SetAttribute("CustomProtectionSqueeze", m_CustomProtection[5].ToString());
			e.SetAttribute("CustomProtectionBite", m_CustomProtection[6].ToString());
			e.SetAttribute("CustomProtectionClaw", m_CustomProtection[7].ToString());
			e.SetAttribute("CustomProtectionStab", m_CustomProtection[8].ToString());
			e.SetAttribute("Size", m_Size.ToString());
			e.SetAttribute("MagicLevel", m_MagicLevel.ToString());
			e.SetAttribute("Layer", m_Layer.ToString());
			// Writes one Index child per covered location, in list order.
			XmlElement ll = e.OwnerDocument.CreateElement("Locations");
			foreach(short i in m_Locations)
			{
				XmlElement index = e.OwnerDocument.CreateElement ("Index");
				index.InnerText = i.ToString();
				ll.AppendChild(index);
			}
			e.AppendChild(ll);
		}

		/// <summary>deserial routine</summary>
		public override void ReadDOM(XmlElement e)
		{
			base.ReadDOM(e);
			// Every attribute must be present and parsable; a missing attribute gives an empty
			// string, which makes Parse throw.
			m_Value = float.Parse(e.GetAttribute("Value"));
			m_Weight = float.Parse(e.GetAttribute("Weight"));
			m_IsNatural = bool.Parse(e.GetAttribute("Natural"));
			m_BodyTypeTable = BodyTypeTable.FindTable(e.GetAttribute("BodyTypeTable"));
			m_Material = (ArmorMaterial)Enum.Parse(typeof(ArmorMaterial), e.GetAttribute("Material"));
			m_CustomProtection[0] = byte.Parse(e.GetAttribute("CustomProtectionBlunt"));
			m_CustomProtection[1] = byte.Parse(e.GetAttribute("CustomProtectionEdged"));
			m_CustomProtection[2] = byte.Parse(e.GetAttribute("CustomProtectionPoint"));
			m_CustomProtection[3] = byte.Parse(e.GetAttribute("CustomProtectionFire"));
			m_CustomProtection[4] = byte.Parse(e.GetAttribute("CustomProtectionFrost"));
			m_CustomProtection[5] = byte.Parse(e.GetAttribute("CustomProtectionSqueeze"));
			m_CustomProtection[6] = byte.Parse(e.GetAttribute("CustomProtectionBite"));
			m_CustomProtection[7] = byte.Parse(e.GetAttribute("CustomProtectionClaw"));
			m_CustomProtection[8] = byte.Parse(e.GetAttribute("CustomProtectionStab"));
			m_Size = byte.Parse(e.GetAttribute("Size"));
			m_MagicLevel = byte.Parse(e.GetAttribute("MagicLevel"));
			m_Layer = byte.Parse(e.GetAttribute("Layer"));
			XmlElement ll = (XmlElement)e.SelectSingleNode("Locations");
			// A document without a Locations element is rejected with an exception.
			if(ll == null)
				throw new Exception("Wie: keine Locations in der Rüstung");
			XmlNodeList idxlist = ll.SelectNodes("Index");
			// The locations read replace any there were (deserialization reads them twice).
			m_Locations.Clear();
			foreach(XmlElement idxe in idxlist)
			{
				m_Locations.Add(short.Parse(idxe.InnerText));
			}
		}
	
		/// <summary>abstract Ops</summary>
		public override string ItemType { get {return "Armor";} }

		public override bool IsContainer { get {return false;} }
	
		/// <summary>
		/// Armor is never stacked, so the count is fixed at 1 and the setter ignores its value.
		/// </summary>
		public override long Count { get {return 1;} set {} }

		/// <summary>abstract Attributes</summary>
		public override float SingleWeight 
		{ 
			get {return m_Weight;} 
			set {m_Weight = value; OnChanged();}
		}

		public override float SingleValue
		{ 
			get {return m_Value;}
			set {m_Value = value; OnChanged();}
		}

		public override string TooltipText
		{
			get
			{
				// For example, an armor named Helm with quality 75 gives "1 Helm (Quality 75)".
				return String.Format("1 {0} (Quality {1})", m_Name, m_Quality.ToString());
			}
		}

		public byte Size
		{
			get {return m_Size;}
			set {m_Size =  value; OnChanged();}
		}

		public ArmorMaterial Material
		{
			get {return m_Material;}
			set {m_Material = value; OnChanged();}
		}

		public byte MagicLevel
		{
			get {return m_MagicLevel;}
			set {m_MagicLevel = value; OnChanged();}
		}

		public byte Layer
		{
			get {return m_Layer;}
			set {m_Layer = value; OnChanged();}
		}

		public string ProtectionText
		{
			get
			{
				string s = "";
				// Aspects with zero protection are skipped. Protection {2 at index 0, 5 at index
				// 8} gives "2" plus the short text of aspect 0, a space, then "5" plus the short
				// text of aspect 8. All zeros give "".
				for(int i=0; i<Weapon.MaxWeaponAspect; i++)
				{
					if(m_CustomProtection[i] > 0)
					{
						if(s.Length>0) s += " ";
						s += m_CustomProtection[i].ToString() + Weapon.AspectShortText((WeaponAspect)i);
					}
				}
				return s;
			}
		}

		public string CoverageText
		{
			get
			{
				string s = "";
				// The difference counts every table entry, including miss, rider, shock and steed
				// entries. For example, 20 entries with 17 covered leaves 3, so the text lists the
				// exceptions; with 10 covered it lists the covered body parts instead.
				if(m_BodyTypeTable.HitLocations.Count - m_Locations.Count < 5)
				{
					s = "whole body except:";
					foreach(HitLocation hl in m_BodyTypeTable.HitLocations)
					{
						if(!m_Locations.Contains(hl.Index) 
							&& !hl.IsMiss && !hl.IsRider && !hl.IsShock && !hl.IsSteed)
							s += " " + hl.ShortName;
					}
				}
				else
				{
					// only body locations
					foreach(HitLocation hl in m_BodyTypeTable.HitLocations)
					{
						if(m_Locations.Contains(hl.Index) && hl.IsBodyPart)
							s += " " + hl.ShortName;
					}
					// Only this branch strips the leading space; in the other branch that space
					// follows the colon.
					if(s.Length>0)
						s = s.Substring(1);   // remove first space
				}
				return s;
			}
		}
	
		// table of basic armor protection of different materials
		// corresponding with enum ArmorMaterial and enum WeaponAspect
		protected static byte[,] ArmorProtection = new byte[,]{
		{0, 1, 0, 1, 1, 0, 1, 1, 0},
		{1, 2, 1, 3, 3, 0, 2, 2, 1},
		{5, 1, 1, 3, 3, 1, 2, 3, 1},
		{4, 4, 3, 3, 3, 2, 3, 4, 3},
		{2, 5, 1, 3, 3, 1, 2, 4, 2},
		{3, 5, 4, 4, 4, 1, 4, 5, 4},
		{2, 7, 6, 4, 4, 0, 7, 8, 6},
		{5, 8, 7, 5, 5, 3, 10, 10, 7}
		};
		public static byte GetBaseArmorValue(ArmorMaterial m, WeaponAspect a)
		{
			// The Custom check comes before the table lookup, so Custom never indexes the table.
			if(m == ArmorMaterial.Custom)
				return 0;
			// The row is the material and the column is the aspect; for example, material 3 and
			// aspect 1 give ArmorProtection[3,1] = 4.
			return ArmorProtection[(int)m, (int)a];
		}


		public bool IsLocationProtected(HitLocation hl)
		{
			// Casting to object forces reference equality, so the hit location must come from the
			// very same table instance; ArrayList.Contains then compares the index by Equals
			// against the stored shorts.
			return (object)this.m_BodyTypeTable == (object)hl.BodyTypeTable && m_Locations.Contains(hl.Index);
		}

		public short GetArmorAt(HitLocation hl, WeaponAspect a)
		{
			if(!IsLocationProtected(hl))
				return 0;
			// The result comes from the custom protection array alone; the material's base table
			// is not consulted here.
			return m_CustomProtection[(int)a];
		}

		/// <summary>Routine for Editing Item with Dialog</summary>
		public override bool Edit(IWin32Window parent)
		{
			ArmorDialog d = new ArmorDialog();

			d.m_TextName.Text = m_Name;
			d.m_NumQuality.Value = m_Quality;
			d.m_NumWeight.Value = (decimal)m_Weight;
			d.m_NumValue.Value = (decimal)m_Value;
			// Natural comes before the material, as ticking it switches the material to Custom.
			d.m_CheckNatural.Checked = m_IsNatural;
			// This relies on the combo items following the enum order; the value is read back by
			// index when OK is pressed.
			d.m_ComboMaterial.SelectedIndex = (int)m_Material;
			d.m_NumBlunt.Value = m_CustomProtection[0];
			d.m_NumEdged.Value = m_CustomProtection[1];
			d.m_NumPoint.Value = m_CustomProtection[2];
			d.m_NumFire.Value = m_CustomProtection[3];
			d.m_NumFrost.Value = m_CustomProtection[4];
			d.m_NumSqueeze.Value = m_CustomProtection[5];
			d.m_NumBite.Value = m_CustomProtection[6];
			d.m_NumClaw.Value = m_CustomProtection[7];
			d.m_NumStab.Value = m_CustomProtection[8];
			d.m_ComboLocationTable.SelectedItem = m_BodyTypeTable;
			d.m_NumSize.Value = m_Size;
			d.m_NumMagicLevel.Value = m_MagicLevel;
			d.m_NumLayer.Value = m_Layer;
			// The dialog receives a copy of the locations, so cancelling leaves m_Locations
			// untouched.
			d.m_ItemSetCtrl.ItemSet = ItemSet;

			// Copy Locations
			d.Locations.Clear();
			foreach(short loc in m_Locations)
			{
				d.Locations.Add(loc);
			}

			// Any result other than OK discards the dialog's values and returns false.
			if(d.ShowDialog(parent) == DialogResult.OK)
			{
				m_Name = d.m_TextName.Text;
				m_Quality = (short)d.m_NumQuality.Value;
				m_Weight = (float)d.m_NumWeight.Value;
				m_Value = (float)d.m_NumValue.Value;
				// m_IsNatural is only read here, so the Natural-before-material order used when
				// filling the dialog does not matter when reading back.
				m_Material = (ArmorMaterial)d.m_ComboMaterial.SelectedIndex;
				m_CustomProtection[0] = (byte)d.m_NumBlunt.Value;
				m_CustomProtection[1] = (byte)d.m_NumEdged.Value;
				m_CustomProtection[2] = (byte)d.m_NumPoint.Value;
				m_CustomProtection[3] = (byte)d.m_NumFire.Value;
				m_CustomProtection[4] = (byte)d.m_NumFrost.Value;
				m_CustomProtection[5] = (byte)d.m_NumSqueeze.Value;
				m_CustomProtection[6] = (byte)d.m_NumBite.Value;
				m_CustomProtection[7] = (byte)d.m_NumClaw.Value;
				m_CustomProtection[8] = (byte)d.m_NumStab.Value;
				m_IsNatural = d.m_CheckNatural.Checked;
				m_BodyTypeTable = (BodyTypeTable)d.m_ComboLocationTable.SelectedItem;
				m_Size = (byte)d.m_NumSize.Value;
				m_MagicLevel = (byte)d.m_NumMagicLevel.Value;
				m_Layer = (byte)d.m_NumLayer.Value;
				m_ItemSet = d.m_ItemSetCtrl.ItemSet;
				m_Locations.Clear();
				foreach(short loc in d.Locations)
				{
					m_Locations.Add(loc);
				}
				// A single change notification is raised after all fields are assigned.
				OnChanged();
				return true;
			}
			return false;
		}	
		
		/// <summary>Clone Method</summary>
		public override Item Clone()
		{
			// Goes through the copy constructor, so the clone gets its own protection array and
			// location list.
			return new Armor(this);
		}

		/// <summary>CopyFrom Method</summary>
		protected void CopyFrom(Armor a)
		{
			// Scalars are copied and the body-type table is shared by reference. Protection values
			// and locations are copied element by element into this object's own containers, so
			// later edits to the source do not affect the copy.
			base.CopyDeepFrom(a);
			m_Weight = a.m_Weight;
			m_Value = a.m_Value;
			m_IsNatural = a.m_IsNatural;
			m_BodyTypeTable = a.m_BodyTypeTable;
			m_Material = a.m_Material;
			m_Size = a.m_Size;
			m_MagicLevel = a.m_MagicLevel;
			m_Layer = a.m_Layer;
			for(int i=0; i<Weapon.MaxWeaponAspect; i++)
				m_CustomProtection[i] = a.m_CustomProtection[i];
			m_Locations.Clear();
			foreach(short i in a.m_Locations)
				m_Locations.Add(i);
		}

		/// <summary>Deep CopyFrom Method</summary>
		protected void CopyDeepFrom(Armor a)
		{
			// A deep copy needs nothing beyond CopyFrom.
			CopyFrom(a);
		}
	}
}
