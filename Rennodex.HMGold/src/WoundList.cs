/*
 * Holds a character's wounds and keeps each wound's Character the same as the list's own. It also
 * re-raises every add, remove and per-wound change through one Changed event. Add and Del attach
 * or detach the list's WoundChanged handler and track the shock wound, while IPs and
 * CurrentBloodloss sum over the wounds on every read. Binary serialization stores the whole list
 * as a single XML string: WriteDOM builds it and ReadDOM rebuilds it, then calls OnDeserialization
 * to reassign characters and find the shock wound again.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;

using ApplicationFramework;
using Rennodex.Items;
using Rennodex.CharacterBase;

namespace Rennodex.HMGold
{
	[Serializable]
	public class WoundList : ISerializable, ApplicationFramework.IDOMSerializable, IEnumerable, IDeserializationCallback
	{
		protected ArrayList m_Wounds = new ArrayList();
		/// <summary>
		/// Only one shock wound is remembered: the last one added or loaded wins, and deleting any
		/// shock wound clears it.
		/// </summary>
		protected Wound m_ShockWound = null;
		protected BaseCharacter m_Character = null;

		public event WoundListEventHandler Changed;

		public WoundList()
		{
		}

		public Wound ShockWound
		{
			get { return m_ShockWound; }
		}

		public BaseCharacter Character
		{
			get { return m_Character; }
			// Pushes the character down to every wound already held so that the list and its
			// wounds share one owner.
			set {
				m_Character = value; 
				foreach (Wound w in m_Wounds)
					w.Character = m_Character;
			}
		}

		public int IPs
		{
			get 
			{
				int ips = 0;
				foreach (Wound w in m_Wounds) 
				{
					// For example, wounds with IP 3 and 5 give 8, and an empty list gives 0.
					ips += w.IP;
				}
				return ips;
			}
		}

		public int CurrentBloodloss
		{
			get 
			{
				int bl = 0;
				foreach( Wound w in m_Wounds ) 
				{
					bl += w.BleedingRate;
				}
				return bl;
			}
		}

		protected void WoundChanged(object sender, EventArgs e)
		{
			// The sender is the Wound whose own event fired, so this cast relies on only wounds
			// subscribing this handler.
			this.OnChanged(WoundListEventType.Changed, (Wound)sender);
		}

		public bool Add(Wound w)
		{
			m_Wounds.Add(w);
			w.Character = m_Character;
			w.Changed += new EventHandler(WoundChanged);
			if (w.IsShockWound) m_ShockWound = w;
			OnChanged(WoundListEventType.Added, w);
			return true;
		}

		public void Del(Wound w)
		{
			m_Wounds.Remove(w);
			// A fresh delegate unhooks the one Add attached, because delegate equality compares
			// target and method.
			w.Changed -= new EventHandler(WoundChanged);
			w.Character = null;
			if (w.IsShockWound) m_ShockWound = null;
			this.OnChanged(WoundListEventType.Removed, w);
		}

		public long Count
		{
			get { return m_Wounds.Count; }
		}

		public Wound this[int index]
		{
			get { return (Wound)this.m_Wounds[index]; }
		}

		protected virtual void OnChanged(WoundListEventType t, Wound w)
		{
			if (this.Changed != null)
				Changed(this, new WoundListEventArgs(t, w));
		}

		#region Serialization, Deserialization

		public void OnDeserialization(object sender)
		{
			foreach (Wound w in m_Wounds) 
			{
				w.Character = m_Character;
				if( w.IsShockWound ) 
					m_ShockWound = w;
			}
		}

		/// <summary>
		/// The stored string is parsed back as XML and its root element is replayed through
		/// ReadDOM. m_Character is still null here, so wounds get a character only when Character
		/// is set later.
		/// </summary>
		public WoundList(SerializationInfo info, StreamingContext c)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(info.GetString("Wounds"));
			XmlElement node = (XmlElement)doc.SelectSingleNode("Wounds");
			if (node != null)
				this.ReadDOM(node);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement node = doc.CreateElement("Wounds");
			this.WriteDOM(node);
			doc.AppendChild(node);
			info.AddValue("Wounds", doc.InnerXml);
		}

		// IDOMSerializable implementation
		public virtual void WriteDOM(XmlElement node)
		{
			XmlElement sub;

			foreach (Wound w in m_Wounds)
			{
				sub = node.OwnerDocument.CreateElement("Wound");
				w.WriteDOM(sub);
				node.AppendChild(sub);
			}
		}

		// IDOMSerializable implementation
		public virtual void ReadDOM(XmlElement node)
		{
			XmlNodeList wounds = node.SelectNodes("Wound");
			Wound w;

			foreach (XmlElement sub in wounds) 
			{
				w = new Wound();
				w.ReadDOM(sub);
				// Loaded wounds are appended to any already held, and no Added event is raised for
				// them, unlike Add.
				m_Wounds.Add(w);
				w.Changed += new EventHandler(WoundChanged);
			}
			// Reused here to hand loaded wounds the list's character and to locate the shock
			// wound.
			OnDeserialization(null);
		}

		#endregion

		#region IEnumerable implementation
		public IEnumerator GetEnumerator()
		{
			return m_Wounds.GetEnumerator();
		}
		#endregion

	}
}
