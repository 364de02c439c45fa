using System;
using System.Runtime.Serialization;

namespace Rennodex.Basics
{ 
	/// <summary>
	/// Represents an absolute time in Rennodex, in contrast to a time-span
	/// </summary>
	[Serializable()]
	public struct RennodexTime:  ISerializable
	{
		/// <summary>
		/// Never assigned here, so it holds the default value with all fields zero, which is not a
		/// valid date for the constructors (month and day 0).
		/// </summary>
		public static RennodexTime Min;			
		/// <summary>
		/// Not read by the shown code; the Sunsign property declares its own local table of the
		/// same name.
		/// </summary>
		static short[] dates;

		private short m_Sec;
		private short m_Min;
		private short m_Hour;
		private short m_Day;
		private short m_Month;
		private int m_Year;

		/// <summary>
		/// normal constructor to form an absolute Rennodex timevalue automatically checking the inputs
		/// </summary>
		/// <param name="year">inputy need not fit [-720...n], everything is accepted exept 0, 0 ins ignored</param>
		/// <param name="month">valid input 1...12</param>
		/// <param name="day">valid input 1...30</param>
		/// <param name="hour">valid input 0...23</param>
		/// <param name="minute">valid input 0...59</param>
		/// <param name="second">valid input 0...59</param>
		public RennodexTime(int year, short month, short day, short hour, short minute, short second)
		{			
			// Years are never checked; only month, day and the time fields are range-checked.
			if(month<1 || month>12 || day<1 || day >30)
				throw new Exception($"Invalid date");
			if(second<0 || second>59 || minute<0 || minute>59 || hour<0 || hour>23)				
				throw new Exception($"Invalid time");
	
			m_Year	= year;
			m_Month	= month;
			m_Day	= day;
			m_Hour	= hour;
			m_Min	= minute;
			m_Sec	= second;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public RennodexTime(RennodexTime t)
		{			
			m_Year	= t.m_Year;
			m_Month	= t.m_Month;
			m_Day	= t.m_Day;
			m_Hour	= t.m_Hour;
			m_Min	= t.m_Min;
			m_Sec	= t.m_Sec;
		}
				
		/// <summary>
		/// dates constructor sets hour, min, sec to zero
		/// </summary>
		public RennodexTime(int year, short month, short day)
		{
			if(month<1 || month>12 || day<1 || day >30)
				throw new Exception($"Invalid date");
				
			m_Year	= year;
			m_Month	= month;
			m_Day	= day;
			m_Hour	= 0;
			m_Min	= 0;
			m_Sec	= 0;
		}
				
		/// <summary>
		/// time constructor sets date to default value (720.01.01)
		/// </summary>
		public RennodexTime(short hour, short minute, short second)
		{	//set date to default values
			if(second<0 || second>59 || minute<0 || minute>59 || hour<0 || hour>23)				
				throw new Exception($"Invalid time");

			m_Year	= 720;
			m_Month	= 1;
			m_Day	= 1;
			m_Hour	= hour;
			m_Min	= minute;
			m_Sec	= second;
		}
				
		/// <summary>
		/// creates a user readable string from HarntTime in the format 720 01 01 08:00:00
		/// </summary>
		public override string ToString()
		{	//"720 01 01 08:00:00"
			// The year is not zero-padded, so year 5 prints as "5 01 01 00:00:00", and Parse reads
			// it back the same way.
			return $"{m_Year.ToString()} {m_Month.ToString("00")} {m_Day.ToString("00")} {m_Hour.ToString("00")}:{m_Min.ToString("00")}:{m_Sec.ToString("00")}";
		}

		/// <summary>
		/// parse user readable string into Harntime value    e.g.  720 01 01 08:00:00
		/// </summary>
		public static RennodexTime Parse(String s)
		{	//"720 01 01 08:00:00"
			String Str = s;
			// Both space and colon split the text, so "720 01 01 08:00:00" gives exactly six
			// words. A doubled space yields an empty word and makes the count check or short.Parse
			// fail.
			String[] Words = Str.Split(new Char[] {' ', ':'});
			
			if(Words.GetLength(0)!=6)
				throw new Exception($"Could not parse \"{s}\" as a RennodexTime type");
	
			int year		= int.Parse(Words[0]);
			short month		= short.Parse(Words[1]);
			short day		= short.Parse(Words[2]);
			short hour		= short.Parse(Words[3]);
			short minute	= short.Parse(Words[4]);
			short second	= short.Parse(Words[5]);
			
			// that's all!
			return new RennodexTime(year, month, day, hour, minute, second);
		}


		/// <summary>
		/// special constructor to get a valid value from SerializationInfo
		/// </summary>
		RennodexTime(SerializationInfo info, StreamingContext c)
		{
			// Deserialized values skip the range checks of the public constructors, so a stream
			// can produce an out-of-range month or day.
			m_Year	= (int)info.GetValue("Year",	typeof(int));
			m_Month	= (short)info.GetValue("Month",	typeof(short));
			m_Day	= (short)info.GetValue("Day",	typeof(short));
			m_Hour	= (short)info.GetValue("Hour",	typeof(short));
			m_Min	= (short)info.GetValue("Min",	typeof(short));
			m_Sec	= (short)info.GetValue("Sec",	typeof(short));
		}
				
		/// <summary>
		/// Standard ISerializable function lo fill the SerializationInfo object
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// NOTE: GetObjectData returns all the data for an 
			//       object of type RennodexTime in the SerializationInfo object. 
			info.AddValue("Year",	m_Year);
			info.AddValue("Month",	m_Month);
			info.AddValue("Day",	m_Day);
			info.AddValue("Hour",	m_Hour);
			info.AddValue("Min",	m_Min);
			info.AddValue("Sec",	m_Sec);
		}
		
