/*
 * Abstract base for inventory entries. It holds a name, a quality and set membership, and works
 * out weight and value from per-piece figures times the count. Setting a tracked field marks the
 * item modified and raises Changed. Binary serialization goes through the XML form: GetObjectData
 * writes the attributes into an "Item" element and stores the document text, and the serialization
 * constructor parses that text back through ReadDOM. Subclasses extend WriteDOM and ReadDOM and
 * override the weight, value and container members.
 */
using System;
using System.Runtime.Serialization;
using ApplicationFramework;
using System.Windows.Forms;
using System.Xml;

namespace Rennodex.Items
{
	[Serializable]
	public abstract class Item : ISerializable, IDOMSerializable
	{
		/// <summary>
		/// DataFormats.GetFormat registers the name if it is not yet known, so every caller in the
		/// process gets the same format string.
		/// </summary>
		public static string ClipboardFormat = DataFormats.GetFormat("Rennodex.Item").Name;

		public event EventHandler Changed;
		
		public abstract string ItemType
		{
			get;
		}

		public abstract string TooltipText
		{
			get;
		}

		public abstract bool Edit(IWin32Window parent);
		public abstract Item Clone();

		protected ItemSet	m_ItemSet = ItemSet.All;
		protected ItemList	m_Parent = null;
		protected string	m_Name = "";
		/// <summary>
		/// Default quality 75, which the edit dialog's tooltip calls average.
		/// </summary>
		protected short		m_Quality = 75;
		/// <summary>
		/// Set by OnChanged and cleared only by assigning IsModified; changing Parent does not set
		/// it.
		/// </summary>
		private bool		m_Modified = false;


		public Item()
		{
		}

		public Item(Item i)
		{
			CopyDeepFrom(i);
		}

		/// <summary>
		/// If the stored XML has no "Item" root, the fields keep their defaults: empty name,
		/// quality 75 and ItemSet.All.
		/// </summary>
		public Item(SerializationInfo info, StreamingContext c)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(info.GetString("Item"));

			XmlElement root = (XmlElement)doc.SelectSingleNode("Item");
			if(root != null)
				ReadDOM(root);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Item");

			WriteDOM(root);
			doc.AppendChild(root);
			info.AddValue("Item", doc.InnerXml);
		}

		#region IDOMSerializable Members

		public virtual void WriteDOM(XmlElement e)
		{
			// EncodeName escapes characters that are not valid in XML names, and ReadDOM reverses
			// it with DecodeName; the set is written as its enum text, which Enum.Parse reads
			// back.
			e.SetAttribute("Name", XmlConvert.EncodeName(m_Name));
			e.SetAttribute("Quality", m_Quality.ToString());
			e.SetAttribute("ItemSet", m_ItemSet.ToString("G"));
		}

		public virtual void ReadDOM(XmlElement e)
		{
			m_Name = XmlConvert.DecodeName(e.GetAttribute("Name"));
			// short.Parse throws if the Quality attribute is missing or not a number, and the
			// ItemSet text is parsed case-sensitively.
			m_Quality = short.Parse(e.GetAttribute("Quality"));
			m_ItemSet = (ItemSet)Enum.Parse(typeof(ItemSet), e.GetAttribute("ItemSet"), false);
		}
		#endregion

		public virtual ItemList Parent { get { return m_Parent; } set { if(m_Parent != value) m_Parent = value; } }
		/// <summary>
		/// Name and ItemSet raise Changed only when the new value differs, while Parent never
		/// raises it.
		/// </summary>
		public virtual string Name { get { return m_Name; } set { if(m_Name != value) { m_Name = value; OnChanged(); } } }
		public virtual ItemSet ItemSet { get { return m_ItemSet; } set { if(m_ItemSet != value) { m_ItemSet = value; OnChanged(); } } }

		public virtual bool IsModified { get { return m_Modified; } set { m_Modified = value; } }
		/// <summary>
		/// True when any bit is shared; an item in Combat|City tested with a City mask gives true.
		/// </summary>
		public virtual bool IsInSet(ItemSet mask) { return (mask & m_ItemSet) != 0; }

		public virtual bool				IsContainer	{ get { return false; } }
		public virtual ItemList			ItemList	{ get { return null; } }
		/// <summary>
		/// A plain item counts as one piece, and the setter ignores the value.
		/// </summary>
		public virtual long				Count		{ get { return 1; } set {} }
		public virtual short			Quality		{ get { return m_Quality; } set { m_Quality = value; OnChanged(); } }

		public virtual float			SingleWeight { get { return 0; } set {} }
		public virtual float			ContentsWeight { get { return 0; } }
		/// <summary>
		/// With SingleWeight 2.5, Count 4 and ContentsWeight 0, Weight is 10.
		/// </summary>
		public virtual float			Weight { get { return SingleWeight * Count + ContentsWeight; } }

		public virtual float			SingleValue { get { return 1; } set {} }
		public virtual float			Value { get { return SingleValue * Count; } }

		public override string ToString()
		{
			return Name;
		}

		public string GetPath()
		{
			// Names are joined with '€', so a parent path "Pack" and the name "Rope" give
			// "Pack€Rope"; an empty parent path gives just the name.
			string path = m_Parent.GetPath();
			if(path.Length > 0)
				return path + "€" + Name;
			return Name;
		}

		protected virtual void OnChanged()
		{
			// The item is marked modified before notifying, so handlers already see IsModified as
			// true.
			m_Modified = true;
			if(Changed != null)
				Changed(this, new EventArgs());
		}

		protected void CopyFrom(Item i)
		{
			// The copy is detached from the source's parent list.
			m_Parent = null;
			m_Name = i.Name;
			m_Quality = i.Quality;
			m_ItemSet = i.ItemSet;
		}

		protected void CopyDeepFrom(Item i)
		{
			m_Parent = null;
			m_Name = i.Name;
			m_Quality = i.Quality;
			m_ItemSet = i.ItemSet;
		}
	}
}
