/*
 * Shows the campaign weather in a row of drop-down lists and reports when the user edits it. The
 * constructor fills the lists from Campaign.Weather and subscribes to Campaign.WeatherChanged, so
 * later campaign changes are pushed into the lists through the Weather setter. When a list's
 * selection changes, its handler compares it with the campaign value and raises this control's
 * WeatherChanged only on a difference. A listener can then read the Weather property to get all
 * five selections. Dispose removes the campaign subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rennodex.Basics;

namespace Rennodex.Basics
{
    /// <summary>
    /// Toolbar of five drop-down lists that shows the campaign weather and raises WeatherChanged
    /// when the user picks a value that differs from it.
    /// </summary>
    public class WeatherToolbar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised with this control as sender and empty arguments; the event carries no weather, so
        /// the new values have to be read from the Weather property.
        /// </summary>
        public event EventHandler WeatherChanged;
        private System.Windows.Forms.ComboBox m_ComboSky;
        private System.Windows.Forms.ComboBox m_ComboTemperature;
        private System.Windows.Forms.ComboBox m_ComboWindForce;
        private System.Windows.Forms.Label m_LabelFrom;
        private System.Windows.Forms.ComboBox m_ComboWindDirection;
        private System.Windows.Forms.ComboBox m_ComboPrecipitation;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Subscribes to the static campaign event, so the handler must be removed in Dispose or
        /// the static event keeps this control alive.
        /// </summary>
        public WeatherToolbar()
        {
            // InitializeComponent must run first, because the combos are created there and the
            // Weather setter below reads their SelectedIndex.
            InitializeComponent();

            Campaign.WeatherChanged += new EventHandler(WorldWeatherChangedHandler);
            // A fresh combo has SelectedIndex -1, so on this first fill every field differs and is
            // assigned; each resulting SelectedIndexChanged handler then sees a value equal to
            // Campaign.Weather and raises nothing.
            this.Weather = Campaign.Weather;
        }

        /// <summary>
        /// Each combo's SelectedIndex is cast straight to its enum, so the item order in each list
        /// must match the enum order.
        /// </summary>
        public Weather Weather
        {
            // A combo with no selection reports -1, and that value is cast into its enum as it is.
            get
            {
                // The first argument is always 0 here, so a weather read back from the toolbar
                // never carries a meaningful index.
                return new Weather(0,
                    (WeatherSky)m_ComboSky.SelectedIndex,
                    (WeatherTemperature)m_ComboTemperature.SelectedIndex,
                    (WeatherWindDirection)m_ComboWindDirection.SelectedIndex,
                    (WeatherWindForce)m_ComboWindForce.SelectedIndex,
                    (WeatherPrecipitation)m_ComboPrecipitation.SelectedIndex
                    );
            }
            // Indexes are assigned only when they differ, so refreshing from the campaign does not
            // fire SelectedIndexChanged for unchanged fields.
            set
            {
                // Example: if only the campaign sky moves from index 1 to 2, only m_ComboSky is
                // assigned, and its handler finds 2 equal to Campaign.Weather.Sky and stays
                // silent.
                if (m_ComboSky.SelectedIndex != (int)value.Sky)
                {
                    m_ComboSky.SelectedIndex = (int)value.Sky;
                }

                if (m_ComboTemperature.SelectedIndex != (int)value.Temperature)
                {
                    m_ComboTemperature.SelectedIndex = (int)value.Temperature;
                }

                if (m_ComboWindForce.SelectedIndex != (int)value.WindForce)
                {
                    m_ComboWindForce.SelectedIndex = (int)value.WindForce;
                }

                if (m_ComboWindDirection.SelectedIndex != (int)value.WindDirection)
                {
                    m_ComboWindDirection.SelectedIndex = (int)value.WindDirection;
                }

                if (m_ComboPrecipitation.SelectedIndex != (int)value.Precipitation)
                {
                    m_ComboPrecipitation.SelectedIndex = (int)value.Precipitation;
                }
            }
        }

        protected void WorldWeatherChangedHandler(object sender, EventArgs e)
        {
            // Runs on every Campaign.WeatherChanged, including random changes made by the weather
            // test while time advances and assignments to Campaign.Weather.
            this.Weather = Campaign.Weather;
        }

        protected virtual void OnWeatherChanged()
        {
            if (WeatherChanged != null)
            {
                WeatherChanged(this, new EventArgs());
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // A new delegate for the same static method and target compares equal, so this removes
            // the subscription made in the constructor.
            Campaign.WeatherChanged -= new EventHandler(WorldWeatherChangedHandler);

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ComboSky = new System.Windows.Forms.ComboBox();
            this.m_ComboTemperature = new System.Windows.Forms.ComboBox();
            this.m_ComboWindForce = new System.Windows.Forms.ComboBox();
            this.m_LabelFrom = new System.Windows.Forms.Label();
            this.m_ComboWindDirection = new System.Windows.Forms.ComboBox();
            this.m_ComboPrecipitation = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_ComboSky
            // 
            this.m_ComboSky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSky.Items.AddRange(new object[] {
                                                            "clear",
                                                            "cloudy",
                                                            "overcast",
                                                            "foggy"});
            this.m_ComboSky.Name = "m_ComboSky";
            this.m_ComboSky.Size = new System.Drawing.Size(84, 21);
            this.m_ComboSky.TabIndex = 0;
            this.m_ComboSky.SelectedIndexChanged += new System.EventHandler(this.m_ComboSky_SelectedIndexChanged);
            // 
            // m_ComboTemperature
            // 
            this.m_ComboTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboTemperature.Items.AddRange(new object[] {
                                                                    "freezing",
                                                                    "cold",
                                                                    "cool",
                                                                    "warm",
                                                                    "hot"});
            this.m_ComboTemperature.Location = new System.Drawing.Point(88, 0);
            this.m_ComboTemperature.Name = "m_ComboTemperature";
            this.m_ComboTemperature.Size = new System.Drawing.Size(80, 21);
            this.m_ComboTemperature.TabIndex = 1;
            this.m_ComboTemperature.SelectedIndexChanged += new System.EventHandler(this.m_ComboTemperature_SelectedIndexChanged);
            // 
            // m_ComboWindForce
            // 
            this.m_ComboWindForce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboWindForce.Items.AddRange(new object[] {
                                                                  "calm",
                                                                  "light",
                                                                  "steady",
                                                                  "gale",
                                                                  "storm"});
            this.m_ComboWindForce.Location = new System.Drawing.Point(172, 0);
            this.m_ComboWindForce.Name = "m_ComboWindForce";
            this.m_ComboWindForce.Size = new System.Drawing.Size(84, 21);
            this.m_ComboWindForce.TabIndex = 2;
            this.m_ComboWindForce.SelectedIndexChanged += new System.EventHandler(this.m_ComboWindForce_SelectedIndexChanged);
            // 
            // m_LabelFrom
            // 
            this.m_LabelFrom.Location = new System.Drawing.Point(260, 0);
            this.m_LabelFrom.Name = "m_LabelFrom";
            this.m_LabelFrom.Size = new System.Drawing.Size(28, 23);
            this.m_LabelFrom.TabIndex = 3;
            this.m_LabelFrom.Text = "from";
            this.m_LabelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_ComboWindDirection
            // 
            this.m_ComboWindDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboWindDirection.Items.AddRange(new object[] {
                                                                      "N",
                                                                      "NE",
                                                                      "E",
                                                                      "SE",
                                                                      "S",
                                                                      "SW",
                                                                      "W",
                                                                      "NW"});
            this.m_ComboWindDirection.Location = new System.Drawing.Point(288, 0);
            this.m_ComboWindDirection.Name = "m_ComboWindDirection";
            this.m_ComboWindDirection.Size = new System.Drawing.Size(48, 21);
            this.m_ComboWindDirection.TabIndex = 4;
            this.m_ComboWindDirection.SelectedIndexChanged += new System.EventHandler(this.m_ComboWindDirection_SelectedIndexChanged);
            // 
            // m_ComboPrecipitation
            // 
            this.m_ComboPrecipitation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.m_ComboPrecipitation.Location = new System.Drawing.Point(348, 0);
            this.m_ComboPrecipitation.Name = "m_ComboPrecipitation";
            this.m_ComboPrecipitation.Size = new System.Drawing.Size(120, 21);
            this.m_ComboPrecipitation.TabIndex = 5;
            this.m_ComboPrecipitation.SelectedIndexChanged += new System.EventHandler(this.m_ComboPrecipitation_SelectedIndexChanged);
            // 
            // WeatherToolbar
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_ComboPrecipitation,
                                                                          this.m_ComboWindDirection,
                                                                          this.m_LabelFrom,
                                                                          this.m_ComboWindForce,
                                                                          this.m_ComboTemperature,
                                                                          this.m_ComboSky});
            this.Name = "WeatherToolbar";
            this.Size = new System.Drawing.Size(472, 24);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only a value that differs from Campaign.Weather raises the event; changes pushed in from
        /// the campaign match it and stay silent, which keeps the toolbar and campaign from echoing
        /// each other.
        /// </summary>
        private void m_ComboSky_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Example: the user picks "overcast" (index 2) while the campaign sky is index 1; 2
            // differs from 1, so the event fires, and the campaign itself is not changed here.
            if (m_ComboSky.SelectedIndex != (int)Campaign.Weather.Sky)
            {
                OnWeatherChanged();
            }
        }

        private void m_ComboTemperature_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_ComboTemperature.SelectedIndex != (int)Campaign.Weather.Temperature)
            {
                OnWeatherChanged();
            }
        }

        private void m_ComboWindForce_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_ComboWindForce.SelectedIndex != (int)Campaign.Weather.WindForce)
            {
                OnWeatherChanged();
            }
        }

        private void m_ComboWindDirection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_ComboWindDirection.SelectedIndex != (int)Campaign.Weather.WindDirection)
            {
                OnWeatherChanged();
            }
        }

        private void m_ComboPrecipitation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_ComboPrecipitation.SelectedIndex != (int)Campaign.Weather.Precipitation)
            {
                OnWeatherChanged();
            }
        }
    }
}
