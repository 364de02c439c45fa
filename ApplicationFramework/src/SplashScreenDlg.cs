/*
 * Borderless, topmost splash form with an image and a status label. Its Paint handler starts a
 * timer and raises Painted; each timer tick checks m_Stop, which another thread sets, and then
 * closes the form, ending the message loop the form runs in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ApplicationFramework
{
	internal class SplashScreenDlg : System.Windows.Forms.Form
	{
		public event EventHandler Painted;
		public bool m_Stop;
		public bool m_Suppressed = false;
		private System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.Label m_Label;
		private System.Windows.Forms.Timer m_Timer;
		private System.ComponentModel.IContainer components;

		public SplashScreenDlg()
		{
			m_Stop = false;
			InitializeComponent();
			// Stays off until the first paint, so polling starts only once the form is on screen.
			m_Timer.Enabled=false;
		}

		public bool Suppress
		{
			get
			{
				return m_Suppressed;
			}
			set
			{
				m_Suppressed = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreenDlg));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_Label = new System.Windows.Forms.Label();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(481, 240);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// m_Label
			// 
			this.m_Label.ForeColor = System.Drawing.Color.Yellow;
			this.m_Label.Location = new System.Drawing.Point(12, 260);
			this.m_Label.Name = "m_Label";
			this.m_Label.Size = new System.Drawing.Size(484, 52);
			this.m_Label.TabIndex = 1;
			this.m_Label.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// m_Timer
			// 
			this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
			// 
			// SplashScreenDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(508, 319);
			this.ControlBox = false;
			this.Controls.Add(this.m_Label);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreenDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashScreenDlg_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SplashScreenDlg_Paint);
			this.ResumeLayout(false);

		}
		#endregion
		private void SplashScreenDlg_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			m_Timer.Enabled=true;
			if( Painted != null )
				Painted( this, new EventArgs() );
		}

		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			if( m_Stop )
			{
				m_Timer.Enabled=false;
				Hide();
				Close();
			}
		}

		private void SplashScreenDlg_Load(object sender, System.EventArgs e)
		{
			// When suppressed, the form is hidden and Painted is raised at once, so a waiting
			// caller resumes without the splash being seen; the timer still polls m_Stop.
			if( m_Suppressed )
			{
				Visible = false;
				if( Painted != null )
					Painted( this, new EventArgs() );
				m_Timer.Enabled=true;
			}
		}
	}
}
