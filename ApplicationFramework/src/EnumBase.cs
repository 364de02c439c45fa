using System;
using System.Reflection;

namespace ApplicationFramework
{
	/// <summary>
	/// Summary description for EnumBase.
	/// </summary>
	public class EnumBase
	{
		/// <summary>
		/// The value that equality, hashing, ToString and Parse all rely on.
		/// </summary>
		short m_Value;

		protected EnumBase( short v )
		{
			m_Value = v;
		}

		//kinda nasty
		public override bool Equals( object obj )
		{
			// Comparison is by the short value only, so instances of two different EnumBase
			// subclasses with the same number count as equal.
			if ( obj is EnumBase )
			{
				return m_Value.Equals( ( (EnumBase)obj ).m_Value );
			}
			else if ( obj is short )
			{
				// Lets a boxed short compare equal to an instance. Any other type, null included,
				// is not equal.
				return m_Value.Equals( (short)obj );
			}
			else
				return false;
		}

		public override int GetHashCode()
		{
			return m_Value.GetHashCode();
		}

		public override string ToString()
		{
			return m_Value.ToString();
		}

		public static EnumBase Parse( Type type, string v )
		{
			// Only numeric characters are accepted, so a minus sign is rejected and negative
			// values can never be parsed. A number above 32767 passes here and then fails in
			// short.Parse.
			foreach ( char c in v )
			{
				if ( !Char.IsNumber( c ) )
					throw new FormatException( v + "is no valid value for " + type.Name );
			}
			// The target type must declare a (short) constructor; it is found by reflection and
			// may be protected.
			ConstructorInfo ci = type.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof( short ) }, null );
			if ( ci == null )
				throw new Exception( type.Name + " has no ( short ) constructor" );
			return (EnumBase)ci.Invoke( new object[] { short.Parse( v ) } );
		}
	}
}
