/*
 * Keeps a character's fifteen attributes in a hashtable keyed by attribute ID. It loads and saves
 * them as XML elements named after each attribute's class, copies values from another section, and
 * draws them on the first printed page. Init binds the owning character and fills every standard
 * attribute with 10; Read or ReadXml can then rebuild them from saved data. Each stored attribute
 * has its Changed event wired to Attribute_Changed, which reports SectionName to the owner.
 * AttributeBase averages three attributes into one rounded value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;

using Rennodex.CharacterBase;

using Rennodex.Skills;

using ApplicationFramework;


namespace Rennodex.HMGold
{

	public class CharacterSectionAttributes : ICharacterSection, IAttributes
	{

		/// <summary>
		/// Passed to the owner's OnChanged so it knows which section changed.
		/// </summary>
		public static readonly string SectionName = "ATTRIBUTES";

		/// <summary>
		/// Lookups go through byte keys, both in the indexer and in AttributeBase.
		/// </summary>
		private Hashtable m_Attributes = new Hashtable(20);

		/// <summary>
		/// Stays null until Init or the one-argument constructor sets it; any change notification
		/// before then throws NullReferenceException.
		/// </summary>
		private BaseCharacter m_Owner = null;

		/// <summary>
		/// Leaves the table empty and the owner null, so Init must follow before attributes are
		/// seeded.
		/// </summary>
		public CharacterSectionAttributes()
		{
		}

		/// <summary>
		/// The owner is set first because AddStandardAttributes ends by calling m_Owner.OnChanged.
		/// </summary>
		public void Init(BaseCharacter c)
		{
			m_Owner = c;
			AddStandardAttributes();
		}

		/// <summary>
		/// If there is no Attributes child, the current attributes are kept. Otherwise the table is
		/// cleared and rebuilt. Unknown element names and classes without a byte constructor are
		/// skipped. Text that is not a byte, such as "300", makes Byte.Parse throw.
		/// </summary>
		public void Read(XmlElement charnode)
		{
			XmlElement attributeelement = (XmlElement)charnode.SelectSingleNode("Attributes");
			if (attributeelement == null)
				return;

			m_Attributes.Clear();

			XmlNodeList attributes = attributeelement.ChildNodes;
			foreach (XmlNode child in attributes)
			{
				XmlElement element = child as XmlElement;
				if (element != null)
				{
					// For example, an element named Strength with text 12 resolves to
					// Rennodex.HMGold.Strength and is built as new Strength(12).
					Type attributeType = Type.GetType("Rennodex.HMGold." + element.Name);
					if (attributeType != null)
					{
						System.Reflection.ConstructorInfo cons = attributeType.GetConstructor(new Type[] { typeof(byte) });
						if (cons != null)
						{
							byte val = Byte.Parse(element.InnerText);
							Attribute attribute = (Attribute)cons.Invoke(new object[] { val });

							AddAttribute(attribute);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes one child per attribute, named by Name and holding Value. The order follows
		/// hashtable enumeration. Read can only restore an element whose Name matches its class
		/// name.
		/// </summary>
		public void Write(XmlElement charnode)
		{
			XmlElement attributes = charnode.OwnerDocument.CreateElement("Attributes");
			foreach (Attribute attribute in m_Attributes.Values)
			{
				XmlElement attrib = charnode.OwnerDocument.CreateElement(attribute.Name);
				attrib.InnerText = attribute.Value.ToString();
				attributes.AppendChild(attrib);
			}
			charnode.AppendChild(attributes);
		}

		public System.Windows.Forms.Control CreateEditPage()
		{
			AttributeControl ac = new AttributeControl();
			return ac;
		}

		/// <summary>
		/// Throws InvalidCastException if cs is another section type. Only values are copied, for
		/// the IDs present here. A source that lacks one of those IDs yields null and throws
		/// NullReferenceException.
		/// </summary>
		public void CopyFrom(ICharacterSection cs)
		{
			CharacterSectionAttributes app = (CharacterSectionAttributes)cs;
			foreach (Attribute attr in m_Attributes.Values)
			{
				attr.Value = app[attr.ID].Value;
			}
		}

		public void Print(CharacterPrintData printdata)
		{
			// only print on first page
			if (printdata.CurrentPage != 1)
				return;

			// Header box for the physical column; coordinates are in the Graphics object's page
			// units.
			RoundedRectangle r = new RoundedRectangle(new RectangleF(120f, 73f, 23f, 7f), 1.5f);
			printdata.Graphics.FillPath(printdata.HeaderBrush, r.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, r.Path);

			printdata.Graphics.DrawString("Physical",
				printdata.FontH1,
				printdata.TextBrush,
				r.Rectangle,
				printdata.SFCentered);

			// Ten fields are stacked 6.4 apart, so the last field (Voice) starts at y = 82 + 9 ×
			// 6.4 = 139.6.
			RectangleF rect = new RectangleF(120f, 82f, 23f, 6.4f);
			PrintAttribute(printdata, r, "Strength", Strength.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Endurance", Endurance.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Dexterity", Dexterity.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Agility", Agility.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Speed", Speed.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Eyesight", Eyesight.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Hearing", Hearing.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Smell/Taste", SmellTaste.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Touch", Touch.Value.ToString(), rect);
			rect.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Voice", Voice.Value.ToString(), rect);

			// Comeliness sits on its own, left of the physical column.
			PrintAttribute(printdata, r, "Comeliness", Comeliness.Value.ToString(), new RectangleF(92.5f, 101.2f, 22.5f, 6.4f));

			// Two side-by-side columns, each holding two rows: Intelligence and Will on the left,
			// Aura and Morality on the right.
			rect = new RectangleF(148f, 82f, 22.5f, 6.4f);
			RectangleF rect2 = new RectangleF(170.5f, 82f, 22.5f, 6.4f);

			PrintAttribute(printdata, r, "Intelligence", Intelligence.Value.ToString(), rect);
			PrintAttribute(printdata, r, "Aura", Aura.Value.ToString(), rect2);

			rect.Offset(0f, 6.4f);
			rect2.Offset(0f, 6.4f);
			PrintAttribute(printdata, r, "Will", Will.Value.ToString(), rect);
			PrintAttribute(printdata, r, "Morality", Morality.Value.ToString(), rect2);
		}

		/// <summary>
		/// Reuses one rounded rectangle by assigning each field's bounds to it before filling and
		/// outlining. The name is drawn top-left, 1 unit in from the edge; the value is drawn
		/// right-aligned and vertically centred.
		/// </summary>
		private void PrintAttribute(CharacterPrintData printdata, RoundedRectangle r, string name, string value, RectangleF rect)
		{
			r.Rectangle = rect;
			printdata.Graphics.FillPath(printdata.FieldBrush, r.Path);
			printdata.Graphics.DrawPath(printdata.LinePen, r.Path);
			printdata.Graphics.DrawString(name, printdata.FontH3, printdata.TextBrush, rect.Left + 1f, rect.Top, printdata.SFLeftTop);
			printdata.Graphics.DrawString(value, printdata.FontText, printdata.TextBrush, rect, printdata.SFRightCenter);
		}

		/// <summary>
		/// Sets only the owner; no standard attributes are added here.
		/// </summary>
		public CharacterSectionAttributes(BaseCharacter character)
		{
			m_Owner = character;
		}

		/// <summary>
		/// Adds all fifteen attributes at 10 and notifies the owner once. Calling it when any of
		/// those IDs already exists throws from Hashtable.Add.
		/// </summary>
		public void AddStandardAttributes()
		{
			AddAttribute(SkillAttribute.Agl, 10);
			AddAttribute(SkillAttribute.Aur, 10);
			AddAttribute(SkillAttribute.Cml, 10);
			AddAttribute(SkillAttribute.Dex, 10);
			AddAttribute(SkillAttribute.End, 10);
			AddAttribute(SkillAttribute.Eye, 10);
			AddAttribute(SkillAttribute.Hrg, 10);
			AddAttribute(SkillAttribute.Int, 10);
			AddAttribute(SkillAttribute.Mor, 10);
			AddAttribute(SkillAttribute.Smt, 10);
			AddAttribute(SkillAttribute.Spd, 10);
			AddAttribute(SkillAttribute.Str, 10);
			AddAttribute(SkillAttribute.Tch, 10);
			AddAttribute(SkillAttribute.Voi, 10);
			AddAttribute(SkillAttribute.Wil, 10);
			m_Owner.OnChanged(SectionName);
		}

		/// <summary>
		/// Fills only the missing slots with 10, using the same index-to-attribute mapping as the
		/// properties below. For example, data lacking Morality gets Morality(10) in slot 13. No
		/// owner notification is raised.
		/// </summary>
		public void CheckAttributes()
		{
			if (this[0] == null)
				AddAttribute(SkillAttribute.Str, 10);

			if (this[1] == null)
				AddAttribute(SkillAttribute.End, 10);

			if (this[2] == null)
				AddAttribute(SkillAttribute.Dex, 10);

			if (this[3] == null)
				AddAttribute(SkillAttribute.Agl, 10);

			if (this[7] == null)
				AddAttribute(SkillAttribute.Spd, 10);

			if (this[8] == null)
				AddAttribute(SkillAttribute.Eye, 10);

			if (this[9] == null)
				AddAttribute(SkillAttribute.Hrg, 10);

			if (this[10] == null)
				AddAttribute(SkillAttribute.Smt, 10);

			if (this[11] == null)
				AddAttribute(SkillAttribute.Tch, 10);

			if (this[12] == null)
				AddAttribute(SkillAttribute.Voi, 10);

			if (this[4] == null)
				AddAttribute(SkillAttribute.Int, 10);

			if (this[5] == null)
				AddAttribute(SkillAttribute.Aur, 10);

			if (this[6] == null)
				AddAttribute(SkillAttribute.Wil, 10);

			if (this[13] == null)
				AddAttribute(SkillAttribute.Mor, 10);

			if (this[14] == null)
				AddAttribute(SkillAttribute.Cml, 10);

		}

		/// <summary>
		/// Rounds the mean to the nearest integer. For example, 12+13+14 = 39 gives 13; 12+12+13 =
		/// 37 gives 12 (remainder 1, kept); 12+13+13 = 38 gives 13 (remainder 2, rounded up). A
		/// missing attribute throws NullReferenceException on .Value.
		/// </summary>
		public int AttributeBase(SkillAttribute id1, SkillAttribute id2, SkillAttribute id3)
		{
			int total = ((Attribute)m_Attributes[(byte)id1]).Value + ((Attribute)m_Attributes[(byte)id2]).Value + ((Attribute)m_Attributes[(byte)id3]).Value;
			int baseRank = total / 3;
			if ((total % 3) == 2)
				baseRank++;

			return baseRank;
		}

		/// <summary>
		/// Each property reads a fixed byte slot and returns null if that slot is empty.
		/// </summary>
		public Attribute Strength { get { return this[0]; } }
		public Attribute Endurance { get { return this[1]; } }
		public Attribute Dexterity { get { return this[2]; } }
		public Attribute Agility { get { return this[3]; } }
		public Attribute Intelligence { get { return this[4]; } }
		public Attribute Aura { get { return this[5]; } }
		public Attribute Will { get { return this[6]; } }
		public Attribute Speed { get { return this[7]; } }
		public Attribute Eyesight { get { return this[8]; } }
		public Attribute Hearing { get { return this[9]; } }
		public Attribute SmellTaste { get { return this[10]; } }
		public Attribute Touch { get { return this[11]; } }
		public Attribute Voice { get { return this[12]; } }
		public Attribute Morality { get { return this[13]; } }
		public Attribute Comeliness { get { return this[14]; } }

		/// <summary>
		/// Hashtable.Add throws ArgumentException if an attribute with the same ID is already
		/// stored.
		/// </summary>
		public void AddAttribute(Attribute a)
		{
			a.Changed += new EventHandler(Attribute_Changed);
			m_Attributes.Add(a.ID, a);
		}

		/// <summary>
		/// Maps the enum to its concrete class; any other value throws ApplicationException.
		/// </summary>
		public void AddAttribute(SkillAttribute id, byte val)
		{
			switch (id)
			{
				case SkillAttribute.Str:
					AddAttribute(new Strength(val));
					break;
				case SkillAttribute.End:
					AddAttribute(new Endurance(val));
					break;
				case SkillAttribute.Dex:
					AddAttribute(new Dexterity(val));
					break;
				case SkillAttribute.Agl:
					AddAttribute(new Agility(val));
					break;
				case SkillAttribute.Int:
					AddAttribute(new Intelligence(val));
					break;
				case SkillAttribute.Aur:
					AddAttribute(new Aura(val));
					break;
				case SkillAttribute.Wil:
					AddAttribute(new Will(val));
					break;
				case SkillAttribute.Spd:
					AddAttribute(new Speed(val));
					break;
				case SkillAttribute.Eye:
					AddAttribute(new Eyesight(val));
					break;
				case SkillAttribute.Hrg:
					AddAttribute(new Hearing(val));
					break;
				case SkillAttribute.Smt:
					AddAttribute(new SmellTaste(val));
					break;
				case SkillAttribute.Tch:
					AddAttribute(new Touch(val));
					break;
				case SkillAttribute.Mor:
					AddAttribute(new Morality(val));
					break;
				case SkillAttribute.Voi:
					AddAttribute(new Voice(val));
					break;
				case SkillAttribute.Cml:
					AddAttribute(new Comeliness(val));
					break;
				default:
					throw new ApplicationException("invalid attribute id: " + id.ToString());
			}
		}

		public Attribute this[byte index]
		{
			get { return (Attribute)m_Attributes[index]; }
			// Unhooks the old attribute's handler and hooks the new one, so a replaced attribute
			// stops notifying the owner. Assigning null leaves an empty slot that getters report
			// as null.
			set
			{
				Attribute attr = (Attribute)m_Attributes[index];
				if (attr != null)
					attr.Changed -= new EventHandler(Attribute_Changed);
				m_Attributes[index] = value;
				if (value != null)
					value.Changed += new EventHandler(Attribute_Changed);
			}
		}

		protected virtual void OnChanged()
		{
			m_Owner.OnChanged(SectionName);
		}

		/// <summary>
		/// Streaming counterpart of Write, always wrapped in an Attributes element.
		/// </summary>
		public void WriteXml(XmlWriter wrt,bool elementhandling)
		{
			wrt.WriteStartElement("Attributes");
			foreach (Attribute a in m_Attributes.Values)
				wrt.WriteElementString(a.Name, a.Value.ToString());
			wrt.WriteEndElement();
		}

		/// <summary>
		/// When elementhandling is true, the reader is on the Attributes start tag and this method
		/// consumes it. Unlike Read, existing entries are not cleared first, so IDs already stored
		/// make AddAttribute throw.
		/// </summary>
		public void ReadXml(XmlReader rdr,bool elementhandling)
		{
			if (rdr.IsEmptyElement)
			{
				if(elementhandling)
					rdr.ReadStartElement("Attributes");
				return;
			}

			if(elementhandling)
				rdr.ReadStartElement("Attributes");

			// Recognised elements are consumed whole by ReadElementString. Every other node is
			// stepped over one at a time until the closing Attributes tag is reached.
			while (!(rdr.NodeType == XmlNodeType.EndElement && rdr.Name == "Attributes"))
			{
				if (rdr.NodeType == XmlNodeType.Element)
				{
					Type attributeType = Type.GetType("Rennodex.HMGold." + rdr.Name);
					if (attributeType != null)
					{
						System.Reflection.ConstructorInfo cons = attributeType.GetConstructor(new Type[] { typeof(byte) });

						if (cons != null)
						{
							byte val = Byte.Parse(rdr.ReadElementString());
							Attribute attribute = (Attribute)cons.Invoke(new object[] { val });

							AddAttribute(attribute);
						}
						else
						{
							rdr.Read();
						}
					}
					else
					{
						rdr.Read();
					}
				}
				else
				{
					rdr.Read();
				}
			}
			// Consumes the closing tag so the caller resumes after this section.
			rdr.Read();
		}


		#region Event Handlers
		/// <summary>
		/// Forwards any single attribute change as a change of the whole section.
		/// </summary>
		private void Attribute_Changed(object sender, EventArgs e)
		{
			OnChanged();
		}
		#endregion
	}
}
