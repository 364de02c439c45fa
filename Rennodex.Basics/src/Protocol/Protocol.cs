/*
 * Keeps a static, process-wide log of timed text entries and reports each change through the
 * Changed delegate. Init must run first, because its first call creates the entry list and the
 * buffer. AppendRecord adds an entry and raises Appended, and Clear empties the list and raises
 * MassChange. SaveAndReset writes every entry to a per-month file, then clears. The three-argument
 * AppendRecord gathers text in a shared buffer until a paragraph break turns it into one entry.
 */
using System;
using System.Collections;

namespace Rennodex.Basics.Protocol
{
  public class Protocol
  {
    internal static ChangedEventHandler Changed;
    /// <summary>
    /// Created by the first Init, which must come before Count, Clear or AppendRecord.
    /// </summary>
    protected static ArrayList m_Entries;
    protected static RennodexTime m_LastRecordTime;
    protected static string m_sBaseFilePath;
    protected static string m_Buffer;

    #region Eigenschaften

    public static System.Collections.IEnumerable Entries
    {
      get
      {
        return m_Entries;
      }
    }

    public static int Count
    {
      get
      {
        return m_Entries.Count;
      }
    }

    #endregion Eigenschaften

    #region öffentliche Methoden

    public static void Init(string filedir, string basename, RennodexTime currenttime)
    {
      // Joins with a backslash: directory logs and base name camp give logs\camp, the prefix that
      // GenerateFileName extends.
      m_sBaseFilePath  =  filedir + @"\" + basename;
      // Entries and the buffer survive later Init calls; only the path and the last record time
      // are replaced.
      if (m_Entries == null)
      {
        m_Entries  =  new ArrayList();
        m_Buffer  =  "";
      }
      m_LastRecordTime  =  currenttime;
    }

    public static void SaveAndReset(int year, int month)
    {
      if (m_sBaseFilePath.Length > 0)
      {
        // Dateinamen zusammenstückeln ...
        string fn  =  GenerateFileName(year, month);

        // ... speichern ...
        Save(fn);

        // und zurücksetzen.
        Clear();
      }
    }

    public static void Clear()
    {
      m_Entries.Clear();

      OnChanged(EventReason.MassChange, null);
    }

    public static void AppendRecord(RennodexTime time, string text, bool newparagraph)
    {
      if (newparagraph == true)
      {
        // The flushed entry is stamped with the time of this call, not the time the buffered text
        // arrived.
        Entry e  = new Entry(EntryType.SystemEvent, time, m_Buffer);
        m_Entries.Add(e);

        OnChanged(EventReason.Appended, e);

        m_Buffer  =  "";
      }
      else
        m_Buffer  +=  text;
    }

    public static void AppendRecord(RennodexTime time, string text)
    {
      Entry e  = new Entry(EntryType.SystemEvent, time, text);
      m_Entries.Add(e);

      OnChanged(EventReason.Appended, e);
    }

    public static void Load(string filename)
    {
    }

    /// <summary>
    /// Writes the entries to the file, one a line: the time, a tab, the text.
    /// </summary>
    public static void Save(string filename)
    {
      using (System.IO.StreamWriter w = new System.IO.StreamWriter(filename, false, System.Text.Encoding.UTF8))
      {
        foreach (Entry e in m_Entries)
        {
          // Newlines become spaces so each entry stays on one line of the file.
          w.WriteLine(e.Time.ToString() + "\t" + e.Text.Replace("\n", " "));
        }
      }
    }

    #endregion öffentliche Methoden

    #region benutzerdefinierte Methoden

    protected static string GenerateFileName(int year, int month)
    {
      // Year 1420 and month 3 give <base>_1420_03.HÂRNLog; the month is padded to two digits.
      return String.Format("{0}_{1}_{2}.HÂRNLog", m_sBaseFilePath, year.ToString(), month.ToString("00"));
    }

    #endregion benutzerdefinierte Methoden

    #region Ereignishandler
    
    internal static void OnChanged(EventReason r, Entry e)
    {
      if (Changed != null)
      {
        Changed(null, new ChangedEventArgs(r, e));
      }
    }

    #endregion Ereignishandler


  }
}
