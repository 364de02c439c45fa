/*
 * Shows the campaign weather in a side panel with five drop-down lists and matching labels, and
 * reports edits made by the user. The constructor and WorldWeatherChangedHandler both push
 * Campaign.Weather into the combos through the Weather setter. Each combo's SelectedIndexChanged
 * handler checks its new index against Campaign.Weather and raises WeatherChanged when they
 * differ. The Weather getter rebuilds a value from the five indices. The combos and the weather
 * enums are linked only by the item order set in InitializeComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Basics
 {
 using ApplicationFramework;

 /// <summary>
 /// Side panel that shows the campaign weather and lets it be changed. It follows
 /// Campaign.WeatherChanged and raises its own WeatherChanged when the user edits a value.
 /// </summary>
 public class
 WeatherSidebarTile : SideBarTile
  {
  private System.Windows.Forms.ComboBox m_ComboSky;
  private System.Windows.Forms.ComboBox m_ComboTemperature;
  private System.Windows.Forms.ComboBox m_ComboWindForce;
  private System.Windows.Forms.ComboBox m_ComboWindDirection;
  private System.Windows.Forms.ComboBox m_ComboPrecipitation;
  private System.Windows.Forms.Label m_LabelSky;
  private System.Windows.Forms.Label m_LabelTemperature;
  private System.Windows.Forms.Label m_LabelWindForce;
  private System.Windows.Forms.Label m_LabelWindDirection;
  private System.Windows.Forms.Label m_LabelPrecipitation;
  private HotExtenderProvider m_Hot;
  private System.ComponentModel.IContainer components;

  /// <summary>
  /// Raised through OnWeatherChanged with this tile as sender and empty EventArgs.
  /// </summary>
  public event EventHandler WeatherChanged;

  public
  WeatherSidebarTile()
   {
   // Must come first, because the handler, the setter and the SetHot calls below all use controls
   // created here.
   InitializeComponent();
   // This subscribes to a static event and nothing shown ever unsubscribes it.
   Campaign.WeatherChanged += new EventHandler(WorldWeatherChangedHandler);
   // This fires the combos' SelectedIndexChanged handlers, but each new index equals
   // Campaign.Weather, so none of them raises WeatherChanged.
   this.Weather = Campaign.Weather;
   m_Hot.SetHot(m_ComboSky, true);
   m_Hot.SetHot(m_ComboTemperature, true);
   m_Hot.SetHot(m_ComboWindForce, true);
   m_Hot.SetHot(m_ComboWindDirection, true);
   m_Hot.SetHot(m_ComboPrecipitation, true);
   }

  /// <summary>
  /// Combo item order must match the enum values, because SelectedIndex is cast straight to the
  /// enum. The Index is always 0 here.
  /// </summary>
  public Weather
  Weather
   {
   get
    {
    // The arguments go in the order sky, temperature, wind direction, wind force, precipitation,
    // so direction comes before force, unlike the panel layout. A combo with no selection gives a
    // SelectedIndex of -1, which is cast as it is.
    Weather w = new Weather(0, (WeatherSky)m_ComboSky.SelectedIndex, (WeatherTemperature)m_ComboTemperature.SelectedIndex, (WeatherWindDirection)m_ComboWindDirection.SelectedIndex, (WeatherWindForce)m_ComboWindForce.SelectedIndex, (WeatherPrecipitation)m_ComboPrecipitation.SelectedIndex);
    return w;
    }
   set
    {
    // Each index is assigned only when it differs. This avoids raising SelectedIndexChanged again
    // when the panel is refreshed from the campaign.
    if (m_ComboSky.SelectedIndex != (int)value.Sky) m_ComboSky.SelectedIndex = (int)value.Sky;
    if (m_ComboTemperature.SelectedIndex != (int)value.Temperature) m_ComboTemperature.SelectedIndex = (int)value.Temperature;
    if (m_ComboWindForce.SelectedIndex != (int)value.WindForce) m_ComboWindForce.SelectedIndex = (int)value.WindForce;
    if (m_ComboWindDirection.SelectedIndex != (int)value.WindDirection) m_ComboWindDirection.SelectedIndex = (int)value.WindDirection;
    if (m_ComboPrecipitation.SelectedIndex != (int)value.Precipitation) m_ComboPrecipitation.SelectedIndex = (int)value.Precipitation;

    // Labels copy the shown combo text, so they are updated after all the combos are set.
    m_LabelSky.Text = m_ComboSky.Text;
    m_LabelTemperature.Text = m_ComboTemperature.Text;
    m_LabelWindForce.Text = m_ComboWindForce.Text;
    m_LabelWindDirection.Text = m_ComboWindDirection.Text;
    m_LabelPrecipitation.Text = m_ComboPrecipitation.Text;
    }
   }
  protected override
  void Dispose(bool disposing)
   {
   if (disposing) { if (components != null) components.Dispose(); }
   base.Dispose(disposing);
   }
  #region internal event & handler implementation
  protected void
  WorldWeatherChangedHandler(object sender, EventArgs e)
   {
   // Runs on each Campaign.WeatherChanged and reuses the setter, so only the combos whose values
   // differ change.
   this.Weather = Campaign.Weather;
   }
  protected virtual void
  OnWeatherChanged()
   {
   // With no subscribers the event field is null, and invoking it would throw a
   // NullReferenceException.
   if (this.WeatherChanged == null) return;
   WeatherChanged(this, new EventArgs());
   }
  #endregion
  #region Component Designer generated code
  /// <summary>
  /// Each Items.AddRange list must keep the order of its enum. For example, sky index 3 is "foggy"
  /// and is read back as (WeatherSky)3.
  /// </summary>
  private void
  InitializeComponent()
   {
   this.components = new System.ComponentModel.Container();
   this.m_ComboSky = new System.Windows.Forms.ComboBox();
   this.m_ComboTemperature = new System.Windows.Forms.ComboBox();
   this.m_ComboWindForce = new System.Windows.Forms.ComboBox();
   this.m_ComboWindDirection = new System.Windows.Forms.ComboBox();
   this.m_ComboPrecipitation = new System.Windows.Forms.ComboBox();
   this.m_LabelSky = new System.Windows.Forms.Label();
   this.m_LabelTemperature = new System.Windows.Forms.Label();
   this.m_LabelWindForce = new System.Windows.Forms.Label();
   this.m_LabelWindDirection = new System.Windows.Forms.Label();
   this.m_LabelPrecipitation = new System.Windows.Forms.Label();
   this.m_Hot = new ApplicationFramework.HotExtenderProvider(this.components);
   this.SuspendLayout();
   // 
   // m_ComboSky
   // 
   this.m_ComboSky.BackColor = System.Drawing.Color.DimGray;
   this.m_ComboSky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.m_ComboSky.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
   this.m_ComboSky.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_ComboSky.Items.AddRange(new object[] {
            "clear",
            "cloudy",
            "overcast",
            "foggy"});
   this.m_ComboSky.Location = new System.Drawing.Point(6, 4);
   this.m_ComboSky.Name = "m_ComboSky";
   this.m_ComboSky.Size = new System.Drawing.Size(64, 21);
   this.m_ComboSky.TabIndex = 1;
   this.m_ComboSky.SelectedIndexChanged += new System.EventHandler(this.m_ComboSky_SelectedIndexChanged);
   // 
   // m_ComboTemperature
   // 
   this.m_ComboTemperature.BackColor = System.Drawing.Color.DimGray;
   this.m_ComboTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.m_ComboTemperature.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_ComboTemperature.Items.AddRange(new object[] {
            "freezing",
            "cold",
            "cool",
            "warm",
            "hot"});
   this.m_ComboTemperature.Location = new System.Drawing.Point(70, 4);
   this.m_ComboTemperature.Name = "m_ComboTemperature";
   this.m_ComboTemperature.Size = new System.Drawing.Size(80, 21);
   this.m_ComboTemperature.TabIndex = 2;
   this.m_ComboTemperature.SelectedIndexChanged += new System.EventHandler(this.m_ComboTemperature_SelectedIndexChanged);
   // 
   // m_ComboWindForce
   // 
   this.m_ComboWindForce.BackColor = System.Drawing.Color.DimGray;
   this.m_ComboWindForce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.m_ComboWindForce.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_ComboWindForce.Items.AddRange(new object[] {
            "calm",
            "light",
            "steady",
            "gale",
            "storm"});
   this.m_ComboWindForce.Location = new System.Drawing.Point(6, 28);
   this.m_ComboWindForce.Name = "m_ComboWindForce";
   this.m_ComboWindForce.Size = new System.Drawing.Size(84, 21);
   this.m_ComboWindForce.TabIndex = 3;
   this.m_ComboWindForce.SelectedIndexChanged += new System.EventHandler(this.m_ComboWindForce_SelectedIndexChanged);
   // 
   // m_ComboWindDirection
   // 
   this.m_ComboWindDirection.BackColor = System.Drawing.Color.DimGray;
   this.m_ComboWindDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.m_ComboWindDirection.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_ComboWindDirection.Items.AddRange(new object[] {
            "N",
            "NE",
            "E",
            "SE",
            "S",
            "SW",
            "W",
            "NW"});
   this.m_ComboWindDirection.Location = new System.Drawing.Point(102, 28);
   this.m_ComboWindDirection.Name = "m_ComboWindDirection";
   this.m_ComboWindDirection.Size = new System.Drawing.Size(48, 21);
   this.m_ComboWindDirection.TabIndex = 5;
   this.m_ComboWindDirection.SelectedIndexChanged += new System.EventHandler(this.m_ComboWindDirection_SelectedIndexChanged);
   // 
   // m_ComboPrecipitation
   // 
   this.m_ComboPrecipitation.BackColor = System.Drawing.Color.DimGray;
   this.m_ComboPrecipitation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.m_ComboPrecipitation.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_ComboPrecipitation.Items.AddRange(new object[] {
            "no precipitation",
            "fog",
            "shower",
            "rain",
            "snow",
            "snowshower",
            "thunderstorm",
            "hail",
            "thunderstormhail"});
   this.m_ComboPrecipitation.Location = new System.Drawing.Point(6, 52);
   this.m_ComboPrecipitation.Name = "m_ComboPrecipitation";
   this.m_ComboPrecipitation.Size = new System.Drawing.Size(144, 21);
   this.m_ComboPrecipitation.TabIndex = 6;
   this.m_ComboPrecipitation.SelectedIndexChanged += new System.EventHandler(this.m_ComboPrecipitation_SelectedIndexChanged);
   // 
   // m_LabelSky
   // 
   this.m_LabelSky.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_LabelSky.Location = new System.Drawing.Point(8, 8);
   this.m_LabelSky.Name = "m_LabelSky";
   this.m_LabelSky.Size = new System.Drawing.Size(64, 16);
   this.m_LabelSky.TabIndex = 7;
   this.m_LabelSky.Text = "label1";
   // 
   // m_LabelTemperature
   // 
   this.m_LabelTemperature.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_LabelTemperature.Location = new System.Drawing.Point(72, 8);
   this.m_LabelTemperature.Name = "m_LabelTemperature";
   this.m_LabelTemperature.Size = new System.Drawing.Size(56, 16);
   this.m_LabelTemperature.TabIndex = 8;
   this.m_LabelTemperature.Text = "label1";
   // 
   // m_LabelWindForce
   // 
   this.m_LabelWindForce.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_LabelWindForce.Location = new System.Drawing.Point(8, 32);
   this.m_LabelWindForce.Name = "m_LabelWindForce";
   this.m_LabelWindForce.Size = new System.Drawing.Size(56, 16);
   this.m_LabelWindForce.TabIndex = 9;
   this.m_LabelWindForce.Text = "label1";
   // 
   // m_LabelWindDirection
   // 
   this.m_LabelWindDirection.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_LabelWindDirection.Location = new System.Drawing.Point(104, 32);
   this.m_LabelWindDirection.Name = "m_LabelWindDirection";
   this.m_LabelWindDirection.Size = new System.Drawing.Size(25, 16);
   this.m_LabelWindDirection.TabIndex = 10;
   this.m_LabelWindDirection.Text = "label1";
   // 
   // m_LabelPrecipitation
   // 
   this.m_LabelPrecipitation.ForeColor = System.Drawing.Color.Gainsboro;
   this.m_LabelPrecipitation.Location = new System.Drawing.Point(8, 56);
   this.m_LabelPrecipitation.Name = "m_LabelPrecipitation";
   this.m_LabelPrecipitation.Size = new System.Drawing.Size(120, 16);
   this.m_LabelPrecipitation.TabIndex = 11;
   this.m_LabelPrecipitation.Text = "label1";
   // 
   // m_Hot
   // 
   this.m_Hot.HostControl = this;
   // 
   // WeatherSidebarTile
   // 
   this.Controls.Add(this.m_ComboPrecipitation);
   this.Controls.Add(this.m_ComboWindDirection);
   this.Controls.Add(this.m_ComboWindForce);
   this.Controls.Add(this.m_ComboTemperature);
   this.Controls.Add(this.m_ComboSky);
   this.Controls.Add(this.m_LabelSky);
   this.Controls.Add(this.m_LabelTemperature);
   this.Controls.Add(this.m_LabelWindForce);
   this.Controls.Add(this.m_LabelWindDirection);
   this.Controls.Add(this.m_LabelPrecipitation);
   this.Name = "WeatherSidebarTile";
   this.Title = "Weather";
   this.ResumeLayout(false);

   }
  #endregion
  #region Component event & handler implementation

  /// <summary>
  /// Raises WeatherChanged only when the selection differs from Campaign.Weather. An update that
  /// comes from the campaign itself therefore does not echo back.
  /// </summary>
  private void
  m_ComboSky_SelectedIndexChanged(object sender, System.EventArgs e)
   {
   if (m_ComboSky.SelectedIndex != (int)Campaign.Weather.Sky) OnWeatherChanged();
   }
  private void
  m_ComboTemperature_SelectedIndexChanged(object sender, System.EventArgs e)
   {
   if (m_ComboTemperature.SelectedIndex != (int)Campaign.Weather.Temperature) OnWeatherChanged();
   }
  private void
  m_ComboWindForce_SelectedIndexChanged(object sender, System.EventArgs e)
   {
   if (m_ComboWindForce.SelectedIndex != (int)Campaign.Weather.WindForce) OnWeatherChanged();
   }
  private void
  m_ComboWindDirection_SelectedIndexChanged(object sender, System.EventArgs e)
   {
   if (m_ComboWindDirection.SelectedIndex != (int)Campaign.Weather.WindDirection) OnWeatherChanged();
   }
  private void
  m_ComboPrecipitation_SelectedIndexChanged(object sender, System.EventArgs e)
   {
   // The five handlers differ only in the field they compare, so a single user pick raises
   // WeatherChanged at most once.
   if (m_ComboPrecipitation.SelectedIndex != (int)Campaign.Weather.Precipitation) OnWeatherChanged();
   }
  #endregion
  }
 }
