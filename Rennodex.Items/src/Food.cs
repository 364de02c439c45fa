using System;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Serialization;
using ApplicationFramework;

namespace Rennodex.Items
{
	/// <summary>
	/// Summary description for Food.
	/// </summary>
	[Serializable]
	public class Food : Thing, ISerializable
	{
		protected short m_ValidDays;
		protected float m_Nutrient;
		protected bool m_Drinkable;

		/// <summary>
		/// Default constructor
		/// </summary>
		public Food()
		{
			// Defaults: good for ten days, nutrient 100, not drinkable.
			m_ValidDays=10;
			m_Nutrient=100;
			m_Drinkable=false;
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="food"></param>
		internal Food(Food food)
		{
			CopyDeepFrom(food);
		}

		/// <summary>
		/// serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="c"></param>
		protected Food(SerializationInfo info, StreamingContext c)
			: base(info,c)
		{
			// now mis-use the DOMSerialization routines to do the rest
			// of the serialization
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			// Food data is stored under its own key, after the Thing data that the base
			// constructor already read.
			doc.LoadXml(info.GetString("Food"));

			XmlElement node=(XmlElement)doc.SelectSingleNode("Food");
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
			GetObjectData(info,c);

			// now mis-use the DOMSerialization routines to do the rest
			// of the serialization
			XmlDocument doc=new XmlDocument();
			XmlElement root=doc.CreateElement("Food");
			WriteDOM(root);
			doc.AppendChild(root);
			info.AddValue("Food",doc.InnerXml);
			// Thing's serialization constructor asks for this key; the Thing data itself was read
			// from the Item data already, and this element is not named Thing.
			info.AddValue("Thing",doc.InnerXml);
		}

		public override void WriteDOM(XmlElement e)
		{
			base.WriteDOM(e);
			e.SetAttribute("ValidDays",m_ValidDays.ToString());
			e.SetAttribute("Nutrient",m_Nutrient.ToString());
			e.SetAttribute("Drinkable",m_Drinkable.ToString());
		}

		public override void ReadDOM(XmlElement e)
		{
			base.ReadDOM(e);
			// The ValidDays value has to fit a short, or Parse throws.
			m_ValidDays=short.Parse(e.GetAttribute("ValidDays"));
			m_Nutrient=float.Parse(e.GetAttribute("Nutrient"));
			m_Drinkable=bool.Parse(e.GetAttribute("Drinkable"));
		}

		public override string ItemType{ get {return "Food"; }}
		public override bool IsContainer { get { return false; }}
		
		public override long Count
		{
			get { return m_Count; }
			set
			{
				m_Count=value;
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
				// The tooltip shows total Weight, not Count, for example "3 Bread (Quality 5, 10
				// days)".
				return string.Format("{0} {1} (Quality {2}, {3} days)",Weight.ToString(),m_Name,m_Quality.ToString(),m_ValidDays.ToString());
			}
		}
		/// <summary>
		/// prepare and run the edit dialog for a Food
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public override bool Edit(IWin32Window parent)
		{
			System.Windows.Forms.Form form=new FoodDialog();

			((FoodDialog)form).TextName.Text=m_Name;
			((FoodDialog)form).NumCount.Value=(decimal)m_Count;
			((FoodDialog)form).NumValue.Value=(decimal)m_Value;
			((FoodDialog)form).NumWeight.Value=(decimal)m_Weight;
			((FoodDialog)form).NumQuality.Value=m_Quality;
			((FoodDialog)form).m_NumValidDays.Value=m_ValidDays;
			((FoodDialog)form).m_NumNutrient.Value=(decimal)m_Nutrient;
			((FoodDialog)form).m_CheckDrinkable.Checked=m_Drinkable;
			((FoodDialog)form).m_ItemSetCtrl.ItemSet=m_ItemSet;
			if(form.ShowDialog(parent)==DialogResult.OK)
			{
				m_Name=((FoodDialog)form).TextName.Text;
				m_Count=(long)((FoodDialog)form).NumCount.Value;
				m_Value=(float)((FoodDialog)form).NumValue.Value;
				m_Weight=(float)((FoodDialog)form).NumWeight.Value;
				m_Quality=(short)((FoodDialog)form).NumQuality.Value;
				// These casts assume the dialog's ranges fit short and float.
				m_ValidDays=(short)((FoodDialog)form).m_NumValidDays.Value;
				m_Nutrient=(float)((FoodDialog)form).m_NumNutrient.Value;
				m_Drinkable=((FoodDialog)form).m_CheckDrinkable.Checked;
				m_ItemSet=((FoodDialog)form).m_ItemSetCtrl.ItemSet;
				OnChanged();
				return true;
			}
			return false;
		}

#region ICloneable methods
		public override Item Clone()
		{
			return new Food(this);
		}
#endregion ICloneable methods

#region Implementation
		/// <summary>
		/// Calls the Thing overload first, so the shared fields are copied before the food fields.
		/// </summary>
		protected void CopyFrom(Food f)
		{
			base.CopyFrom(f);
			m_ValidDays=f.m_ValidDays;
			m_Nutrient=f.m_Nutrient;
			m_Drinkable=f.m_Drinkable;
		}

		protected void CopyDeepFrom(Food t)
		{
			this.CopyFrom(t);
		}

		#endregion Implementation
		
	}
}
