/*
 * Models one wound on a character and applies treatment, bloodloss and healing rolls to it. The
 * weapon aspect picks one of five three-row tables, and the severity picks the row. That row
 * supplies the wound's name, the material it needs, the healing rate when untreated, and a healing
 * rate after treatment for each roll result. Each ...Result method builds its message from the
 * current state, and its Apply... partner then changes that state, so the message must be fetched
 * before applying. Setters and the Apply methods that change state raise Changed, and
 * serialization stores the whole wound as one XML string built by WriteDOM.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using Rennodex.CharacterBase;
using Rennodex.Basics;
using Rennodex.Items;
using Rennodex.Skills;

using ApplicationFramework;

namespace Rennodex.HMGold {
	
	[Serializable()]
	public partial class Wound : ISerializable, IDOMSerializable {
		
		/// <summary>
		/// Owning character; bloodloss messages read its Name, and treatment and healing cast it to
		/// IHealth, ISkills or IAttributes, so it must be set before those methods run.
		/// </summary>
		public BaseCharacter Character;
		
		/// <summary>
		/// Healing lowers this toward zero; reaching zero removes the wound from the character's
		/// WoundList, and IsOpenWound compares it against per-aspect thresholds.
		/// </summary>
		public short		m_IP;
		public WeaponAspect	m_Aspect;
		public WoundSeverity	m_Severity;
		public bool		m_Infected;
		public short		m_BleedingRate;
		public HitLocation	m_Location;
		/// <summary>
		/// Starts as the table's untreated rate and is replaced by the treatment result; the code
		/// prints the enum's numeric value plus one as the rate number and uses that same sum as
		/// the EML multiplier.
		/// </summary>
		public HealingRate	m_HR;
		/// <summary>
		/// Used instead of m_HR while m_Infected is true and printed without an offset; healing
		/// sets it to 0 on death and to 6 when the infection is beaten.
		/// </summary>
		public byte		m_InfectedHR;
		public bool		m_Treated;
		/// <summary>
		/// Set after any healing roll on a non-bleeding wound; a marginal failure can infect an
		/// open wound only once this is true.
		/// </summary>
		public bool		m_AlreadyHealingRolled;
		public short		m_UntreatedDays;
		
		/// <summary>
		/// The int arguments are cast to short, so values outside the short range wrap rather than
		/// fail.
		/// </summary>
		public Wound (HitLocation loc, WeaponAspect a, WoundSeverity s, int ips, int br) : this() {
			m_Location = loc;
			m_Aspect = a;
			m_Severity = s;
			m_IP = (short)ips;
			m_BleedingRate = (short)br;
			m_Infected = false;
			// Must follow the assignments of m_Aspect and m_Severity, because NoTreatmentHR looks
			// up the table row from them.
			m_HR = NoTreatmentHR;
			m_InfectedHR = 1;
			m_Treated = false;
			m_AlreadyHealingRolled = false;
			m_UntreatedDays = 0;
		}

		/// <summary>
		/// In every table, rows are indexed by the numeric severity, so severity must be 0 to 2.
		/// Each row's four-entry array is indexed by the numeric Success value. Blunt and Squeeze
		/// share this table.
		/// </summary>
		internal HealingData[] BluntHealingData = new HealingData[] {
			new HealingData ("bruise", "wrap a cold compress around the concussion (5d6min)", "wet bandages; herbal remedies/ointments +20 EML", 30, HealingRate.H5, new HealingRate[] {HealingRate.H4, HealingRate.H5, HealingRate.H6, HealingRate.EE}),
			new HealingData ("fracture", "set the bones and splinting (5d6min); setting generates a E2 shock roll", "sticks, ropes and bandages", 20, HealingRate.MI, new HealingRate[] {HealingRate.GI, HealingRate.MI, HealingRate.H5, HealingRate.H6}),
			new HealingData ("compound fracture (10d6min)", "surgery, cleaning and dressing the wound; patient makes E4 shock roll; gets perhaps a new wound", "sharp knive, needle & thread,  water, bandages", 0, HealingRate.GI, new HealingRate[] {HealingRate.B1, HealingRate.GI, HealingRate.MI, HealingRate.H5})
		};

		/// <summary>
		/// Shared by the Edged, Bite and Claw aspects.
		/// </summary>
		internal HealingData[] EdgedHealingData = new HealingData[] {
			new HealingData ("shallow cut 1\"", "clean and dress wound (2d6 min)", "water and bandages", 30, HealingRate.H5, new HealingRate[] {HealingRate.H4, HealingRate.H5, HealingRate.H6, HealingRate.EE}),
			new HealingData ("cut (2\"-6\")", "clean and dress wound (2d6+IP/2 min)", "water & bandages, needle & thread", 20, HealingRate.H4, new HealingRate[] {HealingRate.B1, HealingRate.H4, HealingRate.H5, HealingRate.H6}),
			new HealingData ("deep, long cut", "surgery, cleaning and dressing the wound; patient makes E4 shock roll; gets perhaps a new wound", "sharp knive, needle & thread, water, bandages", 10, HealingRate.GI, new HealingRate[] {HealingRate.B1, HealingRate.GI, HealingRate.MI, HealingRate.H5})
		};

		/// <summary>
		/// Shared by the Point and Stab aspects.
		/// </summary>
		internal HealingData[] PointHealingData = new HealingData[] {
			new HealingData ("shallow puncture (1\")", "clean and dress wound (2d6 min)", "water and bandages", 25, HealingRate.H5, new HealingRate[] {HealingRate.H4, HealingRate.H5, HealingRate.H6, HealingRate.EE}),
			new HealingData ("puncture (3\")", "clean and dress wound (2d6+IP/2 min)", "needle & thread, water and bandages", 15, HealingRate.MI, new HealingRate[] {HealingRate.MI, HealingRate.MI, HealingRate.H5, HealingRate.H6}),
			new HealingData ("deep puncture", "surgery, cleaning and dressing the wound; patient makes E4 shock roll; gets perhaps a new wound", "sharp knive, needle & thread, water & bandages", 5, HealingRate.GI, new HealingRate[] {HealingRate.B1, HealingRate.GI, HealingRate.MI, HealingRate.H5})
		};

		internal HealingData[] FireHealingData = new HealingData[] {
			new HealingData ("minor burn", "wrap a cold compress around the burned skin (5d6min)", "wet bandages; herbal remedies/ointments +20 EML", 30, HealingRate.H5, new HealingRate[] {HealingRate.H4, HealingRate.H5, HealingRate.H6, HealingRate.EE}),
			new HealingData ("wide burn", "clean and dress wound (2d6min)", "water and bandages", 15, HealingRate.H3, new HealingRate[] {HealingRate.H2, HealingRate.H3, HealingRate.H4, HealingRate.H5}),
			new HealingData ("charred skin", "clean and dress wound (3d6min)", "water & bandages", 0, HealingRate.H2, new HealingRate[] {HealingRate.H1, HealingRate.H2, HealingRate.H3, HealingRate.H4})
		};

		/// <summary>
		/// For the black-flesh row every treatment result is a bleeding rate, so ApplyTreatment on
		/// it always sets a bleeding rate of 1 to 3.
		/// </summary>
		internal HealingData[] FrostHealingData = new HealingData[] {
			new HealingData ("chilled flesh", "warm and massage the body part (1d3hours)", "-", 50, HealingRate.H5, new HealingRate[] {HealingRate.H4, HealingRate.H5, HealingRate.EE, HealingRate.EE}),
			new HealingData ("frostbite", "warm and massage the body part (1d3hours)", "-", 25, HealingRate.H4, new HealingRate[] {HealingRate.MI, HealingRate.H4, HealingRate.H5, HealingRate.EE}),
			new HealingData ("severe frostbite, black flesh", "amputate the body part (special action; see rules); E5 shock roll", "sharp knive, water, bandages", 0, HealingRate.GI, new HealingRate[] {HealingRate.B3, HealingRate.B2, HealingRate.B1, HealingRate.B1})
		};

		/// <summary>
		/// Unlike the main constructor, this one takes every field it copies from the source wound
		/// through CopyFrom.
		/// </summary>
		public Wound (Wound w) {
			CopyFrom (w);
		}
		
		#region Serialization

		/*		By implementing the interface ISerializable you are able to store
				all need data of an object in a XML document. This is done with the function
				GetObjectData:
		*/
		
		private Wound (SerializationInfo info, StreamingContext c) {
			/*		This is the constructor, that is called if the object is read from a file.
					It is not visible, because it should only be called by the
					serializer in .NET.
		*/

			XmlDocument xml = new XmlDocument();
			// The serialized form is a single string entry named "Wound" holding a whole XML
			// document, as written by GetObjectData.
			xml.LoadXml (info.GetString("Wound"));
			// If the document has no root "Wound" element, ReadDOM is skipped and the fields keep
			// their initial values.
			XmlElement node = (XmlElement)xml.SelectSingleNode("Wound");
			if (node != null) {
				this.ReadDOM (node);
			}
		}
		
		/// <summary>
		/// Writes the fields into a throwaway document and stores its InnerXml, so the binary
		/// stream carries one XML string rather than separate fields.
		/// </summary>
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)	{
			XmlDocument xml = new XmlDocument();

			XmlElement node = xml.CreateElement("Wound");
			WriteDOM (node);
			xml.AppendChild (node);
			info.AddValue ("Wound", xml.InnerXml);
		}
		
		/// <summary>
		/// Aspect and Severity are written by enum name ("G" format) and booleans as True/False
		/// text; Character is not written.
		/// </summary>
		public void WriteDOM (XmlElement node) {
			node.SetAttribute ("IP", m_IP.ToString());
			node.SetAttribute ("Aspect", m_Aspect.ToString("G"));
			node.SetAttribute ("Severity", m_Severity.ToString("G"));
			node.SetAttribute ("Infected", m_Infected.ToString());
			node.SetAttribute ("InfectedHR", m_InfectedHR.ToString());
			node.SetAttribute ("BleedingRate", m_BleedingRate.ToString());
			node.SetAttribute ("HR", m_HR.ToString());
			node.SetAttribute ("Treated", m_Treated.ToString());
			node.SetAttribute ("AlreadyHR", m_AlreadyHealingRolled.ToString());
			node.SetAttribute ("UntreatedDays", m_UntreatedDays.ToString());
			
			XmlElement xec = node.OwnerDocument.CreateElement("Location");
			// The location is saved as its body type table's name plus an index.
			xec.SetAttribute ("BodyTypeTable", m_Location.BodyTypeTable.ToString());
			xec.SetAttribute ("Index", m_Location.Index.ToString());
			node.AppendChild (xec);
		}
		
		#endregion //Serialization

		#region Properties
		
		/// <summary>
		/// Writing through this property raises Changed, while the Apply methods write
		/// m_BleedingRate directly and raise it themselves.
		/// </summary>
		public int BleedingRate 
		{
			get { return (int)m_BleedingRate; }
			set 
			{ 
				m_BleedingRate = (short)value;
				OnChanged ();
			}
		}
		
		public string DescriptionText {
			get {
				// For example, a shallow cut on a location named "left arm" reads "shallow cut 1"
				// at the left arm", using the table row's name.
				return String.Format ("{0} at the {1}", this.WoundText, this.LocationText);
			}
		}
		
		/// <summary>
		/// Maps the nine aspects onto five tables, just as NoTreatmentHR and TreatmentHR do; an
		/// unlisted aspect throws, and a severity outside 0 to 2 fails on the array index.
		/// </summary>
		internal HealingData ActHealingData {
			get {
				switch (m_Aspect) {
					case WeaponAspect.Blunt : case WeaponAspect.Squeeze :
						return BluntHealingData[(int)m_Severity];
					case WeaponAspect.Edged : case WeaponAspect.Bite : case WeaponAspect.Claw : 
						return EdgedHealingData[(int)m_Severity];
					case WeaponAspect.Point : case WeaponAspect.Stab :
						return PointHealingData[(int)m_Severity];
					case WeaponAspect.Fire :
						return FireHealingData[(int)m_Severity];
					case WeaponAspect.Frost :
						return FrostHealingData[(int)m_Severity];
					default : throw new Exception ("unknown weapon aspect");
				}
			}
		}

		public string HRText {
			get {
				// An infected wound shows its infection rate, such as "H3" for m_InfectedHR 3,
				// whatever m_HR holds.
				if (m_Infected) {
					return "H" + m_InfectedHR.ToString();
				} else {
					switch (m_HR) {
						case HealingRate.H1 : return "H1";
						case HealingRate.H2 : return "H2";
						case HealingRate.H3 : return "H3";
						case HealingRate.H4 : return "H4";
						case HealingRate.H5 : return "H5";
						case HealingRate.H6 : return "H6";
						case HealingRate.MI : return "MI";
						case HealingRate.GI : return "GI";
						// All three bleeding rates collapse into one label, so the text does not
						// show how heavy the bleeding is.
						case HealingRate.B1 : case HealingRate.B2 : case HealingRate.B3 : return "Bleeding";
						case HealingRate.EE : return "EE";
						default : throw new Exception ("unknown HealingRate");
					}
				}
			}
		}
		
		public int IP {
			get { return (int)m_IP; }
			set {
				m_IP = (short)value;
				OnChanged ();
			}
		}
		
		public bool IsBleeding {
			get { return m_BleedingRate > 0; }
		}
		
		public bool IsInfected {
			get { return m_Infected; }
		}
		
		public bool IsShockWound {
			get { return m_Location.IsShock; }
		}
		
		public bool IsUntreated {
			get { return !m_Treated; }
		}
		
		public short UntreatedDays {
			get { return m_UntreatedDays; }
		}
		
		public HitLocation Location {
			get { return m_Location; }
			set {
				m_Location = value; 
				OnChanged();
			}
		}
		
		public string LocationText {
			get { return m_Location.Name; }
		}
		
		public string WoundText {
			get {
				return this.ActHealingData.Name;
			}
		}
		
		public string NeededEquipment {
			get { return this.ActHealingData.NeededMaterial; }
		}
		
		public string Status {
			get {
				// Parts are joined by commas and the treated flag always comes last, so an
				// infected, bleeding, untreated wound gives "infected, bleeding, untreated".
				string s = "";
				if (m_Infected) s += "infected";
				if (m_BleedingRate > 0) {
					if (s.Length > 0) s += ", ";
					s += "bleeding";
				}
				if (s.Length > 0) {
					s += ", ";
				}
				if (m_Treated) {
					s += "treated";
				} else {
					s += "untreated";
				}
				return s;
			}
		}
		
		public bool IsOpenWound {
			get {
				switch (m_Aspect) {
					case WeaponAspect.Fire :
						// Fire counts as open from 16 upward and edged, piercing and biting
						// aspects from 6 upward; Blunt, Frost and Squeeze never count, so they
						// cannot become infected through healing rolls.
						if (m_IP >= 16) return true; else return false;
					case WeaponAspect.Blunt : case WeaponAspect.Frost : case WeaponAspect.Squeeze :
						return false;
					case WeaponAspect.Edged : case WeaponAspect.Point : case WeaponAspect.Bite : case WeaponAspect.Claw : case WeaponAspect.Stab :
						if (m_IP >= 6) return true; else return false;
					default : throw new Exception ("unknown Weaponaspect");
				}
			}
		}
		
		#endregion //Properties
		
		#region Edit
		
		/// <summary>
		/// The dialog edits a copy, so Cancel leaves this wound untouched; on OK the copy's fields
		/// come back through CopyFrom and one Changed is raised.
		/// </summary>
		public bool Edit (IWin32Window parent) {
			WoundDialog dlr = new WoundDialog();
			dlr.Wound.CopyFrom (this);
			dlr.Wound.Character = this.Character;
			DialogResult dret = dlr.ShowDialog(parent);
			if (dret != DialogResult.OK) {
				return false;
			} else {
				this.CopyFrom (dlr.Wound);
				this.OnChanged();
				return true;
			}
		}
		
		#endregion //Edit
		
		#region Bloodloss Treatment
		
		public string BloodlossTreatmentResult (Success s) {
			switch (s) {
				case Success.CS :
					return String.Format ("The bleeding of {0}'s {1} has been stopped",
									Character.Name, LocationText);
				case Success.MS :
					// Reads the rate before ApplyBloodlossTreatment lowers it, so a rate of 1 here
					// matches the decrement to 0 that stops the bleeding.
					if (this.BleedingRate == 1) {
						return String.Format ("The bleeding of {0}'s {1} has been stopped after some more bloodloss", 
									Character.Name, LocationText);
					} else {
						return String.Format ("The bleeding of {0}'s {1} has been lowered but it is still bleeding", 
									Character.Name, LocationText);
					}
				case Success.CF : case Success.MF :
					return String.Format ("The bleeding of {0}'s {1} was not stopped and continues bleeding",
								Character.Name, LocationText);
				default : throw new Exception ("Should never reach this line");
			}		
		}
		
		/// <summary>
		/// A critical success sets the rate to 0 and a marginal success lowers it by 1; failures
		/// leave it and raise no Changed.
		/// </summary>
		public void ApplyBloodlossTreatment (Success s) {
			switch (s) {
				case Success.CS :
					m_BleedingRate = 0;
					OnChanged();
					return;
				case Success.MS :
					this.m_BleedingRate--;
					OnChanged();
					return;
			}
		}
		
		#endregion //Bloodloss Treatment
		
		#region Treatment
		
		/// <summary>
		/// Treated wounds only report that fact, because ApplyTreatment sets m_Treated and later
		/// treatments have no effect.
		/// </summary>
		public string TreatmentResult (Success success) {
			string s = DescriptionText + ": ";
			if (m_Treated) {
				s += "has already been treated!";
			} else {
				switch (TreatmentHR(success)) {
					case HealingRate.B1 : s += "is now bleeding!";
						break;
					case HealingRate.B2 : s += "is now bleeding heavily!";
						break;
					case HealingRate.B3 : s += "is now bleeding extremely!";
						break;
					case HealingRate.EE : s += "has been healed completely!";
						break;
					case HealingRate.GI : s += "will heal (H3), but a grievous impairment will remain!";
						break;
					case HealingRate.MI : s += "will heal (H4), but a minor impairment will remain!";
						break;
					case HealingRate.H1 : case HealingRate.H2 : case HealingRate.H3 :
					case HealingRate.H4 : case HealingRate.H5: case HealingRate.H6 :
						// The printed number is the enum's numeric value plus one; for example, a
						// rate with numeric value 3 prints as H4.
						s += String.Format ("will heal with the time (H{0}).", ((int)TreatmentHR(success)+1).ToString()); 
						break;
				}
			}
			return s;
		}
		
		/// <summary>
		/// Takes the rate for this roll from the table row and stores it in m_HR; it runs once per
		/// wound because m_Treated is set at the end.
		/// </summary>
		public void ApplyTreatment (Success s) {
			if (!m_Treated) {
				this.m_HR = TreatmentHR (s);
				switch (this.TreatmentHR(s)) {
					case HealingRate.B1 :
						// A bleeding treatment result also sets the bleeding rate to match it, so
						// B1 to B3 give a rate of 1 to 3.
						this.m_BleedingRate = 1;
						break;
					case HealingRate.B2 :
						this.m_BleedingRate = 2;
						break;
					case HealingRate.B3 :
						this.m_BleedingRate = 3;
						break;
					case HealingRate.EE :
						// A complete heal zeroes m_IP and removes the wound from the character's
						// list before m_Treated is set and Changed is raised.
						this.m_IP = 0;
						((IHealth)((object)this.Character)).WoundList.Del (this);
						break;
				}
				m_Treated = true;
				OnChanged();
			}
		}
		
		#endregion //Treatment
		
		#region Healing
		
		public int HealingEML {
			get {
				// A global option picks the target. With Condition, the Condition skill gets 5 per
				// rate step; otherwise Endurance is multiplied by the rate. For example, Condition
				// 50 with m_HR value 3 gives 50+5*4=70, and Endurance 12 gives 12*4=48. An
				// infected wound uses m_InfectedHR without the plus one, so Endurance 12 at
				// InfectedHR 2 gives 24.
				if ( (HRTargetType)ApplicationFramework.OptionService.GetValue ("Character.Health.HealingRoll") == HRTargetType.Condition ) {
					if (m_Infected) {
						return ((ISkills)((object) Character)).GetML("Condition") + 5*(int)m_InfectedHR;
					} else {
						return ((ISkills)((object) Character)).GetML("Condition") + 5*((int)m_HR+1);
					}
				} else {
					if (m_Infected) {
						return ((IAttributes)((object) Character)).Endurance.Value * (int)m_InfectedHR;
					} else {
						return ((IAttributes)((object) Character)).Endurance.Value * ((int)m_HR+1);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns an empty string for a bleeding wound, matching ApplyHealing, which does nothing
		/// then. Each branch describes the change ApplyHealing would make, so call this first.
		/// </summary>
		public string HealingResult (Success success) {
			string s = DescriptionText + ": ";
			if (this.IsBleeding) {
				return "";
			}
			if (this.IsInfected) {
				switch (success) {
					case Success.CF : 
						if (m_InfectedHR <= 2) { // death (2-InfectedHR <= 0)
							s += "the infection finally won! The character DIES from gangerene!!!!";
						} else {
							s += "the infection has worsened dramatically! 40% chance that the infections spreads to adjacent bodyparts!";
						}
						break;
					case Success.MF :
						if (m_InfectedHR <= 1) { // death (1-InfectedHR <= 0)
							s += "the infection finally won! The character DIES from gangerene!!!!";
						} else {
							s += "the infection has worsened! 20% chance that the infections spreads to adjacent bodyparts!";
						}
						break;
					case Success.MS :
						if (m_InfectedHR >= 5) {
							s += "the infection has finally been defeated!";
						} else {
							s += "the infection has improved, but is not yet defeated";
						}
						break;
					case Success.CS :
						if (m_InfectedHR >= 4) {
							s += "the infection has finally been defeated!";
						} else {
							s += "the infection has improved dramatically, but is not yet defeated";
						}
						break;
				}
			} else {
				// not already infected
				switch (success) {
					case Success.CF :
						if (this.IsOpenWound) {
							s += "is now infected!";
						} else {
							s += "no improvement.";
						}
						break;
					case Success.MF :
						// A marginal failure infects only an open wound that has already had a
						// healing roll, while a critical failure needs only an open wound.
						if (m_AlreadyHealingRolled && IsOpenWound) {
							s += "is now infected!";
						} else {
							s += "no improvement.";
						}
						break;
					case Success.MS :
						// Complete healing is reported at IP 1 on a marginal success or up to IP 2
						// on a critical success, matching the thresholds in ApplyHealing.
						if (m_IP == 1) {
							s += "has completely healed";
							if (m_HR == HealingRate.GI) {
								s	+= " but a grievous impairment remains (reduce affected attribute(s))";
							}
							if (m_HR == HealingRate.MI) {
								s	+= " but a minor impairment remains (reduce affected attribute)";
							}
						} else {
							s += "has improved by 1";
						}
						break;
					case Success.CS :
						if (m_IP <= 2) {
							s += "has completely healed";
							if (m_HR == HealingRate.GI) {
								s	+= " but a grievous impairment remains (reduce affected attribute(s))";
							}
							if (m_HR == HealingRate.MI) {
								s	+= " but a minor impairment remains (reduce affected attribute)";
							}
						} else {
							s += "has improved by 2";
						}
						break;
				}
			}
			return s;
		}
		
		/// <summary>
		/// Bleeding wounds are skipped entirely; even m_AlreadyHealingRolled stays unset until the
		/// bleeding stops.
		/// </summary>
		public void ApplyHealing (Success s) {
			if (!IsBleeding) {
				if (m_Infected) {
					// healing if already infected
					switch (s) {
						case Success.CF :
							// A critical failure costs two infection steps, and death comes when
							// that would reach zero or below; for example, InfectedHR 2 kills the
							// character, while 4 drops to 2.
							if (m_InfectedHR <= 2) {
								((IHealth)((object)Character)).Dead = true;
								((IHealth)((object)Character)).Prone = true;
								m_InfectedHR = 0;
							} else {
								m_InfectedHR -= 2;
							}
							break;
						case Success.MF :
							if (m_InfectedHR <= 1) {
								((IHealth)((object)Character)).Dead = true;
								((IHealth)((object)Character)).Prone = true;
								m_InfectedHR = 0;
							} else {
								m_InfectedHR--;
							};
							break;
						case Success.MS :
							// A marginal success at 5 or a critical success at 4 or more ends the
							// infection with the rate set to 6; lower values rise by 1 or 2
							// instead.
							if (m_InfectedHR >= 5) {
								m_InfectedHR = 6;
								m_Infected = false;
							} else {
								m_InfectedHR++;
							}
							break;
						case Success.CS :
							if (m_InfectedHR >= 4) {
								m_InfectedHR = 6;
								m_Infected = false;
							} else {
								m_InfectedHR += 2;
							}
							break;
					}
				} else {
					// healing if not already infected
					switch (s) {
						case Success.CF :
							if (IsOpenWound) {
								m_Infected = true;
								// The new infection rate comes from the current healing rate, with
								// H1 and H2 giving 1 and H6 giving 5. Bleeding and EE rates leave
								// m_InfectedHR at its old value.
								switch (m_HR) {
									case HealingRate.H1: m_InfectedHR = 1; break;
									case HealingRate.H2: m_InfectedHR = 1; break;
									case HealingRate.H3: m_InfectedHR = 2; break;
									case HealingRate.H4: m_InfectedHR = 3; break;
									case HealingRate.H5: m_InfectedHR = 4; break;
									case HealingRate.H6: m_InfectedHR = 5; break;
									case HealingRate.GI: m_InfectedHR = 2; break;
									case HealingRate.MI: m_InfectedHR = 3; break;
								}
							}
							break;
						case Success.MF :
							if (m_AlreadyHealingRolled && IsOpenWound) {
								m_Infected = true;
								switch (m_HR) {
									case HealingRate.H1: m_InfectedHR = 1; break;
									case HealingRate.H2: m_InfectedHR = 1; break;
									case HealingRate.H3: m_InfectedHR = 2; break;
									case HealingRate.H4: m_InfectedHR = 3; break;
									case HealingRate.H5: m_InfectedHR = 4; break;
									case HealingRate.H6: m_InfectedHR = 5; break;
									case HealingRate.GI: m_InfectedHR = 2; break;
									case HealingRate.MI: m_InfectedHR = 3; break;
								}
							}
							break;
						case Success.MS :
							// Healing to zero removes the wound from the character's list, so
							// after this the wound is no longer in that list.
							if (m_IP == 1) {
								m_IP = 0;
								((IHealth)((object)Character)).WoundList.Del(this);
							} else {
								m_IP--;
							}
							break;
						case Success.CS :
							if (m_IP <= 2) {
								m_IP = 0;
								((IHealth)((object)Character)).WoundList.Del(this);
							} else {
								m_IP -= 2;
							}
							break;
					}
				}
				// Set after the first non-bleeding roll, which lets later marginal failures infect
				// open wounds.
				m_AlreadyHealingRolled = true;
				OnChanged();
			}
		}			
				
		#endregion //Healing
		
		#region Combat
		
		public string CombatTurnEndResult () {
			return "TODO";
		}
		
		public void ApplyCombatTurnEnd () {
		}
		
		#endregion //Combat
		
		#region ClockServiceRelated
		
		public string ProgressDay() {
			return "TODO";
		}
		
		#endregion
		
		#region Events

		/// <summary>
		/// Backing field for Changed; the Synchronized accessors lock the instance while handlers
		/// are added or removed.
		/// </summary>
		private EventHandler m_Changed;

		public event EventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_Changed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_Changed -= value; }
		}

		protected virtual void OnChanged ()
		{
			// Reads the field once per check, without a local copy; each call passes this wound as
			// the sender and a new EventArgs.
			if (m_Changed != null) { m_Changed (this, new EventArgs()); }
		}

		#endregion //Events

		#region Helper functions

		/// <summary>
		/// Picks the untreated healing rate from the same table row as ActHealingData, grouping the
		/// aspects the same way.
		/// </summary>
		protected HealingRate NoTreatmentHR {
			get {
				switch (m_Aspect) {
					case WeaponAspect.Blunt : return BluntHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Edged : return EdgedHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Point : return PointHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Fire : return FireHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Frost : return FrostHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Squeeze : return BluntHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Bite : return EdgedHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Claw : return EdgedHealingData[(int)m_Severity].NTHR;
					case WeaponAspect.Stab : return PointHealingData[(int)m_Severity].NTHR;
					default : throw new Exception ("unknown weapon aspect");
				}
			}
		}
		
		/// <summary>
		/// Returns the rate stored in the row's four-entry array at the numeric Success value, so
		/// the Success values must map to 0 to 3.
		/// </summary>
		protected HealingRate TreatmentHR (Success s) {
			switch (m_Aspect) {
				case WeaponAspect.Blunt : return BluntHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Edged : return EdgedHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Point : return PointHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Fire : return FireHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Frost : return FrostHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Squeeze : return BluntHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Bite : return EdgedHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Claw : return EdgedHealingData[(int)m_Severity].TreatmentHR[(int)s];
				case WeaponAspect.Stab : return PointHealingData[(int)m_Severity].TreatmentHR[(int)s];
				default : throw new Exception ("unknown weapon aspect");
			}
		}

		#endregion //Helper functions

		/// <summary>
		/// A row of a healing table: the texts shown to the user, an EML figure, the rate without
		/// treatment, and the rate for each treatment roll result.
		/// </summary>
		internal class HealingData {
			public string Name;
			public string Treatment;
			public string NeededMaterial;
			public int EML;
			public HealingRate NTHR;
			public HealingRate[] TreatmentHR;
			public HealingData (string n, string t, string m, int eml, HealingRate nthr, HealingRate[] thr) {
				Name = n;
				Treatment = t;
				NeededMaterial = m;
				EML = eml;
				NTHR = nthr;
				TreatmentHR = thr;
			}
		}
	}
}
