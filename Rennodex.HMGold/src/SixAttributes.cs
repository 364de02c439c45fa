/*
 * Concrete attributes, one class per attribute, each fixing only its display name and an ID equal
 * to the matching byte constant in Attribute. Morality and Comeliness also offer ToString(string),
 * which turns the value into a descriptive word.
 */
using System;
using Rennodex.Basics;

namespace Rennodex.HMGold
{
	internal class Strength : Attribute
	{
		/// <summary>
		/// The starting value goes to the base field directly, so constructing an attribute raises
		/// no Changed event; every subclass below does the same.
		/// </summary>
		public Strength(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Strength"; }
		}
		public override byte ID { get { return 0; } }
	}
	internal class Endurance : Attribute
	{
		public Endurance(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Endurance"; }
		}
		public override byte ID { get { return 1; } }
	}
	internal class Dexterity : Attribute
	{
		public Dexterity(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Dexterity"; }
		}
		public override byte ID { get { return 2; } }
	}
	internal class Agility : Attribute
	{
		public Agility(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Agility"; }
		}
		public override byte ID { get { return 3; } }
	}
	internal class Intelligence : Attribute
	{
		public Intelligence(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Intelligence"; }
		}
		public override byte ID { get { return 4; } }
	}
	internal class Aura : Attribute
	{
		public Aura(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Aura"; }
		}
		public override byte ID { get { return 5; } }
	}
	internal class Will : Attribute
	{
		public Will(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Will"; }
		}
		public override byte ID { get { return 6; } }
	}

	internal class Speed : Attribute
	{
		public Speed(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Speed"; }
		}
		public override byte ID { get { return 7; } }
	}
	internal class Eyesight : Attribute
	{
		public Eyesight(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Eyesight"; }
		}
		public override byte ID { get { return 8; } }
	}
	internal class Hearing : Attribute
	{
		public Hearing(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Hearing"; }
		}
		public override byte ID { get { return 9; } }
	}
	internal class Voice : Attribute
	{
		public Voice(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Voice"; }
		}
		/// <summary>
		/// Declared before SmellTaste and Touch, but its ID is 12 to match Attribute.Voice; IDs
		/// follow the constants, not declaration order.
		/// </summary>
		public override byte ID { get { return 12; } }
	}
	internal class SmellTaste : Attribute
	{
		public SmellTaste(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "SmellTaste"; }
		}
		public override byte ID { get { return 10; } }
	}
	internal class Touch : Attribute
	{
		public Touch(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Touch"; }
		}
		public override byte ID { get { return 11; } }
	}
	
	internal class Morality : Attribute
	{
		public Morality(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Morality"; }
		}
		public override byte ID
		{
			get { return 13; }
		}
		/// <summary>
		/// An overload taking a format string, not an override of object.ToString. Only the exact,
		/// case-sensitive "G" yields a word and any other format gives the number; format must not
		/// be null, since Equals is called on it.
		/// </summary>
		public string ToString(string format)
		{
			if (format.Equals("G"))
			{
				// Bands by value: up to 4, 5 to 7, 8 to 10, 11 to 13, 14 to 16, then 17 and above;
				// for example 12 gives law-abiding.
				if (m_Value <= 4)
					return "diabolical";
				if (m_Value <= 7)
					return "unscrupulous";
				if (m_Value <= 10)
					return "corruptible";
				if (m_Value <= 13)
					return "law-abiding";
				if (m_Value <= 16)
					return "principled";
				return "exemplary";
			}
			return m_Value.ToString();
		}
	}
	internal class Comeliness : Attribute
	{
		public Comeliness(byte val)
			: base(val) {}
		public override string Name
		{
			get { return "Comeliness"; }
		}
		public override byte ID
		{
			get { return 14; }
		}
		/// <summary>
		/// Same scheme as Morality with five bands: up to 5, 6 to 8, 9 to 12, 13 to 15, then 16 and
		/// above; for example 10 gives average.
		/// </summary>
		public string ToString(string format)
		{
			if (format.Equals("G"))
			{
				if (m_Value <= 5)
					return "ugly";
				if (m_Value <= 8)
					return "plain";
				if (m_Value <= 12)
					return "average";
				if (m_Value <= 15)
					return "attractive";
				return "handsome";
			}
			return m_Value.ToString();
		}
	}
}
