/*
 * Declares the contract each character section implements (owner-aware Init, XML Read/Write,
 * CopyFrom, an edit control, printing) and the properties its edit control exposes.
 */
using System.Xml;

namespace Rennodex.CharacterBase
{
	public interface ICharacterSection 
	{
		void Init( BaseCharacter c );
		void Read(XmlElement charnode);
		void Write(XmlElement charnode);
		void CopyFrom( ICharacterSection from );
		System.Windows.Forms.Control CreateEditPage();
		void Print( CharacterPrintData printdata );
	}

	public interface ICharacterSectionControl
	{
		string TabName{ get; }
		BaseCharacter Character{ get; set; }
		int	SequenceNr{get;}
	} // interface ICharacterSectionControl

}
