using System.Xml;

namespace ApplicationFramework
{
	/// <summary>
	/// Summary description for DOMSerializable.
	/// </summary>
	public interface IDOMSerializable
	{
		/// <summary>
		/// The implementer writes its state into the element it is given.
		/// </summary>
		void WriteDOM( XmlElement node );
		void ReadDOM( XmlElement node );
	}
}
