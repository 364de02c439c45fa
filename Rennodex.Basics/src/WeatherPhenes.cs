/*
 * Enumerates weather phenomena: temperature bands including combined ranges, precipitation kinds,
 * sky cover, wind force and eight compass wind directions.
 */
namespace Rennodex.Basics
{
	public enum WeatherTemperature { freezing, cold, cool, warm, hot,
		coldfreezing, coolfreezing, warmcool, hotwarm, coolcold, hotcool, warmcold }
	
	public enum WeatherPrecipitation { none, fog, shower, rain, snow, 
		snowshower, thunderstorm, hail, thunderstormhail }
	
	public enum WeatherSky { clear, cloudy, overcast, foggy }
	
	public enum WeatherWindForce {calm, light, steady, gale, storm}
	
	public enum WeatherWindDirection {N,NE,E,SE,S,SW,W,NW}
}
