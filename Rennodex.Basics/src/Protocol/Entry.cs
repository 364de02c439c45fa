namespace Rennodex.Basics.Protocol
{
  /// <summary>
  /// One protocol line: a type, the game time it belongs to and its text.
  /// </summary>
  internal class Entry
  {
    protected EntryType m_Type;
    protected RennodexTime m_Time;
    protected string m_Text;

    public Entry(EntryType type, RennodexTime time, string text)
    {
      m_Type  =  type;
      m_Time  =  time;
      m_Text  =  text;
    }

    #region Eigenschaften
    
    public string Text
    {
      get
      {
        return m_Text;
      }
    }

    public RennodexTime Time
    {
      get
      {
        return m_Time;
      }
    }

    #endregion Eigenschaften

    #region öffentliche Methoden

    /// <summary>
    /// Repeats the date only when the day changes, so consecutive entries on the same day show just
    /// the time; RennodexTime.Min as last forces the full date.
    /// </summary>
    public string GetTimeString(RennodexTime last)
    {
      if ( (m_Time.Year  == last.Year) && (m_Time.Month == last.Month) && (m_Time.Day == last.Day) )
        return m_Time.TimeText;
      else
        return m_Time.DateText + "\n" + m_Time.TimeText;
    }
    
    #endregion öffentliche Methoden
    
  }
}
