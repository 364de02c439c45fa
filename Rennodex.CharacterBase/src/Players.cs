/*
 * Holds one CharacterList shared across the process. The static constructor creates it before
 * Players is first used, and the read-only property always returns that same instance.
 */
namespace Rennodex.CharacterBase
{
	/// <summary>
	///  Haupt-Wrapper zum Managen von Hauptcharakteren
	/// </summary>
	public class Players
	{
		static CharacterList		m_CharacterList = null;

		// ######################################################
		static Players()
		{
			m_CharacterList = new CharacterList();
		}

		// ######################################################
		// Properties
		// ######################################################

		public static CharacterList CharacterList
		{
			get{return( m_CharacterList );}
		}
	}
}
