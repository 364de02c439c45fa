/*
 * Basic stackable item that adds a count, a per-unit weight and value, and an ammunition flag to
 * the Item base. The four fields travel as XML attributes through WriteDOM and ReadDOM, and both
 * call the base first. Binary serialization wraps that same XML in a string under the key Thing.
 * Clone goes through the copy constructor, which copies the fields through CopyFrom, and Edit
 * round-trips the fields through ThingDialog.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Serialization;
using ApplicationFramework;

namespace Rennodex.Items
{
	/// <summary>
	/// Summary description for Thing.
	/// </summary>
	[Serializable]
	public class Thing : Item, ISerializable
	{
		protected long m_Count;
		protected float m_Weight;
		protected float m_Value;
		protected bool m_Ammunition;

		/// <summary>
		/// Default constructor
		/// </summary>
		public Thing()
		{
			// A new Thing starts as one unit weighing 1 and worth 1, and is not ammunition.
			m_Count=1;
			m_Weight=1;
			m_Value=1;
			m_Ammunition=false;
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="thing"></param>
		internal Thing(Thing thing)
		{
			// The base default constructor runs first, and CopyDeepFrom then overwrites its state;
			// for a Thing this copies nothing beyond what CopyFrom copies.
			this.CopyDeepFrom(thing);
		}

		/// <summary>
		/// serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="c"></param>
		protected Thing(SerializationInfo info, StreamingContext c)
			: base(info,c)
		{
			// now mis-use the DOMSerialization routines to do the rest
			// of the serialization
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			doc.LoadXml(info.GetString("Thing"));

			// ReadDOM is virtual, so a derived class's override runs here; if the stored root
			// element is not named Thing, nothing more is read.
			XmlElement node=(XmlElement)doc.SelectSingleNode("Thing");
			if(node!=null)
				ReadDOM(node);
		}

		/// <summary>
		/// Serialization: Get Object Data
		/// </summary>
		/// <param name="info"></param>
		/// <param name="c"></param>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext c)
		{
			// Stores the inherited data first; the Thing key is added after it.
			GetObjectData(info,c);

			// now mis-use the DOMSerialization routines to do the rest
			// of the serialization
			XmlDocument doc=new XmlDocument();
			XmlElement root=doc.CreateElement("Thing");
			WriteDOM(root);
			doc.AppendChild(root);
			info.AddValue("Thing",doc.InnerXml);
		}

		public override void WriteDOM(XmlElement e)
		{
			base.WriteDOM(e);
			e.SetAttribute("Count",m_Count.ToString());
			e.SetAttribute("Value",m_Value.ToString());
			e.SetAttribute("Weight",m_Weight.ToString());
			e.SetAttribute("Ammunition",m_Ammunition.ToString());
		}

		public override void ReadDOM(XmlElement e)
		{
			base.ReadDOM(e);
			// Every attribute must be present and parseable; a missing one gives an empty string,
			// and Parse throws a FormatException.
			m_Count=long.Parse(e.GetAttribute("Count"));
			m_Value=float.Parse(e.GetAttribute("Value"));
			m_Weight=float.Parse(e.GetAttribute("Weight"));
			m_Ammunition=bool.Parse(e.GetAttribute("Ammunition"));
		}

		public override string ItemType{ get {return "Thing"; }}
		public override bool IsContainer { get { return false; }}

		
		public override long Count
		{
			get { return m_Count; }
			set
			{
				m_Count=value;
				// Each setter stores the value first and then calls OnChanged.
				OnChanged();
			}
		}

		public override float SingleWeight
		{
			get { return m_Weight; }
			set
			{
				m_Weight=value;
				OnChanged();
			}
		}
		
		public override float SingleValue
		{
			get { return m_Value; }
			set
			{
				m_Value=value;
				OnChanged();
			}
		}

		public override string TooltipText
		{
			get
			{
				// Example: a count of 3, the name arrows and quality 2 give "3 arrows (Quality
				// 2)".
				return string.Format("{0} {1} (Quality {2})",m_Count.ToString(),m_Name,m_Quality.ToString());
			}
		}

		public bool Ammunition
		{
			get { return m_Ammunition; }
			set
			{
				m_Ammunition=value;
				OnChanged();
		}
		}
#region ICommand methods
		/// <summary>
		/// prepare and run the edit dialog for a thing
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public override bool Edit(IWin32Window parent)
		{
			System.Windows.Forms.Form form=new ThingDialog();

			((ThingDialog)form).TextName.Text=m_Name;
			((ThingDialog)form).NumCount.Value=(decimal)m_Count;
			((ThingDialog)form).NumValue.Value=(decimal)m_Value;
			((ThingDialog)form).NumWeight.Value=(decimal)m_Weight;
			((ThingDialog)form).NumQuality.Value=m_Quality;
			((ThingDialog)form).m_CheckAmmunition.Checked=m_Ammunition;
			((ThingDialog)form).m_ItemSetCtrl.ItemSet=m_ItemSet;
			// Fields change only on OK, and a cancel returns false with the item untouched. On OK
			// the fields are assigned directly instead of through the setters, and OnChanged is
			// called once at the end.
			if(form.ShowDialog(parent)==DialogResult.OK)
			{
				m_Name=((ThingDialog)form).TextName.Text;
				// The decimal-to-long cast drops any fraction, e.g. 2.7 becomes 2.
				m_Count=(long)((ThingDialog)form).NumCount.Value;
				m_Value=(float)((ThingDialog)form).NumValue.Value;
				m_Weight=(float)((ThingDialog)form).NumWeight.Value;
				m_Quality=(short)((ThingDialog)form).NumQuality.Value;
				m_Ammunition=((ThingDialog)form).m_CheckAmmunition.Checked;
				m_ItemSet=((ThingDialog)form).m_ItemSetCtrl.ItemSet;
				OnChanged();
				return true;
			}
			return false;

		}
#endregion ICommand methods

#region ICloneable methods
		public override Item Clone()
		{
			// ContainerItem and Food override Clone, so their copies keep their own type and extra
			// fields.
			return new Thing(this);
		}
		#endregion ICloneable methods

#region Implementation
		protected void CopyFrom(Thing t)
		{
			// Copies the Item-level state first, then the four Thing fields.
			base.CopyFrom(t);
			m_Count=t.m_Count;
			m_Value=t.m_Value;
			m_Weight=t.m_Weight;
			m_Ammunition=t.m_Ammunition;
		}

		protected void CopyDeepFrom(Thing t)
		{
			this.CopyFrom(t);
		}

		#endregion Implementation
		
	}
}
