/*
 * Holds a named, nestable collection of characters and sub-lists, reports every change through the
 * Changed event and keeps a modified flag that the IsModified getter checks through the whole
 * tree. Add, Remove, Clear and the Name setter go through one of the OnChanged overloads, which
 * set the flag before raising the event. Save writes the tree as nested XML elements through
 * WriteDOM and clears this list's own flag. Load builds a temporary list with ReadDOM, takes over
 * its contents and raises a single Mass event.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using ApplicationFramework;

namespace Rennodex.CharacterBase
{
	// ######################################################################
	public class CharacterListEventArgs : System.EventArgs
	{
		/// <summary>
		/// Says which of Character or CharacterList holds the item. The two getters cast unchecked,
		/// so reading the wrong one throws InvalidCastException. With the one-argument constructor,
		/// both return null.
		/// </summary>
		public  CharacterListEventType EventType;
		protected   object  m_Item;

		/// <summary>
		/// Used for Mass and DataChanged events, which carry no item.
		/// </summary>
		public CharacterListEventArgs( CharacterListEventType et )
		{
			EventType = et;
			m_Item = null;
		}

		public CharacterListEventArgs( CharacterListEventType et, BaseCharacter c )
		{
			EventType = et;
			m_Item = c;
		}

		public CharacterListEventArgs( CharacterListEventType et, CharacterList cl )
		{
			EventType = et;
			m_Item = cl;
		}

		public BaseCharacter Character
		{
			get{return( (BaseCharacter) m_Item );}
		}

		public CharacterList CharacterList
		{
			get{return( (CharacterList) m_Item );}
		}
	}


	// ######################################################################
	public delegate void CharacterChangedEvent( object sender, CharacterChangedEventArgs e );
	public delegate void CharacterListEventHandler( object sender, CharacterListEventArgs e );
	/// <summary>
	/// Mass means the whole content was replaced or cleared. Handlers get no item with it and
	/// should rebuild their view.
	/// </summary>
	public enum CharacterListEventType{ CharacterAdded, CharacterRemoved, ListAdded, ListRemoved, DataChanged, Mass };
	public enum CharacterListViewMode{ Character, Action, Player };

	// ######################################################################
	// ######################################################################
	[Serializable]
	public class CharacterList : ISerializable, IDOMSerializable
	{
		/// <summary>
		/// Holds only this list's subscribers; nested lists raise their own Changed events, which
		/// do not reach this one.
		/// </summary>
		public		CharacterListEventHandler		Changed;

		protected		System.Collections.ArrayList	m_CharacterLists;
		protected		System.Collections.ArrayList	m_Characters;
		protected		string						m_Name;
		private	bool								m_Modified = false;

		// #######
		public CharacterList()
		{
			m_CharacterLists = new System.Collections.ArrayList();
			m_Characters = new System.Collections.ArrayList();
		}

		// #######
		public void Load( string sFilePath )
		{
			// The file is read into a fresh CharacterList first because ReadDOM appends rather
			// than replaces, so reading into this list would keep old entries.
			if( System.IO.File.Exists( sFilePath ) )
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				// With no resolver the parser does not fetch external resources that the file
				// refers to.
				doc.XmlResolver = null;
				CharacterList cl = new CharacterList();
				doc.Load( sFilePath );
				// If the root element is not CharacterList, SelectSingleNode returns null and
				// ReadDOM throws NullReferenceException.
				cl.ReadDOM( (XmlElement)doc.SelectSingleNode( "/CharacterList" ) );
				m_CharacterLists = cl.m_CharacterLists;
				m_Characters = cl.m_Characters;
				m_Name = cl.m_Name;
				OnChanged( CharacterListEventType.Mass );
				// Reset after OnChanged, because OnChanged always sets the flag to true.
				m_Modified = false;
			}
			else
				throw new Exception( "file '" + sFilePath + "' does not exist" );
		}

		// #######
		public void Save( string sFilePath )
		{
			System.Xml.XmlDocument	doc = new XmlDocument();
			System.Xml.XmlElement	el = doc.CreateElement( "CharacterList" );
			WriteDOM( el );
			doc.AppendChild( el ); 
			doc.Save( sFilePath );
			m_Modified = false;
		}

		// #######
		public string Name
		{
			get{return( m_Name );}
			// Any name change raises DataChanged and marks the list modified, even when the value
			// is unchanged.
			set{ m_Name = value; OnChanged();}
		}

		// #######
		public int CountCharacter
		{
			get{return( m_Characters.Count );}
		}

		// #######
		public int CountCharacterList
		{
			get{return( m_CharacterLists.Count );}
		}

		// #######
		public bool IsModified
		{
			get
			{
				// Checks this list, then its characters, then its sub-lists recursively, and stops
				// at the first one that is modified.
				if( m_Modified )
					return( true );
				foreach( BaseCharacter c in m_Characters )
					if( c.IsModified )
						return( true );
				foreach( CharacterList cl in m_CharacterLists )
					if( cl.IsModified )
						return( true );
				return( false );
			}
			set
			{
				// False clears the whole tree recursively, but true marks only this list.
				if( value == false )
				{
					m_Modified = false;
					foreach( BaseCharacter c in m_Characters )
						c.IsModified = false;
					foreach( CharacterList cl in m_CharacterLists )
						cl.IsModified = false;
				}
				else 
					m_Modified = true;
			}
		}

		// #######
		public void Add( BaseCharacter c )
		{
			m_Characters.Add( c );
			OnChanged( CharacterListEventType.CharacterAdded, c );
		}

		// #######
		public void Remove( BaseCharacter c )
		{
			// ArrayList.Remove ignores an item it does not hold, so CharacterRemoved is raised
			// either way.
			m_Characters.Remove( c );
			OnChanged( CharacterListEventType.CharacterRemoved, c );
		}

		// #######
		public void Add( CharacterList cl )
		{
			m_CharacterLists.Add( cl );
			OnChanged( CharacterListEventType.ListAdded, cl );
		}

		// #######
		public void Remove( CharacterList cl )
		{
			m_CharacterLists.Remove( cl );
			OnChanged( CharacterListEventType.ListRemoved, cl );
		}

		// #######
		public bool Contains( BaseCharacter c )
		{
			return( m_Characters.Contains( c ) );
		}

		// #######
		public void Clear()
		{
			// The name is kept; only the contents are emptied.
			m_Characters.Clear();
			m_CharacterLists.Clear();
			OnChanged( CharacterListEventType.Mass );
		}

		// #######
		public System.Collections.IList Characters
		{
			// Returns the live list, so changes made through it raise no event and do not set the
			// modified flag.
			get{return( m_Characters );}
		}

		// #######
		public System.Collections.IEnumerable CharacterLists
		{
			get{return( m_CharacterLists );}
		}


		// ==========
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Binary serialization is not supported. Use WriteDOM and ReadDOM instead.
			throw new NotSupportedException();
		}

		// ==========
		public void WriteDOM( XmlElement node  )
		{
			// The node must belong to a document, because the child elements are created through
			// its OwnerDocument.
			node.SetAttribute( "Name", m_Name );
			node.SetAttribute( "CharacterCount", m_Characters.Count.ToString() );
			node.SetAttribute( "CharacterListCount", m_CharacterLists.Count.ToString() );

			foreach( BaseCharacter c in m_Characters )
			{
				XmlElement el = node.OwnerDocument.CreateElement( "Character" );
				c.Write( el );
				node.AppendChild( el );
			}

			// Each sub-list becomes a nested CharacterList element written recursively, so a tree
			// of lists makes a matching tree of XML elements.
			foreach( CharacterList cl in m_CharacterLists )
			{
				XmlElement el = node.OwnerDocument.CreateElement( "CharacterList" );
				cl.WriteDOM( el );
				node.AppendChild( el );
			}

		}

		// ==========
		public void ReadDOM( XmlElement node  )
		{
			m_Name = node.GetAttribute( "Name" );
			// int.Parse throws if either count attribute is missing or is not a number.
			int characters = int.Parse( node.GetAttribute( "CharacterCount" ) );
			int characterlists = int.Parse( node.GetAttribute( "CharacterListCount" ) );

			// The relative path matches only direct child elements, so characters of nested lists
			// are read by the recursive call below and not pulled into this list.
			XmlNodeList childnodes = node.SelectNodes( "Character" );
			foreach( XmlElement el in childnodes )
			{
				// The factory decides the concrete character type; each element then fills that
				// object through Read.
				BaseCharacter hc = Rennodex.CharacterBase.CharacterFactory.CreateCharacter();
				hc.Read( el );
				m_Characters.Add( hc );
			}

			childnodes = node.SelectNodes( "CharacterList" );
			foreach( XmlElement el in childnodes )
			{
				CharacterList cl = new CharacterList();
				cl.ReadDOM( el );
				m_CharacterLists.Add( cl );
			}

			OnChanged( CharacterListEventType.Mass );

		}

		
		protected virtual void OnChanged() 
		{
			// The flag is set before the event is raised, so handlers already see IsModified as
			// true.
			m_Modified = true;
			if( Changed != null )
				Changed( this, new CharacterListEventArgs( CharacterListEventType.DataChanged ) ); 
		}

		protected virtual void OnChanged( CharacterListEventType et ) 
		{
			m_Modified = true;
			if( Changed != null )
				Changed( this, new CharacterListEventArgs( et ) );
		}

		protected virtual void OnChanged( CharacterListEventType et, BaseCharacter c ) 
		{
			m_Modified = true;
			if( Changed != null )
				Changed( this, new CharacterListEventArgs( et, c ) );
		}

		protected virtual void OnChanged( CharacterListEventType et, CharacterList cl ) 
		{
			m_Modified = true;
			if( Changed != null )
				Changed( this, new CharacterListEventArgs( et, cl ) );
		}
	} // class CharacterList
}
