using System;
using System.Runtime.Serialization;

namespace Rennodex.Basics
{
	/// <summary>
	/// Represents a time span in rennodex.
	/// </summary>
	[Serializable()]
	public struct RennodexTimeSpan: ISerializable
	{
		/// <summary>
		/// Rennodex months have 30 days, but still 24 hours.
		/// </summary>
		public static readonly RennodexTimeSpan Month = new RennodexTimeSpan(0,1,0,0,0,0);
		/// <summary>
		/// Rennodex days have 24 hours.
		/// </summary>
		public static readonly RennodexTimeSpan Day = new RennodexTimeSpan(0,0,1,0,0,0);

		/// <summary>
		/// Each unit field is kept in the range its constructor and property setter check: seconds
		/// and minutes 0-59, hours 0-23, days 0-30, months 0-12. The comparison operators and the
		/// hash code assume values stay in these ranges.
		/// </summary>
		private short	m_Sec;
		private short	m_Min;
		private short	m_Hour;
		private short	m_Day;
		private short	m_Month;
		private int	m_Year;


		/// <summary>
		/// This is the ctor takeing all possible parameters.
		/// </summary>
		/// <param name="year">
		/// A year.
		/// </param>
		/// <param name="month">
		/// A month [0-12]
		/// </param>
		/// <param name="day">
		/// A day [0-30]
		/// </param>
		/// <param name="hour">
		/// A hour [0-23]
		/// </param>
		/// <param name="minute">
		/// A minute [0-59]
		/// </param>
		/// <param name="second">
		/// A second [0-59]
		/// </param>
		/// <exception cref="Exception">
		/// An exception is thrown if one of the required parameters has an invalid value.
		/// </exception>
		public RennodexTimeSpan(int year, short month, short day, short hour, short minute, short second)
		{
			if(month<0 || month>12 || day<0 || day>30)
				throw new Exception("Invalid time span");
			if(second<0 || second>59 || minute<0 || minute>59 || hour<0 || hour>23)
				throw new Exception("Invalid time span");
			m_Year = year;
			m_Month = month;
			m_Day = day;
			m_Hour = hour;
			m_Min = minute;
			m_Sec = second;
		}

		/// <summary>
		/// This is the copy ctor
		/// </summary>
		/// <param name="src">
		/// The object to set to.
		/// </param>
		public RennodexTimeSpan(RennodexTimeSpan src)
		{
			m_Year = src.m_Year;
			m_Month = src.m_Month;
			m_Day = src.m_Day;
			m_Hour = src.m_Hour;
			m_Min = src.m_Min;
			m_Sec = src.m_Sec;
		}

		/// <summary>
		/// This ctor initializes years,months and days
		/// </summary>
		/// <param name="year">
		/// The year
		/// </param>
		/// <param name="month">
		/// The month
		/// </param>
		/// <param name="day">
		/// THe day
		/// </param>
		/// <exception cref="Exception">
		/// An exception is thrown if one of the required parameters has an invalid value.
		/// </exception>
		public RennodexTimeSpan(int year, short month, short day)
		{	
			if(month<0 || month>12 || day<0 || day>30)
				throw new Exception("Invalid time span");
			m_Year = year;
			m_Month = month;
			m_Day = day;
			m_Hour = 0;
			m_Min = 0;
			m_Sec = 0;
		}

		/// <summary>
		/// This ctor initializes seconds, minutes and hours.
		/// </summary>
		/// <param name="hour">
		/// The hours
		/// </param>
		/// <param name="minute">
		/// The minutes
		/// </param>
		/// <param name="second">
		/// The seconds
		/// </param>
		/// <exception cref="Exception">
		/// An exception is thrown if one of the required parameters has an invalid value.
		/// </exception>
		public RennodexTimeSpan(short hour, short minute, short second)
		{
			if(second<0 || second>59 || minute<0 || minute>59 || hour<0 || hour>23)
				throw new Exception("Invalid time span");
			// With no date part supplied, the year, month and day are set to zero.
			m_Year = 0;
			m_Month = 0;
			m_Day = 0;
			m_Hour = hour;
			m_Min = minute;
			m_Sec = second;
		}

