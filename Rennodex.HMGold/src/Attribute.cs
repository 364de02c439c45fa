/*
 * Base for a character attribute: one byte value whose setter raises Changed only on a real
 * change, and dice-based randomization that writes through that setter so listeners are told of
 * the result. Subclasses supply Name and an ID equal to one of the byte constants here.
 */
using System;
using Rennodex.Basics;

namespace Rennodex.HMGold
{
	public abstract class Attribute
	{
		public const byte Strength = 0;
		public const byte Endurance = 1;
		public const byte Dexterity = 2;
		public const byte Agility = 3;
		public const byte Intelligence = 4;
		public const byte Aura = 5;
		public const byte Will = 6;
		public const byte Speed = 7;
		public const byte Eyesight = 8;
		public const byte Hearing = 9;
		public const byte SmellTaste = 10;
		public const byte Touch = 11;
		public const byte Voice = 12;
		public const byte Morality = 13;
		public const byte Comeliness = 14;

		protected byte m_Value = 0;

		/// <summary>
		/// Normal3W6 starts at 1, so any value other than Better4W6 or Best5W6, including 0, sums
		/// just three draws.
		/// </summary>
		public enum RandomType {Normal3W6 = 1, Better4W6, Best5W6};
		public Attribute()
		{}

		public Attribute(byte v)
		{
			m_Value = v;
		}

		public byte Value
		{
			get { return m_Value; }
			set
			{
				// Changed gets null event args, and nothing is raised when the same value is
				// assigned again.
				if (m_Value != value)
				{
					m_Value = value;
					// Raise event
					if (Changed != null)
					{
						Changed(this, null);
					}
				}
			}
		}

		/// <summary>
		/// Each extra draw is compared with the three kept draws in turn, and the larger of each
		/// pair stays kept, so temp ends as the smallest and the sum keeps the three highest.
		/// Example: kept 2, 5, 4 and an extra 6 give 6, 5, 4 and a value of 15.
		/// </summary>
		public void RandomizeValue(RandomType rt)
		{
			byte die1, die2, die3;
			die1 = Die.W6;
			die2 = Die.W6;
			die3 = Die.W6;
			byte temp;
			if (rt == RandomType.Better4W6 || rt == RandomType.Best5W6)
			{
				temp = Die.W6;
				if (temp > die1)
				{
					byte l = temp;
					temp = die1;
					die1 = l;
				}
				if (temp > die2)
				{
					byte l = temp;
					temp = die2;
					die2 = l;
				}
				if (temp > die3)
				{
					byte l = temp;
					temp = die3;
					die3 = l;
				}
			}
			if (rt == RandomType.Best5W6)
			{
				temp = Die.W6;
				if (temp > die1)
				{
					byte l = temp;
					temp = die1;
					die1 = l;
				}
				if (temp > die2)
				{
					byte l = temp;
					temp = die2;
					die2 = l;
				}
				if (temp > die3)
				{
					byte l = temp;
					temp = die3;
					die3 = l;
				}
			}
			Value = (byte)(die1 + die2 + die3);
		}
		
		public event EventHandler Changed;
		public abstract string Name { get; } 
		public abstract byte ID { get; }
	}
}
