/*
 * Loads a weather table of four season rows and twenty columns from XML into a static cache and
 * draws weather states from it. Init must run first: its constructor call clears the shared
 * statics, then it builds the file path from the General.BaseDataPath option and fills the cache,
 * which stays null if loading throws. GenerateNextWeather steps from the previous column within a
 * season's row, and both generators re-roll the wind force and resolve paired temperatures through
 * the day flag.
 */
using System;
using System.Diagnostics;
using System.Xml;

namespace Rennodex.Basics
 {
 using ApplicationFramework;
 public class WeatherGenerator
  {
  protected static string m_WeatherFileName;
  protected static Weather[,] m_WeatherCache;
  protected static WeatherGenerator m_Generator;
  protected WeatherGenerator()
   {
   m_WeatherFileName = "";
   m_WeatherCache = null;
   }
  public static void
  Init(String WeatherTableName)
   {
   m_Generator = new WeatherGenerator();
   m_WeatherFileName = WeatherTableName;
   string xmlDataPath = (string)((OptionService)ServiceProvider.GetService("OptionService")).GetOption("General.BaseDataPath");
   string xmlFileName = string.Format(@"{0}\WeatherData\{1}.xml", xmlDataPath, m_WeatherFileName);
   m_Generator.BuildCache(xmlFileName);
   }

  public static Weather
  GenerateNewWeather()
   {
   // Needs a loaded cache; reads row 0 and always resolves temperatures as daylight.
   short index = (short)(Die.W20 - 1);
   Weather w = m_WeatherCache[0, index];
   return new Weather(index, w.Sky, w.Temperature, w.WindDirection, m_Generator.RandomizeWind(w.WindForce), w.Precipitation, true);
   }
  public static Weather
  GenerateNextWeather(short oldindex, Season s, bool day)
   {
   // Without a table the result is the default struct, every field zero.
   if (m_WeatherCache == null)
    return new Weather();

   short index = m_Generator.NextIndex(oldindex);
   Weather w = m_WeatherCache[(int)s, index];
   return new Weather(index, w.Sky, w.Temperature, w.WindDirection, m_Generator.RandomizeWind(w.WindForce), w.Precipitation, day);
   }

  protected
  void BuildCache(string filename)
   {
   // Only assigned to the static field after the whole file is read, so a partial table is never
   // stored.
   Weather[,] cache = new Weather[4, 20];

   Trace.WriteLine("Loading Weathertable: \"" + filename + "\"");
   try
    {
    System.Xml.XmlTextReader rdr = new XmlTextReader(filename);
    rdr.XmlResolver = null;
    rdr.WhitespaceHandling = WhitespaceHandling.None;

    while (rdr.Read())
     {
     if ((rdr.NodeType == System.Xml.XmlNodeType.Element) && rdr.Name == "WeatherTable")
      {
      // Each BuildCacheSeason call leaves the reader on the node after its Season, so up to four
      // consecutive Season elements fill the rows in spring, summer, autumn, winter order; missing
      // ones leave default entries.
      rdr.Read();
      if ((rdr.NodeType == System.Xml.XmlNodeType.Element) && rdr.Name == "Season") BuildCacheSeason(cache, (short)Season.Spring, rdr);
      if ((rdr.NodeType == System.Xml.XmlNodeType.Element) && rdr.Name == "Season") BuildCacheSeason(cache, (short)Season.Summer, rdr);
      if ((rdr.NodeType == System.Xml.XmlNodeType.Element) && rdr.Name == "Season") BuildCacheSeason(cache, (short)Season.Autumn, rdr);
      if ((rdr.NodeType == System.Xml.XmlNodeType.Element) && rdr.Name == "Season") BuildCacheSeason(cache, (short)Season.Winter, rdr);
      }
     }

    rdr.Close();
    }
   catch (Exception e)
    {
    cache = null;
    throw e;
    }
   if (cache != null) m_WeatherCache = cache;
   }
  protected void
  BuildCacheSeason(Weather[,] aw, short seasonindex, XmlReader rdr)
   {
   short index = 0;
   // Weather entries must be empty elements like <Weather .../>; with an end tag the next Read
   // lands on an EndElement and stops the season after one entry. A 21st Weather element is left
   // unread, so the Season checks in BuildCache fail and later seasons stay empty.
   rdr.Read();
   // Reads at most 20 consecutive Weather elements. Whitespace is not reported, so indentation
   // does not end the loop.
   while (index < 20 && (rdr.NodeType == System.Xml.XmlNodeType.Element && rdr.Name == "Weather"))
    {
    aw[seasonindex, index] = BuildCacheWeather(index, rdr);
    ++index;
    rdr.Read();
    }
   if (rdr.NodeType == System.Xml.XmlNodeType.EndElement && rdr.Name == "Season") rdr.Read();
   }
  protected
  Weather BuildCacheWeather(short index, XmlReader rdr)
   {
   // Attribute names are lowercase, unlike ReadDOM's; a missing or unknown value makes Enum.Parse
   // throw and aborts the load.
   WeatherSky sky = (WeatherSky)Enum.Parse(typeof(WeatherSky), rdr.GetAttribute("sky"));
   WeatherPrecipitation prcp = (WeatherPrecipitation)Enum.Parse(typeof(WeatherPrecipitation), rdr.GetAttribute("precipitation"));
   WeatherTemperature temp = (WeatherTemperature)Enum.Parse(typeof(WeatherTemperature), rdr.GetAttribute("temperature"));
   WeatherWindDirection wndDir = (WeatherWindDirection)Enum.Parse(typeof(WeatherWindDirection), rdr.GetAttribute("winddirection"));
   WeatherWindForce wind = (WeatherWindForce)Enum.Parse(typeof(WeatherWindForce), rdr.GetAttribute("windforce"));
   return new Weather(index, sky, temp, wndDir, wind, prcp);
   }

  protected
  short NextIndex(short oldindex)
   {
   short i = oldindex;
   // 1 steps back, 2 or 3 stay, 4 or 5 step forward, 6 jumps two; wrapping keeps 0 to 19, so 0
   // with a 1 gives 19 and 19 with a 6 gives 21, then 1.
   switch (Die.W6)
    {
    case 1: --i; break;
    case 2:
    case 3:
     break;
    case 4:
    case 5:
     ++i;
     break;
    case 6:
     i += 2;
     break;
    }
   if (i < 0) i += 20;
   if (i > 19) i %= 20;
   return i;
   }

  protected
  WeatherWindForce RandomizeWind(WeatherWindForce f)
   {
   // 1 or 2 weakens the wind one step, 5 or 6 strengthens it; calm cannot drop and storm cannot
   // rise, so both return unchanged. Steady with a 5 becomes gale.
   short d6 = Die.W6;
   if (d6 < 3)
    {
    switch (f)
     {
     case WeatherWindForce.calm: break;
     case WeatherWindForce.gale: return WeatherWindForce.steady;
     case WeatherWindForce.light: return WeatherWindForce.calm;
     case WeatherWindForce.steady: return WeatherWindForce.light;
     case WeatherWindForce.storm: return WeatherWindForce.gale;
     default:
      break;
     }
    }
   if (d6 > 4)
    {
    switch (f)
     {
     case WeatherWindForce.calm: return WeatherWindForce.light;
     case WeatherWindForce.gale: return WeatherWindForce.storm;
     case WeatherWindForce.steady: return WeatherWindForce.gale;
     case WeatherWindForce.light: return WeatherWindForce.steady;
     }
    }
   return f;
   }
  }
 }