		/// <summary>
		/// return Month as it is named in Rennodex
		/// </summary>
		public String MonthName
		{	//Nuzyael, Peonu, Kelen, Nolus, Larane, Agrazhar, Azura, Halane, Savor, Ilvin, Navek, Morgat
			get 
			{
				switch(m_Month)
				{
					case(1):		return "Nuzyael";
					case(2):		return "Peonu";
					case(3):		return "Kelen";
					case(4):		return "Nolus";
					case(5):		return "Larane";
					case(6):		return "Agrazhar";
					case(7):		return "Azura";
					case(8):		return "Halane";
					case(9):		return "Savor";
					case(10):		return "Ilvin";
					case(11):		return "Navek";
					case(12):		return "Morgat";
					default:		throw new Exception("unknown Month");
				}
			}
		}

		/// <summary>
		/// return Date (without time) as it should appear in a game.
		/// </summary>
		public String DateText
		{
			// The day is not zero-padded and the trailing space after "TR" is part of the text,
			// e.g. "5. Peonu 720 TR ".
			get { return m_Day.ToString()+". "+MonthName+" "+m_Year.ToString()+" TR ";}
		}


		/// <summary>
		/// return the Time (without date) as it should appear in a game
		/// </summary>
		public String TimeText
		{
			get 
			{
				return m_Hour.ToString("00")+":"+m_Min.ToString("00")+":"+m_Sec.ToString("00");
			}
		}

		public short Second
		{
			get {return m_Sec;}
			set{if(value<0 || value>59) throw new Exception("Invalid value for seconds");	m_Sec = value;}
		}
		public short Minute
		{
			get {return m_Min;}
			set{if(value<0 || value>59) throw new Exception("Invalid value for minutes");	m_Min = value;}
		}
		public short Hour
		{
			get {return m_Hour;}
			set{if(value<0 || value>23) throw new Exception("Invalid value for hours");		m_Hour = value;}
		}
		public short Day
		{
			get {return m_Day;}
			set{if(value<1 || value>30) throw new Exception("Invalid value for days");		m_Day = value;}
		}
		public short Month
		{
			get {return m_Month;}
			set{if(value<1 || value>12) throw new Exception("Invalid value for month");		m_Month = value;}
		}
		public int Year
		{
			get {return m_Year;}
			set{m_Year = value;}
		}
			

