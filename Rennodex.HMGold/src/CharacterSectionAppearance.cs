/*
 * Holds a character's appearance section: species, body type, handedness, height, frame, weight,
 * size and optional coloring. Every effective change is reported to the owning character, the
 * section is stored as XML, and a block is printed on the first sheet. Weight and size are either
 * derived or fixed, where a negative stored value means derived: weight comes from height and
 * frame through the weight tables, and size comes from weight through CalcSize. Init must hand
 * over the owning character before any setter runs, because each setter that changes a value calls
 * its OnChanged with SectionName. ISerializable support wraps the XML that Write and Read produce
 * in a single string entry.
 */
using System;
using System.IO;
using System.Xml;

using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;

using Rennodex.Basics;
using Rennodex.CharacterBase;
using ApplicationFramework;

namespace Rennodex.HMGold
{
	public class CharacterSectionAppearance : IAppearance,
	ISerializable, ICharacterSection
	{
		/// <summary>
		/// Passed to OnChanged on every change so the owner can tell which section changed.
		/// </summary>
		public readonly string SectionName = "APPEARANCE";
		/// <summary>
		/// Set only by Init; the setters dereference it, while Read, CopyFrom and the constructors
		/// do not, so those fill fields without raising change notices.
		/// </summary>
		BaseCharacter m_Character = null;
	
		#region fields and properties
		Species m_Species = Species.Human;
		string m_SpeciesName = null;
		BodyTypeTable m_BodyTypeTable = BodyTypeTable.FindTable("Humanoid");
		Handedness m_Handedness = Handedness.Right;
		/// <summary>
		/// With these defaults the derived weight is 149 and the derived size 6, as traced in
		/// CalcWeight and CalcSize.
		/// </summary>
		float m_Height = (float) 67.5;
		short m_Frame = 10;
		/// <summary>
		/// Negative means weight is calculated; any other value is a fixed weight.
		/// </summary>
		float m_FixedWeight = -1;
		/// <summary>
		/// Negative means size is calculated from weight; otherwise it is a fixed size from 0 to
		/// 10.
		/// </summary>
		short m_Size = -1;
	
		/// <summary>
		/// Coloring kept only while HasHumanAppearance is true; a null reference means the
		/// character has none, and the getters then report n/a.
		/// </summary>
		class HumanAppearance
		{
			public string m_Complexion = "medium";
			public string m_HairColor = "brown";
			public string m_EyeColor = "brown";
		}
		HumanAppearance m_HumanAppearance = new HumanAppearance();
	
		/// <summary>
		/// Each weight table holds 57 entries, index 0 for height 30 up to index 56 for height 86,
		/// which is exactly the range CalcWeight uses them for.
		/// </summary>
		public static short[] s_WeightScant = new short[]
			{51, 52, 53, 54, 54,
			55, 56, 57, 58, 58,
			60, 62, 63, 65, 66,
			68, 70, 71, 73, 74,
			76, 78, 80, 82, 85,
			87, 90, 92, 94, 97,
			99, 102, 104, 106, 110,
			113, 116, 119, 122, 126,
			130, 134, 137, 141, 145,
			149, 153, 157, 161, 165,
			169, 173, 177, 181, 185,
			189,193};
	
		public static short[] s_WeightLight = new short[]
			{58, 59, 60, 60, 61, 
			62, 63, 64, 65, 66, 
			68, 69, 71, 73, 75, 
			77, 78, 80, 82, 84, 
			86, 87, 90, 93, 95, 
			98, 101, 104, 106, 109, 
			112, 114, 117, 120, 123, 
			127, 131, 134, 138, 141, 
			146, 150, 154, 158, 163, 
			167, 172, 176, 181, 185, 
			190, 194, 199, 203, 208, 
			212, 216 };
	
		public static short[] s_WeightMedium = new short[]
			{64, 65, 66, 67, 68,
			69, 70, 71, 72, 73,
			75, 77, 79, 81, 83,
			85, 87, 89, 91, 93,
			95, 97, 100, 103, 106,
			109, 112, 115, 118, 121,
			124, 127, 130, 133, 137,
			141, 145, 149, 153, 157,
			162, 167, 171, 176, 181,
			186, 191, 196, 201, 206,
			211, 216, 221, 226, 231,
			236, 241 };
	
		public static short[] s_WeightHeavy = new short[]
		{70, 72, 73, 74, 75,
				76, 77, 78, 79, 80,
				83, 85, 87, 89, 91,
				94, 96, 98, 100, 102,
				105, 107, 110, 113, 117,
				120, 123, 127, 130, 133,
				136, 140, 143, 146, 151,
				155, 160, 164, 168, 173,
				178, 184, 188, 194, 199,
				205, 210, 216, 221, 227,
				232, 238, 243, 249, 254,
				260, 266 };
	
		public static short[] s_WeightMassive = new short[]
		{77, 78, 79, 80, 82, 
				83, 84, 85, 86, 88, 
				90, 92, 95, 97, 100, 
				102, 104, 107, 109, 112, 
				114, 116, 120, 124, 127, 
				131, 134, 138, 142, 145, 
				149, 152, 156, 160, 164, 
				169, 174, 179, 184, 188, 
				194, 200, 205, 211, 217, 
				223, 229, 235, 241, 247, 
				253, 259, 265, 271, 277, 
				283, 289 };

		/// <summary>
		/// In between those limits, the height is truncated to a table index and the band of the
		/// Frame property picks the table. Example: height 67.5 and frame 10 give index 37 in the
		/// medium table, weight 149.
		/// </summary>
		float CalcWeight(float height, short frame)
		{
			// Outside 30 to 86 no table is used: a height of 20 yields 30, and a height of 90
			// yields 241 + 4 * 6 = 265 whatever the frame.
			if (height < 30)
				return (float) height * (float) 1.5;
			if (height > 86)
				return (float) (241 + (height - 86) * 6);
			if (Frame <= 5)
				return s_WeightScant[(int)(height-30)];
			if (Frame <= 8)
				return s_WeightLight[(int)(height-30)];
			if (Frame <= 12)
				return s_WeightMedium[(int)(height-30)];
			if (Frame <= 15)
				return s_WeightHeavy[(int)(height-30)];
			return s_WeightMassive[(int)(height-30)];
		}
            
		/// <summary>
		/// Maps weight onto size 0 to 10 by upper bounds; for example 149 is above 135 but not
		/// above 165 and gives size 6, anything under 61 gives 0 and anything over 285 gives 10.
		/// </summary>
		short CalcSize(float weight)
		{
			if (weight < 61)
				return 0;
			if (weight <= 65)
				return 1;
			if (weight <= 75)
				return 2;
			if (weight <= 90)
				return 3;
			if (weight <= 110)
				return 4;
			if (weight <= 135)
				return 5;
			if (weight <= 165)
				return 6;
			if (weight <= 200)
				return 7;
			if (weight <= 240)
				return 8;
			if (weight <= 285)
				return 9;
			return 10;
		}

		public Species Species
		{
			get { return m_Species; }
			set
			{
				if (m_Species != value)
				{
					m_Species = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public string SpeciesName
		{
			get
			{
				// Species with a built-in name return it; Ivashu, Animal and Other return the
				// stored m_SpeciesName, which may be null or empty.
				switch (m_Species)
				{
					case Species.Human:
						return "Human";
					case Species.Sindarin:
						return "Sindârin";
					case Species.Sidhe:
						return "Sidhé";
					case Species.Khuzdul:
						return "Khúzdul";
					case Species.GarguArak:
						return "Gargú-Arák";
					case Species.GarguKyani:
						return "Gargú-Kyáni";
					case Species.GarguHyeka:
						return "Gargú-Hyéka";
					case Species.GarguViasal:
						return "Gargú-Viásal";
					case Species.GarguKhanu:
						return "Gargú-Khánu";
					case Species.Ivashu:
						return m_SpeciesName;
					case Species.Animal:
						return m_SpeciesName;
					case Species.Ethereal:
						return "Ethereal";
					case Species.Other:
						return m_SpeciesName;
					default:
						return "unknown";
				}
			}

			set
			{
				// Compares with the displayed name, not the stored one; for a species with a
				// built-in name the stored text is replaced but the getter keeps returning the
				// built-in name.
				if (SpeciesName != value)
				{
					m_SpeciesName = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public BodyTypeTable BodyTypeTable
		{
			get { return m_BodyTypeTable; }
			set
			{
				if (m_BodyTypeTable != value)
				{
					m_BodyTypeTable = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public Handedness Handedness
		{
			get { return m_Handedness; }
			set
			{
				if (m_Handedness != value)
				{
					m_Handedness = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		/// <summary>
		/// Display text only, with no setter; enum values not listed show a question mark.
		/// </summary>
		public string HandednessText
		{
			get
			{
				switch (m_Handedness)
				{
					case Handedness.Ambidextrous:
						return "ambidextrous";
					case Handedness.Left:
						return "left handed";
					case Handedness.NotApplicable:
						return "n/a";
					case Handedness.Right:
						return "right handed";
					default:
						return "?";
				}
			}
		}
		public float Height
		{
			get { return m_Height; }
			set
			{
				if (m_Height != value)
				{
					m_Height = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public short Frame
		{
			get { return m_Frame; }
			set
			{
				// Values outside 1 to 30 are ignored silently, without a change notice.
				if (value < 1 || value > 30)
					return;
				if (m_Frame != value)
				{
					m_Frame = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		/// <summary>
		/// Same bands as the tables CalcWeight picks: 1 to 5 scant, 6 to 8 light, 9 to 12 medium,
		/// 13 to 15 heavy, above 15 massive.
		/// </summary>
		public string FrameName
		{
			get
			{
				if (Frame <= 5)
					return "scant";
				if (Frame <= 8)
					return "light";
				if (Frame <= 12)
					return "medium";
				if (Frame <= 15)
					return "heavy";
				return "massive";
			}
		}
		public bool IsWeightCalculated
		{
			get { return m_FixedWeight < 0; }
			set
			{
				// Switching to fixed snapshots the current calculated weight so the value does not
				// jump, and switching back stores -1 so CalcWeight takes over again; setting the
				// state it already has does nothing.
				if (IsWeightCalculated && !value)
				{
					m_FixedWeight = Weight;
					m_Character.OnChanged(SectionName);
				}
				else if (!IsWeightCalculated)
				{
					if (value)
					{
						m_FixedWeight = -1;
						m_Character.OnChanged(SectionName);
					}
				}
			}
		}
		public float Weight
		{
			get
			{
				// Only a positive stored weight is returned as fixed; a stored 0 counts as fixed
				// for IsWeightCalculated, yet this getter then still calculates.
				if (m_FixedWeight > 0)
					return m_FixedWeight;
				return CalcWeight(Height, Frame);
			}
			set
			{
				// While weight is calculated, writes are ignored, so IsWeightCalculated must be
				// cleared first; negative values are ignored too because they would mean
				// calculated.
				if (IsWeightCalculated)
					return;
				if (value < 0)
					return;
				if (m_FixedWeight != value)
				{
					m_FixedWeight = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public bool IsSizeCalculated
		{
			get { return m_Size < 0; }
			set
			{
				// Same scheme as IsWeightCalculated: turning it off freezes the current Size,
				// turning it on stores -1.
				if (IsSizeCalculated && !value)
				{
					m_Size = Size;
					m_Character.OnChanged(SectionName);
				}
				else if (!IsSizeCalculated)
				{
					if (value)
					{
						m_Size = -1;
						m_Character.OnChanged(SectionName);
					}
				}
			}
		}
		public short Size
		{
			get
			{
				// A calculated size follows the chain from height and frame to weight to size, and
				// a fixed weight feeds it as well.
				if (m_Size >= 0)
					return m_Size;
				return CalcSize(Weight);
			}
			set
			{
				// Ignored while size is calculated or when the value lies outside 0 to 10.
				if (IsSizeCalculated)
					return;
				if (value < 0 || value > 10)
					return;
				if (m_Size != value)
				{
					m_Size = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public bool HasHumanAppearance
		{
			get { return m_HumanAppearance != null; }
			// Turning it off discards the coloring, and turning it on again starts from the
			// defaults medium, brown and brown rather than the earlier values.
			set
			{
				if (m_HumanAppearance != null && !value)
				{
					m_HumanAppearance = null;
					m_Character.OnChanged(SectionName);
				}
				else if (m_HumanAppearance == null)
				{
					if (value)
					{
						m_HumanAppearance = new HumanAppearance();
						m_Character.OnChanged(SectionName);
					}
				}
			}
		}
		public string Complexion
		{
			get
			{
				if (m_HumanAppearance != null)
					return m_HumanAppearance.m_Complexion;
				return "n/a";
			}
			set
			{
				// Without human appearance the write is dropped silently; HairColor and EyeColor
				// below behave the same way.
				if (m_HumanAppearance == null)
					return;
				if (m_HumanAppearance.m_Complexion != value)
				{
					m_HumanAppearance.m_Complexion = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}

		public string HairColor
		{
			get
			{
				if (m_HumanAppearance != null)
					return m_HumanAppearance.m_HairColor;
				return "n/a";
			}
			set
			{
				if (m_HumanAppearance == null)
					return;
				if (m_HumanAppearance.m_HairColor != value)
				{
					m_HumanAppearance.m_HairColor = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		public string EyeColor
		{
			get
			{
				if (m_HumanAppearance != null)
					return m_HumanAppearance.m_EyeColor;
				return "n/a";
			}
			set
			{
				if (m_HumanAppearance == null)
					return;
				if (m_HumanAppearance.m_EyeColor != value)
				{
					m_HumanAppearance.m_EyeColor = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}
		#endregion fields and properties
	
		#region Serialization
		public CharacterSectionAppearance()
		{}
	
		/// <summary>
		/// GetObjectData stores an outer Appearance element holding the inner one that Write
		/// creates, so this picks the outer element and Read then finds the inner one. m_Character
		/// stays null here, so Init has to follow before any setter is used.
		/// </summary>
		public CharacterSectionAppearance(SerializationInfo info, StreamingContext c)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(info.GetString("Appearance"));
			XmlElement root = (XmlElement) doc.SelectSingleNode("Appearance");
			if (root != null)
				Read(root);
		}
	
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement charnode = doc.CreateElement("Appearance");
			Write(charnode);
			doc.AppendChild(charnode);
			// The whole section travels as one XML string under the Appearance key.
			info.AddValue("Appearance", doc.InnerXml);
		}
	
		public void Init(BaseCharacter c)
		{
			m_Character = c;
		}
	
		/// <summary>
		/// Adds a new Appearance child under charnode rather than filling charnode itself. Measures
		/// keeps the raw -1 markers so the calculated or fixed state of weight and size survives
		/// the round trip.
		/// </summary>
		public void Write(XmlElement charnode)
		{
			XmlElement Appearance = charnode.OwnerDocument.CreateElement("Appearance");
			XmlElement Species = Appearance.OwnerDocument.CreateElement("Species");
			Species.SetAttribute("Type", m_Species.ToString("G"));
			// A null or empty name is left out, and Read then gets an empty string from
			// GetAttribute.
			if (m_SpeciesName != null && m_SpeciesName.Length > 0)
				Species.SetAttribute("Name", m_SpeciesName);
			Appearance.AppendChild(Species);
			XmlElement Body = Appearance.OwnerDocument.CreateElement("Body");
			// Read looks the table up again by this text through BodyTypeTable.FindTable.
			Body.SetAttribute("Type", m_BodyTypeTable.ToString());
			Appearance.AppendChild(Body);
			XmlElement handelem = Appearance.OwnerDocument.CreateElement("Handedness");
			handelem.InnerText = m_Handedness.ToString();
			Appearance.AppendChild(handelem);
			XmlElement Measures = Appearance.OwnerDocument.CreateElement("Measures");
			// Numbers are formatted with the current culture, and Read parses with the current
			// culture too, so a file reads back consistently only under matching culture settings.
			Measures.SetAttribute("Height", m_Height.ToString());
			Measures.SetAttribute("Frame", m_Frame.ToString());
			Measures.SetAttribute("Weight", m_FixedWeight.ToString());
			Measures.SetAttribute("Size", m_Size.ToString());
			Appearance.AppendChild(Measures);

			// Omitted when absent; Read treats a missing element as no human appearance.
			if (m_HumanAppearance != null)
			{
				XmlElement HumanAppearance =
					Appearance.OwnerDocument.CreateElement("HumanAppearance");
				HumanAppearance.SetAttribute("Complexion",
					m_HumanAppearance.m_Complexion);
				HumanAppearance.SetAttribute("HairColor",
					m_HumanAppearance.m_HairColor);
				HumanAppearance.SetAttribute("EyeColor",
					m_HumanAppearance.m_EyeColor);
				Appearance.AppendChild(HumanAppearance);
			}
			charnode.AppendChild(Appearance);
		}

		/// <summary>
		/// Assigns fields directly, so the Frame and Size range checks and the change notices are
		/// bypassed. A missing child element leaves that part unchanged, except HumanAppearance,
		/// which is cleared. Enum.Parse and the number parsers throw on unknown names or on missing
		/// or malformed attributes.
		/// </summary>
		public void Read(XmlElement charnode)
		{
			XmlElement Appearance = (XmlElement)charnode.SelectSingleNode("Appearance");
			if (Appearance == null)
				return;
			XmlElement Subnode = (XmlElement)Appearance.SelectSingleNode("Species");
			if (Subnode != null)
			{
				m_Species = (Species)Enum.Parse(typeof(Species), Subnode.GetAttribute("Type"));
				m_SpeciesName = Subnode.GetAttribute("Name");
			}
			Subnode = (XmlElement)Appearance.SelectSingleNode("Body");
			if (Subnode != null)
				m_BodyTypeTable = BodyTypeTable.FindTable(Subnode.GetAttribute("Type"));
			Subnode = (XmlElement)Appearance.SelectSingleNode("Handedness");
			if (Subnode != null)
				m_Handedness = (Handedness) Enum.Parse(typeof(Handedness), Subnode.InnerText);
			Subnode = (XmlElement) Appearance.SelectSingleNode("Measures");
			if (Subnode != null)
			{
				m_Height = float.Parse(Subnode.GetAttribute("Height"));
				m_Frame = short.Parse(Subnode.GetAttribute("Frame"));
				m_FixedWeight = float.Parse(Subnode.GetAttribute("Weight"));
				m_Size = short.Parse(Subnode.GetAttribute("Size"));
			}
			Subnode = (XmlElement)Appearance.SelectSingleNode("HumanAppearance");
			if (Subnode != null)
			{
				m_HumanAppearance = new HumanAppearance();
				m_HumanAppearance.m_Complexion = Subnode.GetAttribute("Complexion");
				m_HumanAppearance.m_HairColor = Subnode.GetAttribute("HairColor");
				m_HumanAppearance.m_EyeColor = Subnode.GetAttribute("EyeColor");
			}
			else
				m_HumanAppearance = null;
		}
		#endregion Serialization
	
		#region ICharacterSection functions
		/// <summary>
		/// Returns a new control on each call.
		/// </summary>
		public Control CreateEditPage()
		{
			return new AppearanceSectionCtrl();
		}
	
		public void CopyFrom(ICharacterSection cs)
		{
			// The cast throws InvalidCastException if cs is another section type. No change notice
			// is raised for the copied values.
			CharacterSectionAppearance from = (CharacterSectionAppearance)cs;
			m_Species = from.m_Species;
			m_SpeciesName = from.m_SpeciesName;
			m_BodyTypeTable = from.m_BodyTypeTable;
			m_Handedness = from.m_Handedness;
			m_Height = from.m_Height;
			m_Frame = from.m_Frame;
			m_FixedWeight = from.m_FixedWeight;
			m_Size = from.m_Size;
			// The body type table is shared by reference, while the coloring is copied into a new
			// object so the two sections never share it.
			if (from.m_HumanAppearance != null)
			{
				m_HumanAppearance = new HumanAppearance();
				m_HumanAppearance.m_Complexion = from.m_HumanAppearance.m_Complexion;
				m_HumanAppearance.m_EyeColor = from.m_HumanAppearance.m_EyeColor;
				m_HumanAppearance.m_HairColor = from.m_HumanAppearance.m_HairColor;
			}
			else
				m_HumanAppearance = null;
		}

		public void Print(CharacterPrintData printdata)
		{
			// Draws only on page 1; other pages leave this section blank.
			if (printdata.CurrentPage != 1)
				return;
			// One rounded rectangle is reused by assigning its Rectangle before each fill and
			// outline.
			RoundedRectangle rr;
			RectangleF left, right;

			// Section title
			rr = new RoundedRectangle(new RectangleF(70, 73,
				45, 7), (float)1.5);
			printdata.Graphics.FillPath(printdata.HeaderBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Appearance", printdata.FontH1,
				printdata.TextBrush, rr.Rectangle, printdata.SFCentered);

			// Two columns of fields, each 22.5 wide, start at y 82 and step down 6.4 per row: 82,
			// 88.4, 94.8, and 101.2 for the Size row.
			left = new RectangleF(70, 82, 22.5f, 6.4f);
			right = new RectangleF(92.5f, 82, 22.5f, 6.4f);
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Height", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);
			printdata.Graphics.DrawString(this.Height.ToString(),
				printdata.FontText, printdata.TextBrush, left,
				printdata.SFRightCenter);
			rr.Rectangle = right;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Complexion", printdata.FontH3,
				printdata.TextBrush, right.Left + 1, right.Top, printdata.SFLeftTop);
			if (this.m_HumanAppearance != null)
				printdata.Graphics.DrawString(this.m_HumanAppearance.m_Complexion,
					printdata.FontText, printdata.TextBrush, right,
					printdata.SFRightCenter);
			else
				printdata.Graphics.DrawString("n/a",
					printdata.FontText, printdata.TextBrush, right,
					printdata.SFRightCenter);

			left.Offset(0, 6.4f);
			right.Offset(0, 6.4f);
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Frame", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);
			printdata.Graphics.DrawString(this.FrameName,
				printdata.FontText, printdata.TextBrush, left,
				printdata.SFRightCenter);
			rr.Rectangle = right;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Hair Color", printdata.FontH3,
				printdata.TextBrush, right.Left + 1, right.Top, printdata.SFLeftTop);
			if (this.m_HumanAppearance != null)
				printdata.Graphics.DrawString(this.m_HumanAppearance.m_HairColor,
					printdata.FontText, printdata.TextBrush, right,
					printdata.SFRightCenter);
			else
				printdata.Graphics.DrawString("n/a",
					printdata.FontText, printdata.TextBrush, right,
					printdata.SFRightCenter);

			left.Offset(0, 6.4f);
			right.Offset(0, 6.4f);
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Weight", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);
			printdata.Graphics.DrawString(this.Weight.ToString(),
				printdata.FontText, printdata.TextBrush, left,
				printdata.SFRightCenter);
			rr.Rectangle = right;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Eye Color", printdata.FontH3,
				printdata.TextBrush, right.Left + 1, right.Top, printdata.SFLeftTop);
			if (this.m_HumanAppearance != null)
				printdata.Graphics.DrawString(this.m_HumanAppearance.m_EyeColor,
					printdata.FontText, printdata.TextBrush, right,
					printdata.SFRightCenter);
			else
				printdata.Graphics.DrawString("n/a",
					printdata.FontText, printdata.TextBrush, right,
					printdata.SFRightCenter);

			left.Offset(0, 6.4f);
			right.Offset(0, 6.4f);
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Size", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);
			printdata.Graphics.DrawString(this.Size.ToString(),
				printdata.FontText, printdata.TextBrush, left,
				printdata.SFRightCenter);
			rr.Rectangle = right;

			// Below the paired rows the fields span both columns at width 45: Handedness at 107.6,
			// General Appearance at 114 and 12.8 tall, then Medical at 126.8 and 19.2 tall, ending
			// at 146.
			left.Offset(0, 6.4f);
			left.Width = 45;
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Handedness", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);
			printdata.Graphics.DrawString(this.HandednessText,
				printdata.FontText, printdata.TextBrush, left,
				printdata.SFRightCenter);

			left.Offset(0, 6.4f);
			left.Width = 45;
			left.Height = 12.8f;
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			// Only a label is drawn here and in Medical; the box is left empty.
			printdata.Graphics.DrawString("General Appearance", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);

			left.Offset(0, 12.8f);
			left.Width = 45;
			left.Height = 19.2f;
			rr.Rectangle = left;
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Medical", printdata.FontH3,
				printdata.TextBrush, left.Left + 1, left.Top, printdata.SFLeftTop);

			// Species sits in a separate column at x 20, level with the first row.
			rr = new RoundedRectangle(new RectangleF(20, 82, 45, 6.4f), 1.5f);
			printdata.Graphics.FillPath(printdata.FieldBrush, rr.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, rr.Path);
			printdata.Graphics.DrawString("Species", printdata.FontH3,
				printdata.TextBrush, rr.Rectangle.Left + 1, rr.Rectangle.Top,
				printdata.SFLeftTop);
			printdata.Graphics.DrawString(this.SpeciesName,
				printdata.FontText, printdata.TextBrush, rr.Rectangle,
				printdata.SFRightCenter);
		}
		#endregion ICharacterSection functions
	}
}
