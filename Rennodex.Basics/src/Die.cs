using System;

namespace Rennodex.Basics
{
	/// <summary>
	/// Provides methods for die rolls.
	/// </summary>
	public class Die
	{
		/// <summary>
		/// One shared generator for all rolls, so values created close together in time do not
		/// repeat.
		/// </summary>
		protected static Random Random;
		static Die()
		{
			Random = new Random();
		}

		/// <summary>
		/// Gets a random number between 1 and 6.
		/// </summary>
		public static byte W6
		{
			get
			{
				// Next(6) yields 0 to 5; adding 1 gives the range 1 to 6.
				return (byte)(Random.Next(6)+1);
			}
		}

		/// <summary>
		/// Gets a random number between 1 and 10.
		/// </summary>
		public static byte W10
		{
			get
			{
				return (byte)(Random.Next(10)+1);
			}
		}
		
		/// <summary>
		/// Gets a random number between 1 and 12.
		/// </summary>
		public static byte W12
		{
			get
			{
				return (byte)(Random.Next(12)+1);
			}
		}
		
		/// <summary>
		/// Gets a random number between 1 and 20.
		/// </summary>
		public static byte W20
		{
			get
			{
				return (byte)(Random.Next(20)+1);
			}
		}

		/// <summary>
		/// Gets a random number between 1 and 100.
		/// </summary>
		public static byte W100
		{
			get
			{
				// The result fits in a byte because the maximum is 100.
				return (byte)(Random.Next(100)+1);
			}
		}
		
		/// <summary>
		/// Gets a randome number between 1 and max.
		/// </summary>
		/// <param name="max">highest possible random number.</param>
		public static short W(int max)
		{
			// Random.Next throws for a negative max; a max of 0 returns 1.
			return (short)(Random.Next(max)+1);
		}

		/// <summary>
		/// Rolls anz dice with max sides.
		/// </summary>
		/// <param name="anz">number of dice to roll.</param>
		/// <param name="max">number of sides each die has.</param>
		public static short W(int anz, int max)
		{
			short counter = 0;
			// A count of zero or less rolls nothing and returns 0. Example: anz 3, max 6 gives 3
			// to 18.
			for(int i=0; i < anz; i++)
				counter += Die.W(max);
			return counter;
		}
		
		/// <summary>
		/// Test a value (e.g. action points) against a level of a D100
		/// </summary>
		public static Success TestW100(int EML)
		{
			return SuccessW100(EML, W100);
		}
		
		/// <summary>
		/// A roll at or below eml succeeds. Any multiple of 5 makes the result critical, so 25
		/// against eml 40 is CS and 45 is CF.
		/// </summary>
		public static Success SuccessW100(int eml, int w)
		{
			if (w <= eml)
				if (w % 5 == 0)
					return new Success(Success.CS);
				else
					return new Success(Success.MS);
			else
			{
				if (w % 5 == 0)
					return new Success(Success.CF);
				else
					return new Success(Success.MF);
			}
		}
		
		/// <summary>
		/// Test a value (e.g. action points) against a level of a D6
		/// </summary>
		public static Success SuccessW6(int eml, int w)
		{
			// A d6 test has no critical results, only MS or MF.
			if (w <= eml)
				return new Success(Success.MS);
			else
				return new Success(Success.MF);
		}
	}
}
