/*
 * Shows a splash dialog on its own thread, with its own message loop, while the caller continues
 * startup. Start launches that thread and waits until the dialog reports it was painted; Stop
 * raises the dialog's stop flag and joins the thread. Icon and SuppressDialog are copied into the
 * dialog when the thread creates it, so set them before Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace ApplicationFramework
{
	public class SplashScreen : System.ComponentModel.Component
	{
		protected Thread m_Thread;
		private SplashScreenDlg m_Dlg;
		protected bool m_Painted;
		private System.ComponentModel.Container components = null;
		protected bool m_SuppressDialog = false;
		protected System.Drawing.Icon m_Icon = null;
		protected Form m_MainApplicationForm = null;

		public SplashScreen( IContainer container )
		{
			container.Add(this);
			InitializeComponent();
			m_Dlg = null;
		}

		public SplashScreen( Form mainForm )
		{
			m_MainApplicationForm = mainForm;
			InitializeComponent();
		}

		public string Text
		{
			set
			{
				// Ignored until the worker thread has created the dialog.
				if( m_Dlg != null )
				{
					m_Dlg.m_Label.Text = value;
				}
			}
		}

		public bool SuppressDialog
		{
			get
			{
				return m_SuppressDialog;
			}
			set
			{
				m_SuppressDialog = value;
			}
		}

		public System.Drawing.Icon Icon
		{
			get
			{
				return m_Icon;
			}
			set
			{
				m_Icon = value;

				if( m_Dlg != null )
					m_Dlg.Icon = value;
			}
		}

		public void Start()
		{
			m_Thread = new Thread(new ThreadStart(WorkerFunction));
			m_Thread.Name = "SplashScreenThread";
			m_Thread.Start();
			Trace.WriteLine("Thread Started");
			// Blocks until OnDlgPainted runs on the splash thread.
			while( !m_Painted )
			{
				Trace.WriteLine("Testing m_Painted");
			}
		}

		public void Stop()
		{
			// Null before the dialog exists or after WorkerFunction has finished; in that case
			// there is nothing to join.
			if( m_Dlg != null )
			{
				m_Dlg.m_Stop = true;
				m_Thread.Join();
			}
		}

		private void WorkerFunction()
		{
			m_Dlg = new SplashScreenDlg();
			m_Dlg.Icon = m_Icon;
			m_Dlg.Suppress = m_SuppressDialog;
			m_Dlg.Painted+=new EventHandler(OnDlgPainted);
			m_Painted = false;
			// Returns only after the dialog closes itself on seeing m_Stop; cleanup then runs on
			// this thread.
			Application.Run(m_Dlg);
			m_Dlg.Painted-=new EventHandler(OnDlgPainted);
			m_Dlg.Hide();
			m_Dlg.Close();
			m_Dlg.Dispose();
			m_Dlg=null;
		}

		private void OnDlgPainted(object sender, EventArgs e)
		{
			Trace.WriteLine("m_Painted = true");
			m_Painted = true;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