		/// <summary>
		/// Converts a string of this class into a strin with readable text.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return String.Format("Y{0} M{1} D{2}    {3}:{4}:{5}", 
				m_Year.ToString(), 
				m_Month.ToString(),
				m_Day.ToString(),
				m_Hour.ToString(),
				m_Min.ToString(),
				m_Sec.ToString()
				);
		}		
		/// <summary>
		/// Internal function for serialization.
		/// </summary>
		private RennodexTimeSpan(SerializationInfo info, StreamingContext c)
		{
			// The key names and types here must match those written in GetObjectData, or spans
			// saved with a campaign will not load back.
			m_Year	= (int)info.GetValue("Year", typeof(int));
			m_Month	= (short)info.GetValue("Month", typeof(short));
			m_Day	= (short)info.GetValue("Day", typeof(short));
			m_Hour	= (short)info.GetValue("Hour", typeof(short));
			m_Min	= (short)info.GetValue("Min", typeof(short));
			m_Sec	= (short)info.GetValue("Sec", typeof(short));
		}

		/// <summary>
		/// Internal function for serialization.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names are part of the saved campaign format, so renaming one breaks
			// reading existing saves.
			info.AddValue("Year", m_Year);
			info.AddValue("Month", m_Month);
			info.AddValue("Day", m_Day);
			info.AddValue("Hour", m_Hour);
			info.AddValue("Min", m_Min);
			info.AddValue("Sec", m_Sec);
		}
		/// <summary> Gets and sets the seconds property</summary>
		public short Seconds { get { return m_Sec; } set { if(value<0 || value>59) throw new Exception("Invalid value for seconds");  else m_Sec = value; } }
		/// <summary>Gets and sets the minutes property.</summary>
		public short Minutes { get { return m_Min; } set { if(value<0 || value>59) throw new Exception("Invalid value for minutes"); else m_Min = value; } }
		/// <summary>Gets and sets the hours property.</summary>
		public short Hours { get { return m_Hour; } set { if(value<0 || value>23) throw new Exception("Invalid value for hours"); else m_Hour = value; } }
		/// <summary>Gets and sets the days property.</summary>
		public short Days { get { return m_Day; } set { if(value<0 || value>30) throw new Exception("Invalid value for days"); else m_Day = value; } }
		/// <summary>Gets and sets the months property.</summary>
		public short Months { get { return m_Month; } set { if(value<0 || value>12) throw new Exception("Invalid value for month"); else m_Month = value; } }
		/// <summary>Gets and sets the years property.</summary>
		public int Years { get { return m_Year; } set { m_Year = value; } }

		/// <summary>
		/// Returns true if the entire is span is null.
		/// </summary>
		public bool IsNull { get { return m_Year == 0 && m_Month == 0 && m_Day == 0 && m_Hour == 0 && m_Min == 0 && m_Sec == 0; } }
		/// <summary>
		/// Returns true if the most significant non-zero part of the time is > 0.
		/// </summary>
		public bool IsPositiv { 
			get 
			{ 
				// The first nonzero field, taken from the year down, decides the sign. An all-zero
				// span is not positive.
				if( m_Year > 0 )	return true;	if( m_Year < 0 )	return false;
				if( m_Month > 0 )	return true;	if( m_Month < 0 )	return false;
				if( m_Day > 0 )		return true;	if( m_Day < 0 )		return false;
				if( m_Hour > 0 )	return true;	if( m_Hour < 0 )	return false;
				if( m_Min > 0 )		return true;	if( m_Min < 0 )		return false;
				if( m_Sec > 0 )		return true;
				return false;
			} 
		}

		/// <summary>
		/// Adds seconds to the span.
		/// </summary>
		/// <param name="sec">The seconds to add</param>
		public void AddSeconds(short sec)
		{
			m_Sec+=sec; 
			// A negative result borrows from the next larger unit, one unit per pass, until
			// seconds are back in 0-59. For example, 10 seconds minus 25 gives -15, which becomes
			// 45 with one minute borrowed.
			while(m_Sec<0) { SubMinutes(1); m_Sec+=60; }
			// An overflow carries upward the same way. For example, 50 seconds plus 25 gives 75,
			// which becomes 15 with one minute carried.
			while(m_Sec>59) { AddMinutes(1); m_Sec-=60; }
		}
		/// <summary> Add minutes to the span</summary>
		/// <param name="min">The minutes to add</param>
		public void AddMinutes(short min)
		{
			m_Min+=min; 
			while(m_Min<0) { SubHours(1); m_Min+=60; }
			while(m_Min>59) { AddHours(1); m_Min-=60; }
		}
		/// <summary> Add hours to the span</summary>
		/// <param name="hour">The hours to add</param>
		public void AddHours(short hour)
		{
			m_Hour+=hour; 
			while(m_Hour<0) { SubDays(1); m_Hour+=24; }
			while(m_Hour>23) { AddDays(1); m_Hour-=24; }
		}
		/// <summary> Adds days to the span.</summary>
		/// <param name="days">The days to add</param>
		public void AddDays(short days)
		{
			m_Day+=days; 
			// A month counts as 30 days here, so borrowing one month adds 30 days.
			while(m_Day<0) { SubMonths(1); m_Day+=30; }
			// A carry happens only above 30, so a day value of exactly 30 stays as it is.
			while(m_Day>30) { AddMonths(1); m_Day-=30; }
		}
		/// <summary> Adds a month to the span.</summary>
		/// <param name="month">The month to add.</param>
		public void AddMonths(short month)
		{
			m_Month+=month; 
			while(m_Month<0) { SubYears(1); m_Month+=12; }
			// A carry happens only above 12, so a month value of 12 stays as it is.
			while(m_Month>12) { AddYears(1); m_Month-=12; }
		}
		/// <summary> Add a year to the span.</summary>
		/// <param name="year">The year to add,</param>
		public void AddYears(int year)
		{
			m_Year+=year;
		}
		/// <summary> Sub seconds from the span.</summary>
		/// <param name="sec">The seconds to sub</param>
		public void SubSeconds(short sec)
		{	AddSeconds((short)-sec);}
		/// <summary> Sub minutes from the span.</summary>
		/// <param name="min">The minutes to sub.</param>
		public void SubMinutes(short min)
		{	AddMinutes((short)-min); }
		/// <summary> Sub Hours from the span.</summary>
		/// <param name="hour">The hours to sub.</param>
		public void SubHours(short hour)
		{	AddHours((short)-hour); }
		/// <summary> Sub days from the span.</summary>
		/// <param name="days">The days to sub.</param>
		public void SubDays(short days)
		{	AddDays((short)-days); }
		/// <summary> Sub months from the span.</summary>
		/// <param name="month">The months to sub.</param>
		public void SubMonths(short month)
		{	AddMonths((short)-month); }
		/// <summary> Sub years from the span.</summary>
		/// <param name="year">The years to sub.</param>
		public void SubYears(int year)
		{	AddYears(-year); }
		/// <summary>
		/// Subtracts a timespan from another timespan
		/// </summary>
		public static RennodexTimeSpan operator-(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			// Units are subtracted from the smallest up, so every borrow reaches the larger fields
			// before those fields are reduced. For example, 1:00:00 minus 0:00:30 borrows through
			// minutes and hours and gives 0:59:30.
			RennodexTimeSpan ret = new RennodexTimeSpan(hts1);
			ret.SubSeconds(hts2.Seconds);
			ret.SubMinutes(hts2.Minutes);
			ret.SubHours(hts2.Hours);
			ret.SubDays(hts2.Days);
			ret.SubMonths(hts2.Months);
			ret.SubYears(hts2.Years);
			return ret;
		}
		/// <summary>
		/// Add a timespan to a other timepan.
		/// </summary>
		public static RennodexTimeSpan operator+(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			// This starts from the second operand and adds the first, so the result is the same in
			// either order. Carries still flow from the smallest unit upward.
			RennodexTimeSpan ret = new RennodexTimeSpan(hts2);
			ret.AddSeconds(hts1.Seconds);
			ret.AddMinutes(hts1.Minutes);
			ret.AddHours(hts1.Hours);
			ret.AddDays(hts1.Days);
			ret.AddMonths(hts1.Months);
			ret.AddYears(hts1.Years);
			return ret;
		}
		/// <summary>
		/// Returns if both time spans containd the same values.
		/// </summary>
		public static bool operator==(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			return hts1.m_Sec==hts2.m_Sec && hts1.m_Min==hts2.m_Min && hts1.m_Hour==hts2.m_Hour && hts1.m_Day==hts2.m_Day && hts1.m_Month==hts2.m_Month && hts1.m_Year==hts2.m_Year;
		}
		/// <summary>
		/// Checks not if both spans contain a different value
		/// </summary>
		public static bool operator !=(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			return hts1.m_Sec!=hts2.m_Sec || hts1.m_Min!=hts2.m_Min || hts1.m_Hour!=hts2.m_Hour || hts1.m_Day!=hts2.m_Day || hts1.m_Month!=hts2.m_Month || hts1.m_Year!=hts2.m_Year;
		}
		/// <summary>
		/// Returns true if the first object is greater than the second one.
		/// </summary>
		public static bool operator>(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			// Fields are compared from most to least significant, and the first one that differs
			// decides the result. This ordering is only meaningful while every field is within its
			// range.
			if(hts1.m_Year>hts2.m_Year) return true;	if(hts1.m_Year<hts2.m_Year) return false;
			if(hts1.m_Month>hts2.m_Month) return true;	if(hts1.m_Month<hts2.m_Month) return false;
			if(hts1.m_Day>hts2.m_Day) return true;	if(hts1.m_Day<hts2.m_Day) return false;
			if(hts1.m_Hour>hts2.m_Hour) return true;	if(hts1.m_Hour<hts2.m_Hour) return false;
			if(hts1.m_Min>hts2.m_Min) return true;	if(hts1.m_Min<hts2.m_Min) return false;
			if(hts1.m_Sec>hts2.m_Sec) return true;
			return false;
		}
		/// <summary>
		/// Returns true if the first object is greater than or equal to the second one.
		/// </summary>
		public static bool operator>=(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			if(hts1.m_Year>hts2.m_Year) return true;	if(hts1.m_Year<hts2.m_Year) return false;
			if(hts1.m_Month>hts2.m_Month) return true;	if(hts1.m_Month<hts2.m_Month) return false;
			if(hts1.m_Day>hts2.m_Day) return true;	if(hts1.m_Day<hts2.m_Day) return false;
			if(hts1.m_Hour>hts2.m_Hour) return true;	if(hts1.m_Hour<hts2.m_Hour) return false;
			if(hts1.m_Min>hts2.m_Min) return true;	if(hts1.m_Min<hts2.m_Min) return false;
			// This differs from operator> only in this last step: equal seconds count as true
			// here.
			if(hts1.m_Sec>=hts2.m_Sec) return true;
			return false;
		}
		/// <summary>
		/// Returns true if the first object is smaller than the second one.
		/// </summary>
		public static bool operator<(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			if(hts1.m_Year<hts2.m_Year) return true;	if(hts1.m_Year>hts2.m_Year) return false;
			if(hts1.m_Month<hts2.m_Month) return true;	if(hts1.m_Month>hts2.m_Month) return false;
			if(hts1.m_Day<hts2.m_Day) return true;	if(hts1.m_Day>hts2.m_Day) return false;
			if(hts1.m_Hour<hts2.m_Hour) return true;	if(hts1.m_Hour>hts2.m_Hour) return false;
			if(hts1.m_Min<hts2.m_Min) return true;	if(hts1.m_Min>hts2.m_Min) return false;
			if(hts1.m_Sec<hts2.m_Sec) return true;
			return false;
		}
		/// <summary>
		/// Returens true if the first object is smaller than/equal to the second one.
		/// </summary>
		public static bool operator<=(RennodexTimeSpan hts1, RennodexTimeSpan hts2)
		{
			if(hts1.m_Year<hts2.m_Year) return true;	if(hts1.m_Year>hts2.m_Year) return false;
			if(hts1.m_Month<hts2.m_Month) return true;	if(hts1.m_Month>hts2.m_Month) return false;
			if(hts1.m_Day<hts2.m_Day) return true;	if(hts1.m_Day>hts2.m_Day) return false;
			if(hts1.m_Hour<hts2.m_Hour) return true;	if(hts1.m_Hour>hts2.m_Hour) return false;
			if(hts1.m_Min<hts2.m_Min) return true;	if(hts1.m_Min>hts2.m_Min) return false;
			// This differs from operator< only in this last step: equal seconds count as true
			// here.
			if(hts1.m_Sec<=hts2.m_Sec) return true;
			return false;
		}
		/// <summary>
		/// Returns true if the objects are the same.
		/// </summary>
		public override bool Equals(object o)
		{
			return o is RennodexTimeSpan && this == (RennodexTimeSpan)o;
		}
		/// <summary>
		/// Returns the hash code. 
		/// NOTE: It is possible that some time spans are equal but return different hash 
		/// code since a year can have 12*30=360 days or 365/366 days. To avoid 
		/// confusion, only rennodex time spans should be used in a hashtable/hashlist.
		/// </summary>
		public override int GetHashCode()
		{
			// This is the span in seconds, counting a 30-day month and a 12-month year. For
			// example, Day gives 86400 and Month gives 2592000. Spans with equal fields always get
			// the same value.
			return m_Sec+(m_Min*60)+(m_Hour*3600)+(m_Day*24*3600)+(m_Month*30*24*3600)+(m_Year*12*30*24*3600);
		}
		/// <summary>
		/// Calculates how much a part inside a whole section.
		/// </summary>
		/// <param name="whole">The hole</param>
		/// <param name="part">The part</param>
		/// <returns>A factor from 0 to 1 where 1 is the hole value.</returns>
		public static float Factor(RennodexTimeSpan whole, RennodexTimeSpan part)
		{
			// Both spans are converted to seconds via TotalSeconds, so 12 hours inside Day gives
			// 0.5. When whole is IsNull, the float division does not throw; it yields infinity or
			// NaN.
			return (float)( TotalSeconds(part) / TotalSeconds(whole) );
		}
		private static double TotalSeconds(RennodexTimeSpan s)
		{
			return s.m_Sec+(s.m_Min*60.0)+(s.m_Hour*3600.0)+(s.m_Day*24.0*3600)+(s.m_Month*30.0*24*3600)+(s.m_Year*12.0*30*24*3600);
		}
	}
}
