/*
 * Adds a "Hot" property to controls. Controls marked hot are hidden, become visible when the mouse
 * enters the host control, and are hidden again once a 250 ms timer finds the pointer outside the
 * host's client area. SetHot keeps the list of hot controls. The HostControl setter attaches the
 * host's MouseEnter handler. That handler shows the list and starts the timer, whose Tick handler
 * polls the mouse and hides the list again. Both handlers share the list and the timer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace ApplicationFramework
{
	/// <summary>
	/// ProvideProperty makes designers present the GetHot/SetHot pair as a Hot property on each
	/// Control.
	/// </summary>
	[ProvideProperty("Hot", typeof(Control))]
	public class HotExtenderProvider : System.ComponentModel.Component, IExtenderProvider
	{
		private ArrayList m_HotControls = new System.Collections.ArrayList(20);

		private Control m_HostControl = null;
		private System.Windows.Forms.Timer m_Timer;
		private System.ComponentModel.IContainer components;
	
		public HotExtenderProvider(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public HotExtenderProvider()
		{
			InitializeComponent();
		}


		#region --------------propiedades---------------

		[Browsable(true)]
		public Control HostControl
		{
			get
			{
				return m_HostControl;
			}
			set
			{
				// In design mode only the field is stored and no MouseEnter handler is attached,
				// so hot controls never pop up while the form is being designed.
				if(!DesignMode)
				{	
					//remove the event from the old hostcontrol
					if(m_HostControl != null)
					{
						Trace.WriteLine("Setting Host Control");
						// Unsubscribing with a fresh delegate works because delegates compare
						// equal when target and method match.
						m_HostControl.MouseEnter -= new System.EventHandler(m_HostControl_MouseEnter);
					}
	
					m_HostControl = value;
	
					//add the event to the new hostcontrol
					if(m_HostControl != null)
					{
						m_HostControl.MouseEnter += new System.EventHandler(m_HostControl_MouseEnter);
					}
				}
				else
				{
					m_HostControl = value;
				}

			}
		}

		#endregion


		#region ----------Overriden methods------------

		[DefaultValue(false)]
		public bool GetHot(Control control)
		{
			return m_HotControls.Contains(control);
		}

		public void SetHot(Control control, bool value)
		{
			if (value)
			{
				// A control set hot is hidden at once and stays hidden until the host sees the
				// mouse; setting it not hot only drops it from the list and leaves Visible as it
				// is.
				control.Visible=false;
				m_HotControls.Add(control);
			}
			else 
			{
				m_HotControls.Remove(control);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			m_HotControls = null;

			if(m_HostControl != null)
				m_HostControl.MouseEnter  -= new System.EventHandler(m_HostControl_MouseEnter);
		
			base.Dispose (disposing);
		}
		#endregion

		#region -------miembros de IExtenderProvider-----
		/// <summary>
		/// Every object is accepted as an extendee.
		/// </summary>
		bool IExtenderProvider.CanExtend(Object extendee)
		{
			return true;
		}
		#endregion

		#region -------eventos de los controles----------
		private void m_HostControl_MouseEnter(object sender, System.EventArgs e)
		{
			foreach(Control c in m_HotControls)
			{
				c.Visible=true;
			}
	
			m_Timer.Tick += new System.EventHandler(m_Timer_Tick);
			m_Timer.Start();
		}

		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			// The screen mouse position is converted to host client coordinates; once it falls
			// outside, the handler is unhooked, the timer stops and all hot controls are hidden.
			if(!m_HostControl.ClientRectangle.Contains(m_HostControl.PointToClient(Control.MousePosition)))
			{
				m_Timer.Tick -= new System.EventHandler(m_Timer_Tick);
				m_Timer.Stop();
				foreach(Control c in m_HotControls)
				{
					c.Visible=false;
				}
			}
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.m_Timer.Interval = 250;
		}
	}
}