		/// <summary>
		/// Returns the length of one time step for the given environment. Urban and underworld
		/// steps are one hour, travel and outdoor steps four days, and Safe a whole month. The
		/// arguments appear to run years, months, days, hours, minutes, seconds.
		/// </summary>
		public static RennodexTimeSpan Timetick(Environ env)	//wie lange dauert ein Zeitablaufschritt 
		{
			// the time of each timeticktype may be adapted to the needs of the game
			switch(env)
			{
				case(Environ.UrbanLawful):		return new RennodexTimeSpan(0, 0,0,0,1,0); 
				case(Environ.UrbanLawless):		return new RennodexTimeSpan(0, 0,0,0,1,0); 
				case(Environ.RuralLawful):		return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.RuralLawless):		return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.HighwayLawful):	return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.HighwayLawless):	return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.Wilderness):		return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.River):			return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.Sealanes):			return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.OpenSea):			return new RennodexTimeSpan(0, 0,0,4,0,0); 
				case(Environ.Underworld):		return new RennodexTimeSpan(0, 0,0,0,1,0); 
				case(Environ.Safe):				return new RennodexTimeSpan(0, 0,1,0,0,0);

				default:						throw new Exception("unknown environment");
			}
		}

		/// <summary>
		/// adds n seconds to def. time. Note: sec may also be negative
		/// </summary>
		public void AddSeconds(short sec)
		{	
			// Adding to a short field promotes to int and narrows back, so a sum outside the short
			// range wraps before the carry loops run. Each loop pass carries one unit into the
			// next larger field.
			m_Sec += sec;
			// Borrowing is applied before the field is corrected. That order matters when the call
			// chain reaches AddDays, because a day of 0 would otherwise be visible only in
			// between.
			while(m_Sec<0)		{this.AddMinutes(-1);	m_Sec += 60;	}
			while(m_Sec>59)		{this.AddMinutes(1);	m_Sec -= 60;	}
		}	

		/// <summary>
		/// adds n minutes to def. time. Note: min may also be negative
		/// </summary>
		public void AddMinutes(short min)
		{	
			m_Min += min;
			while(m_Min<0)		{this.AddHours(-1);	m_Min += 60;	}
			while(m_Min>59)		{this.AddHours(1);	m_Min -= 60;	}
		}

		/// <summary>
		/// adds n hours to def. time. Note: hour may also be negative
		/// </summary>
		public void AddHours(short hour)
		{	
			m_Hour += hour;
			while(m_Hour<0)		{this.AddDays(-1);	m_Hour += 24;	}
			while(m_Hour>23)	{this.AddDays(1);	m_Hour -= 24;	}
		}

		/// <summary>
		/// adds n days to def. time. Note: days may also be negative
		/// </summary>
		public void AddDays(short days)
		{	
			m_Day += days;
			// Every month has exactly 30 days, so day 0 becomes day 30 of the previous month and
			// day 31 becomes day 1 of the next.
			while(m_Day<1)		{this.AddMonths(-1);	m_Day += 30;	}
			while(m_Day>30)		{this.AddMonths(1);	m_Day -= 30;	}
		}

		/// <summary>
		/// adds n months to def. time. Note: month may also be negative
		/// </summary>
		public void AddMonths(short month)
		{	
			m_Month += month;	
			while(m_Month<1)	{this.AddYears(-1);	m_Month += 12;	}
			while(m_Month>12)	{this.AddYears(1);	m_Month -= 12;	}
		}

		/// <summary>
		/// adds n years to def. time. Note: year may also be negative
		/// </summary>
		public void AddYears(int year)
		{
			// There is no year zero handling; the year simply counts through 0 and into negatives.
			m_Year += year;
		}
		
		public void SubSeconds(short sec) 	{		AddSeconds((short)-sec);			}
		public void SubMinutes(short min)	{		AddMinutes((short)-min);			}
		public void SubHours(short hour)	{		AddHours((short)-hour);				}
		public void SubDays(short days)		{		AddDays((short)-days);				}
		public void SubMonths(short month)	{		AddMonths((short)-month);			}
		public void SubYears(int year)		{		AddYears(-year);					}


		//Arithmetik Operators

		/// <summary>
		/// subtract a from b, the result has to be positive when used in well defined fault-free time series
		/// The returned RennodexTimeSpanValue is therefore equival to a time-interval
		/// </summary>
		public static RennodexTimeSpan operator - (RennodexTime a, RennodexTime b)
		{
			// The start is a as a span, and b's fields are subtracted from the smallest unit
			// upward so that each borrow lands in a field not yet processed. Example: 720 01 01
			// 00:00:10 minus 720 01 01 00:00:20 borrows one minute and leaves 50 seconds.
			RennodexTimeSpan ts = new RennodexTimeSpan(a.m_Year, a.m_Month, a.m_Day, a.m_Hour, a.m_Min, a.m_Sec);
			ts.SubSeconds(b.m_Sec);
			ts.SubMinutes(b.m_Min);
			ts.SubHours(b.m_Hour);
			ts.SubDays(b.m_Day);
			ts.SubMonths(b.m_Month);
			ts.SubYears(b.m_Year);

			return ts;
		}
				
		/// <summary>
		/// Time = Time + TimeSpan
		/// </summary>
		public static RennodexTime operator + (RennodexTime t, RennodexTimeSpan hts)
		{
			RennodexTime ht = new RennodexTime(t);
			// Seconds come first so that their carry into minutes is applied before the span's own
			// minutes, and so on up to years. The result is the same in any order, but this order
			// keeps each field in range between steps.
			ht.AddSeconds(hts.Seconds);
			ht.AddMinutes(hts.Minutes);
			ht.AddHours(hts.Hours);
			ht.AddDays(hts.Days);
			ht.AddMonths(hts.Months);
			ht.AddYears(hts.Years);
			return ht;
		}

		/// <summary>
		/// Time = Time - TimeSpan
		/// </summary>
		public static RennodexTime operator - (RennodexTime t, RennodexTimeSpan hts)
		{
			RennodexTime ht = new RennodexTime(t);
			ht.SubSeconds(hts.Seconds);
			ht.SubMinutes(hts.Minutes);
			ht.SubHours(hts.Hours);
			ht.SubDays(hts.Days);
			ht.SubMonths(hts.Months);
			ht.SubYears(hts.Years);
			return ht;
		}

		public override bool Equals(Object o)
		{
			if(!(o is RennodexTime))				return false;
			if(this.m_Sec != ((RennodexTime)o).m_Sec)		return false;
			if(this.m_Min != ((RennodexTime)o).m_Min)		return false;
			if(this.m_Hour != ((RennodexTime)o).m_Hour)		return false;
			if(this.m_Day != ((RennodexTime)o).m_Day)		return false;
			if(this.m_Month != ((RennodexTime)o).m_Month)	return false;
			if(this.m_Year != ((RennodexTime)o).m_Year)		return false;
			return true;
		}
		
		public override int GetHashCode()
		{	
			// Weights follow the 30-day, 12-month calendar, so equal times give equal codes. The
			// multiplication is unchecked, and the year term wraps for large years; that only
			// lowers the spread of the codes.
			return m_Sec+m_Min*60+m_Hour*60*60+m_Day*60*60*24+m_Month*60*60*24*30+m_Year*60*60*24*30*12;
		}


		public static bool operator == (RennodexTime a, RennodexTime b)	{return a.Equals(b);}
		public static bool operator != (RennodexTime a, RennodexTime b)	{return !a.Equals(b);}
		/// <summary>
		/// Ordering relies on the sign of the difference span. Equal times give a zero span, so the
		/// result then depends on how IsPositiv treats zero.
		/// </summary>
		public static bool operator <	(RennodexTime a, RennodexTime b){return ((b-a).IsPositiv);}
		public static bool operator >	(RennodexTime a, RennodexTime b){return ((a-b).IsPositiv);}

	

		/// <summary>
		/// finds out, wether there is daylight at the current date in summerland
		/// </summary>
		public bool IsDaylight
		{
			get
			{
				switch(m_Month)
				{
					case(1):		return(m_Hour > 6 && m_Hour < 18);		//months Nuzyael
					case(2):		return(m_Hour > 6 && m_Hour < 18);		//months Peonu
					case(3):		return(m_Hour > 6 && m_Hour < 18);		//months Kelen 
					case(4):		return(m_Hour > 4 && m_Hour < 20);		//months Nolus
					case(5):		return(m_Hour > 4 && m_Hour < 20);		//months Larane
					case(6):		return(m_Hour > 4 && m_Hour < 20);		//months Agrazhar
					case(7):		return(m_Hour > 6 && m_Hour < 18);		//month Azura
					case(8):		return(m_Hour > 6 && m_Hour < 18);		//month Halane
					case(9):		return(m_Hour > 6 && m_Hour < 18);		//month Savor
					case(10):		return(m_Hour > 8 && m_Hour < 16);		//month Ilvin
					case(11):		return(m_Hour > 8 && m_Hour < 16);		//month Navek
					case(12):		return(m_Hour > 8 && m_Hour < 16);		//month Morgat
					default: throw new Exception("invalid Month"); 
				}
			}
		}

		/// <summary>
		/// returns the season of the current date
		/// </summary>
		public Season Season
		{
			get
			{	switch(m_Month)
				{
					case(1):
					case(2):
					case(3):		return Season.Spring;	//month Nuzyael, Peonu, Kelen
					case(4):
					case(5):
					case(6):		return Season.Summer;	//month Nolus, Larane, Agrazhar
					case(7):		
					case(8):
					case(9):		return Season.Autumn;	//month Azura, Halane, Savor
					case(10):
					case(11):
					case(12):		return Season.Winter;	//month Ilvin, Navek, Morgat
					default: throw new Exception("invalid Month");
				}
			}
		}

		/// <summary>
		/// returns the sunsign of the current date
		/// </summary>
		public Sunsign Sunsign
		{
			get
			{
				// Each entry is month*100+day and marks the first day of the next sign. Example: 2
				// Peonu gives 202, which is below 204, so index 0 is returned. Entry i stands for
				// the end of enum value i.
				short[] dates = {204, 303, 404, 505, 607, 706, 805, 904, 1003, 1103, 1202};
				int today = m_Month*100+m_Day;

				// Values below 104 are Nuzyael 1 to 3 and fall before the first sign boundary in
				// this table.
				if(today<104)	return Sunsign.Lado;	//sollte nicht passieren
				for(int i=0; i<11; i++)
					if(today<dates[i])
						return (Sunsign) i;
				
				return Sunsign.Lado;	//sollte auch nicht passieren
			}
		}

		/// <summary>
		/// finds out, wether the current day is a cup-day, i.e. the day, when the sunsign changes.
		/// the enum sunsign is alway the sunsign, that has stopped.
		/// </summary>
		public bool Cusp(ref Sunsign s)
		{			
			// Sign changes fall only on days 1 to 8 or on day 30, so every other day returns false
			// without inspecting the sign.
			if(m_Day>8 && m_Day<30)	return false;		//no day, when there is a change

			switch(this.Sunsign)
			{
				case(Sunsign.Ulandus):
				{
					// Because the sign is derived from the date, each pair of days picks the
					// neighbouring sign on one side of the boundary, and s receives that
					// neighbour. s is changed only when true is returned.
					if(m_Day==4 || m_Day==5)	{s=Sunsign.Lado; return true;}
					if(m_Day==2 || m_Day==3)	{s=Sunsign.Aralius; return true;}
					break;
				}
				case(Sunsign.Aralius):
				{
					if(m_Day==4 || m_Day==5)	{s=Sunsign.Ulandus; return true;}
					if(m_Day==1 || m_Day==2)	{s=Sunsign.Feniri; return true;}
					break;
				}
				case(Sunsign.Feniri):
				{
					// Feniri, Ahnu, Angberelius and Lado span two months with the same day
					// numbers, so the month decides which boundary applies.
					if(m_Month==3) if(m_Day==3 || m_Day==4)	{s = Sunsign.Aralius; return true;}
					if(m_Month==4) if(m_Day==2 || m_Day==3)	{s = Sunsign.Ahnu; return true;}
					break;
				}
				case(Sunsign.Ahnu):
				{	
					if(m_Month==4) if(m_Day==4 || m_Day==5)	{s = Sunsign.Feniri; return true;}
					if(m_Month==5) if(m_Day==3 || m_Day==4)	{s = Sunsign.Angberelius; return true;}
					break;
				}
				case(Sunsign.Angberelius):
				{
					if(m_Month==5) if(m_Day==5 || m_Day==6)	{s = Sunsign.Ahnu; return true;}
					if(m_Month==6) if(m_Day==5 || m_Day==6)	{s = Sunsign.Nadai; return true;}
					break;
				}
				case(Sunsign.Nadai):
				{
					if(m_Day==7 || m_Day==8)	{s=Sunsign.Angberelius; return true;}
					if(m_Day==4 || m_Day==5)	{s=Sunsign.Hirin; return true;}
					break;
				}
				case(Sunsign.Hirin):
				{
					if(m_Day==6 || m_Day==7)	{s=Sunsign.Nadai; return true;}
					if(m_Day==3 || m_Day==4)	{s=Sunsign.Tarael; return true;}
					break;
				}
				case(Sunsign.Tarael):
				{
					if(m_Day==5 || m_Day==6)	{s=Sunsign.Hirin; return true;}
					if(m_Day==2 || m_Day==3)	{s=Sunsign.Tai; return true;}
					break;
				}
				case(Sunsign.Tai):
				{
					if(m_Day==4 || m_Day==5)	{s=Sunsign.Tarael; return true;}
					if(m_Day==1 || m_Day==2)	{s=Sunsign.Skorus; return true;}
					break;
				}
				case(Sunsign.Skorus):
				{
					if(m_Day==3 || m_Day==4)	{s=Sunsign.Tai; return true;}
					if(m_Day==1 || m_Day==2)	{s=Sunsign.Masara; return true;}
					break;
				}
				case(Sunsign.Masara):
				{
					if(m_Day==3 || m_Day==4)	{s=Sunsign.Skorus; return true;}
					// Day 30 with Masara is the last day of Navek, one day before the change to
					// Lado.
					if(m_Day==30 || m_Day==1)	{s=Sunsign.Lado; return true;}
					break;
				}
				case(Sunsign.Lado):
				{
					if(m_Month==12) if(m_Day==2 || m_Day==3)	{s=Sunsign.Masara; return true;}
					if(m_Month==1)	if(m_Day==2 || m_Day==3)	{s=Sunsign.Ulandus; return true;}
					break;
				}
			}			
			return false;
		}
	}
};
