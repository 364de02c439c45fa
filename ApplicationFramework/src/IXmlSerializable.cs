using System.Xml;

namespace ApplicationFramework
{
	/// <summary>
	/// XmlSerializeable Classes shoudl implement this interface.
	/// </summary>
	public interface IXmlSerializable
	{
		/// <summary>
		/// The flag decides whether the implementer writes or reads its own enclosing element.
		/// </summary>
		void WriteXml(XmlWriter wrt, bool elementhandling);
		void ReadXml(XmlReader rdr, bool elementhandling);
	}
	
}
