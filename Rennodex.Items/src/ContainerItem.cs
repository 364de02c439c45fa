using System;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Serialization;
using ApplicationFramework;

namespace Rennodex.Items
{
	/// <summary>
	/// Summary description for ContainerItem.
	/// </summary>
	[Serializable]
	public class ContainerItem : Thing, ISerializable
	{
		/// <summary>
		/// Holds the contents; this container is set as the list's Parent so that path lookups can
		/// walk upward.
		/// </summary>
		protected ItemList m_ItemList=new ItemList();

		/// <summary>
		/// Default constructor
		/// </summary>
		public ContainerItem() : base()
		{
			m_ItemList=new ItemList();
			m_ItemList.Parent=this;
			// This caps the total contents weight, not the number of items; Add refuses an item
			// that would push Weight past it.
			m_ItemList.MaxContents=999999;
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="ci"></param>
		internal ContainerItem(ContainerItem ci)
		{
			m_ItemList=new ItemList();
			m_ItemList.Parent=this;
			m_ItemList.MaxContents=999999;
			// The list has to exist before CopyDeepFrom, because CopyFrom clears it and then fills
			// it with clones.
			CopyDeepFrom(ci);
		}

		/// <summary>
		/// serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="c"></param>
		private ContainerItem(SerializationInfo info, StreamingContext c)
			: base(info,c)
		{
			// now mis-use the DOMSerialization routines to do the rest
			// of the serialization
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			// Reads a separate "ContainerItem" string; the Thing-level string was already read by
			// the base constructor.
			doc.LoadXml(info.GetString("ContainerItem"));

			XmlElement node=(XmlElement)doc.SelectSingleNode("ContainerItem");
			if(node!=null)
				ReadDOM(node);
			m_ItemList.Parent=this;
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
			XmlElement root=doc.CreateElement("ContainerItem");
			WriteDOM(root);
			doc.AppendChild(root);
			info.AddValue("ContainerItem",doc.InnerXml);
			// Thing's serialization constructor asks for this key; the Thing data itself was read
			// from the Item data already, and this element is not named Thing.
			info.AddValue("Thing",doc.InnerXml);
		}

		public override void WriteDOM(XmlElement e)
		{
			base.WriteDOM(e);

			// Lets write out the contents
			XmlElement el=e.OwnerDocument.CreateElement("Contents");
			// Each child is written as its own element, named after its ItemType, so ReadDOM can
			// rebuild it through ItemFactory.
			m_ItemList.WriteDOM(el);
			e.AppendChild(el);
		}

		public override void ReadDOM(XmlElement e)
		{
			base.ReadDOM(e);

			// now read the contents of the container in...
			m_ItemList.Clear();

			XmlElement cel=(XmlElement)e.SelectSingleNode("Contents");
			if(cel!=null)
				m_ItemList.ReadDOM(cel);
		}

		public override string ItemType{ get {return "Container"; }}

		/// <summary>
		/// A change of the contents counts as a change of the container.
		/// </summary>
		public override bool IsModified
		{
			get { return base.IsModified || m_ItemList.IsModified; }
			set { base.IsModified=value; m_ItemList.IsModified=value; }
		}
		public override bool IsContainer { get { return true; }}

		public override ItemList ItemList
		{
			get { return m_ItemList; }
		}

		/// <summary>
		/// A container always counts as one, and any value set is ignored, so Weight and Value
		/// never multiply it.
		/// </summary>
		public override long Count {
			get {return 1;}
			set {return;}
		}

		public override float SingleWeight
		{
			get { return m_Weight;}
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
				return string.Format("{0} (Contains {1} Items)",m_Name,m_ItemList.Count.ToString());
			}
		}

		public override float Weight
		{
			// Its own weight plus the contents, for example 2 + 10.5 = 12.5.
			get{return SingleWeight*Count+ContentsWeight;}
		}
		public override float Value
		{
			// Value leaves out the contents, unlike Weight.
			get{return SingleValue*Count;}
		}
		/// <summary>
		/// prepare and run the edit dialog for a ContainerItem
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public override bool Edit(IWin32Window parent)
		{
			System.Windows.Forms.Form form=new ContainerItemDialog();

			((ContainerItemDialog)form).TextName.Text=m_Name;
			((ContainerItemDialog)form).NumValue.Value=(decimal)m_Value;
			((ContainerItemDialog)form).NumWeight.Value=(decimal)m_Weight;
			((ContainerItemDialog)form).NumMaxWeight.Value=(decimal)m_ItemList.MaxContents;
			((ContainerItemDialog)form).NumQuality.Value=m_Quality;
			((ContainerItemDialog)form).m_ItemSetCtrl.ItemSet=m_ItemSet;
			if(form.ShowDialog(parent)==DialogResult.OK)
			{
				m_Name=((ContainerItemDialog)form).TextName.Text;
				m_Value=(float)((ContainerItemDialog)form).NumValue.Value;
				m_Weight=(float)((ContainerItemDialog)form).NumWeight.Value;
				// The dialog's MaxWeight field maps to the contents weight cap.
				m_ItemList.MaxContents=(float)((ContainerItemDialog)form).NumMaxWeight.Value;
				m_Quality=(short)((ContainerItemDialog)form).NumQuality.Value;
				m_ItemSet=((ContainerItemDialog)form).m_ItemSetCtrl.ItemSet;
				OnChanged();
				return true;
			}
			return false;
		}

#region ICloneable methods
		public override Item Clone()
		{
			return new ContainerItem(this);
		}
#endregion ICloneable methods

#region Implementation
		protected void CopyFrom(ContainerItem ci)
		{
			base.CopyFrom(ci);
			// Only the contents are cleared here; the deep copy then refills them.
			m_ItemList.Clear();
			m_ItemList.MaxContents=ci.m_ItemList.MaxContents;
		}

		protected void CopyDeepFrom(ContainerItem ci)
		{
			this.CopyFrom(ci);
			// Each child is cloned, so the copy shares no items with the source.
			m_ItemList.CopyDeepFrom(ci.m_ItemList);
		}

		#endregion Implementation
		
	}
}
