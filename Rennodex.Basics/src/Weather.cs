/*
 * Holds one weather state as five enum values plus the table column it came from, and turns it
 * into English text or XML attributes. The seven-argument constructor resolves paired day/night
 * temperatures into a single value from a daylight flag, while the six-argument one stores the
 * temperature unchanged. The text properties only work once a single temperature is stored.
 * FullDescription composes them into sentences, and WriteDOM and ReadDOM save and restore every
 * field by enum name as attributes of one element.
 */
using System;
using System.Xml;

namespace Rennodex.Basics
 {
 [System.Serializable]
 public struct Weather :
  ApplicationFramework.IDOMSerializable
  {
  /// <summary>
  /// Column of the generator's 20-entry season row this state came from; GenerateNextWeather takes
  /// such a column as oldindex.
  /// </summary>
  short m_Index;
  WeatherSky m_Sky;
  WeatherTemperature m_Temperature;
  WeatherWindDirection m_WindDirection;
  WeatherWindForce m_WindForce;
  WeatherPrecipitation m_Precipitation;

  public
  Weather(Weather w)
   {
   m_Index = w.m_Index;
   m_Sky = w.m_Sky;
   m_Temperature = w.m_Temperature;
   m_WindDirection = w.m_WindDirection;
   m_WindForce = w.m_WindForce;
   m_Precipitation = w.m_Precipitation;
   }

  /// <summary>
  /// Each paired temperature names a day value then a night value, and isdaylight picks one:
  /// warmcool with isdaylight false stores cool, with true stores warm. Single values fall through
  /// the default case unchanged.
  /// </summary>
  public
  Weather(short i, WeatherSky s, WeatherTemperature t, WeatherWindDirection d, WeatherWindForce f, WeatherPrecipitation p, bool isdaylight)
   {
   m_Index = i;
   m_Sky = s;
   m_WindDirection = d;
   m_WindForce = f;
   m_Precipitation = p;
   switch (t)
    {
    case WeatherTemperature.coldfreezing:
     m_Temperature = (isdaylight ? WeatherTemperature.cold : WeatherTemperature.freezing);
     break;
    case WeatherTemperature.coolfreezing:
     m_Temperature = (isdaylight ? WeatherTemperature.cool : WeatherTemperature.freezing);
     break;
    case WeatherTemperature.warmcool:
     m_Temperature = (isdaylight ? WeatherTemperature.warm : WeatherTemperature.cool);
     break;
    case WeatherTemperature.hotwarm:
     m_Temperature = (isdaylight ? WeatherTemperature.hot : WeatherTemperature.warm);
     break;
    case WeatherTemperature.coolcold:
     m_Temperature = (isdaylight ? WeatherTemperature.cool : WeatherTemperature.cold);
     break;
    case WeatherTemperature.hotcool:
     m_Temperature = (isdaylight ? WeatherTemperature.hot : WeatherTemperature.cool);
     break;
    case WeatherTemperature.warmcold:
     m_Temperature = (isdaylight ? WeatherTemperature.warm : WeatherTemperature.cold);
     break;
    default:
     m_Temperature = t;
     break;
    }
   }

  /// <summary>
  /// Stores the temperature exactly as given, paired values included; the generator fills its table
  /// this way and resolves them later.
  /// </summary>
  public
  Weather(short i, WeatherSky s, WeatherTemperature t, WeatherWindDirection d, WeatherWindForce f, WeatherPrecipitation p)
   {
   m_Index = i;
   m_Sky = s;
   m_WindDirection = d;
   m_WindForce = f;
   m_Precipitation = p;
   m_Temperature = t;
   }

  internal short
  Index { get { return m_Index; } }
  public WeatherSky
  Sky { get { return m_Sky; } }
  public WeatherTemperature
  Temperature { get { return m_Temperature; } }
  public WeatherWindDirection
  WindDirection { get { return m_WindDirection; } }
  public WeatherWindForce
  WindForce { get { return m_WindForce; } }
  public WeatherPrecipitation
  Precipitation { get { return m_Precipitation; } }
  public string
  SkyText { get { switch (m_Sky) { case WeatherSky.clear: return "clear"; case WeatherSky.cloudy: return "cloudy"; case WeatherSky.foggy: return "foggy"; case WeatherSky.overcast: return "overcast"; default: throw new System.Exception("unknown WeatherSky"); } } }
  /// <summary>
  /// Accepts only the five single temperatures; a paired value still stored here raises the
  /// unallowed-temperature exception with its numeric value.
  /// </summary>
  public string
  TemperatureText { get { switch (m_Temperature) { case WeatherTemperature.cold: return "cold"; case WeatherTemperature.cool: return "cool"; case WeatherTemperature.freezing: return "freezing"; case WeatherTemperature.hot: return "hot"; case WeatherTemperature.warm: return "warm"; default: throw new System.Exception("unknown or unallowed WeatherTemperature: " + ((int)m_Temperature).ToString()); } } }
  public string
  WindDirectionText { get { switch (m_WindDirection) { case WeatherWindDirection.E: return "east"; case WeatherWindDirection.N: return "north"; case WeatherWindDirection.NE: return "north east"; case WeatherWindDirection.NW: return "north west"; case WeatherWindDirection.S: return "south"; case WeatherWindDirection.SE: return "south east"; case WeatherWindDirection.SW: return "south west"; case WeatherWindDirection.W: return "west"; default: throw new Exception("unknown WeatherWindDirection"); } } }
  public string
  PrecipitationActionText { get { switch (m_Precipitation) { case WeatherPrecipitation.none: return "is dry"; case WeatherPrecipitation.fog: return "is foggy"; case WeatherPrecipitation.rain: return "is raining"; case WeatherPrecipitation.shower: return "rains sometimes"; case WeatherPrecipitation.snow: return "snows"; case WeatherPrecipitation.hail: return "is hail comming down"; case WeatherPrecipitation.snowshower: return "snowing for a short time"; case WeatherPrecipitation.thunderstorm: return "is a thunderstorm raging across the sky"; case WeatherPrecipitation.thunderstormhail: return "is a thunderstorm with hail raging across the sky"; default: throw new Exception("unknown WeatherPrecipitation"); } } }

  #region IDOMSerializable Members

  /// <summary>
  /// Enums are written by name with the G format so ReadDOM can parse them back with Enum.Parse;
  /// the temperature is written as stored, paired values included.
  /// </summary>
  public void
  WriteDOM(System.Xml.XmlElement weather)
   {
   weather.SetAttribute("Index", m_Index.ToString());
   weather.SetAttribute("Sky", m_Sky.ToString("G"));
   weather.SetAttribute("WindDirection", m_WindDirection.ToString("G"));
   weather.SetAttribute("WindForce", m_WindForce.ToString("G"));
   weather.SetAttribute("Precipitation", m_Precipitation.ToString("G"));
   weather.SetAttribute("Temperature", m_Temperature.ToString("G"));
   }
  /// <summary>
  /// Overwrites every field from the attribute names WriteDOM uses; a missing attribute yields an
  /// empty string, so short.Parse or Enum.Parse throws and fields assigned before it stay changed.
  /// </summary>
  public void
  ReadDOM(System.Xml.XmlElement weather)
   {
   m_Index = short.Parse(weather.GetAttribute("Index"));
   m_Sky = (WeatherSky)Enum.Parse(typeof(WeatherSky), weather.GetAttribute("Sky"));
   m_WindDirection = (WeatherWindDirection)Enum.Parse(typeof(WeatherWindDirection), weather.GetAttribute("WindDirection"));
   m_WindForce = (WeatherWindForce)Enum.Parse(typeof(WeatherWindForce), weather.GetAttribute("WindForce"));
   m_Precipitation = (WeatherPrecipitation)Enum.Parse(typeof(WeatherPrecipitation), weather.GetAttribute("Precipitation"));
   m_Temperature = (WeatherTemperature)Enum.Parse(typeof(WeatherTemperature), weather.GetAttribute("Temperature"));
   }

  #endregion
  public string
  FullDescription
   {
   get
    {
    // Builds at most three sentences; wind and precipitation share one when both are present. A
    // warm, clear state with a light north wind and rain gives "It is warm and the sky is clear.
    // It is raining and there is a light breeze from the north."
    string s = string.Format("It is {0} and the sky is {1}.", TemperatureText, SkyText);
    string t = "";

    // Wind phrases start in lower case so they can follow "and"; calm, or any force not listed,
    // leaves t empty and adds no wind text.
    switch (m_WindForce)
     {
     case WeatherWindForce.calm:
      break;
     case WeatherWindForce.light:
      t = string.Format("there is a light breeze from the {0}.", WindDirectionText);
      break;
     case WeatherWindForce.steady:
      t = string.Format("the wind blows steadily from the {0}.", WindDirectionText);
      break;
     case WeatherWindForce.gale:
      t = string.Format("there is a strong wind blowing from the {0}.", WindDirectionText);
      break;
     case WeatherWindForce.storm:
      t = string.Format("a storm rages from the {0}.", WindDirectionText);
      break;
     }

    switch (m_Precipitation)
     {
     // Without precipitation the wind phrase stands alone, so its first letter is raised to "There
     // is ..."; a calm, dry state yields only the first sentence.
     case WeatherPrecipitation.none:
      if (t.Length > 0)
       s = s + " " + Char.ToUpper(t[0]) + t.Substring(1);
      break;
     case WeatherPrecipitation.fog:
     case WeatherPrecipitation.rain:
     case WeatherPrecipitation.shower:
     case WeatherPrecipitation.snow:
     case WeatherPrecipitation.thunderstorm:
     case WeatherPrecipitation.hail:
     case WeatherPrecipitation.snowshower:
     case WeatherPrecipitation.thunderstormhail:
      // The wind phrase already ends with a period and closes the merged sentence; without wind
      // the period is added here.
      if (t.Length > 0)
       s += string.Format(" It {0} and {1}", PrecipitationActionText, t);
      else
       s += string.Format(" It {0}.", PrecipitationActionText);
      break;
     }

    return s;
    }
   }
 }
}
