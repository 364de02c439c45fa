/*
 * Gives callers one interface to the main frame. Panes, toolbars, docked controls, sidebar tiles
 * and MDI children are forwarded to the ApplicationFrame passed in. Progress dialogs are built
 * here around an IProgressable worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ApplicationFramework;

namespace ApplicationFramework
{
	public class WindowManager : IWindowManager, IDisposable
	{
		private ApplicationFrame m_ApplicationFrame;

		public WindowManager(ApplicationFrame mf)
		{
			m_ApplicationFrame = mf;
		}

		public void Dispose()
		{
		}

		public ApplicationFrame ApplicationFrame
		{
			get
			{
				return m_ApplicationFrame;
			}
		}
	
		public void AddTouchPane(DockSide ds,string name,int order, Control c,Icon icon,TouchControlWidth tcw)
		{
			m_ApplicationFrame.AddTouchPane(ds,name,order,c,icon,tcw);
		}

		public void RemoveTouchPane(DockSide ds, Control c)
		{
			m_ApplicationFrame.RemoveTouchPane(ds, c);
		}


		public void AddToolbar(string name, int order, Control c)
		{
			m_ApplicationFrame.AddToolbar(name,order,c);
		}

		public void RemoveToolbar(string name)
		{
			m_ApplicationFrame.RemoveToolbar(name);
		}

		public void AddControl(DockSide ds, int order, Control c)
		{
			m_ApplicationFrame.AddControl(ds,order,c);
		}

		public void RemoveControl(DockSide ds, Control c)
		{
			m_ApplicationFrame.RemoveTouchPane(ds, c);
		}

		public void OpenTouchPane(string name)
		{
			m_ApplicationFrame.OpenTouchPane(name);
		}

		public void OpenTouchPane(DockSide ds, Control c)
		{
			m_ApplicationFrame.OpenTouchPane(ds, c);
		}

		public void CloseTouchPane(DockSide ds, Control c)
		{
			m_ApplicationFrame.CloseTouchPane(ds, c);
		}

		public void AddSideBarTile(SideBarTile sbt)
		{
			m_ApplicationFrame.AddSideBarTile(sbt);
		}

		public void RemoveSideBarTile(SideBarTile sbt)
		{
			m_ApplicationFrame.RemoveSideBarTile(sbt);
		}

		public Control FocusedControl
		{
			get
			{
				// This returns the frame's ActiveControl, which is null when nothing is active.
				Control c = m_ApplicationFrame.ActiveControl;
				return c;
			}
		}

		public void ShowProgressable(IProgressable progressable,
			string title,string description)
		{
			ProgressDialog d=new ProgressDialog();
			d.Text=title;
			d.Description=description;
			d.Worker=progressable;
			// Show is modeless and returns at once, so the dialog runs alongside the caller.
			d.Show();
		}

		public void ShowModalProgressable(IProgressable progressable,
			string title,string description)
		{
			ProgressDialog d=new ProgressDialog();
			d.Text=title;
			d.Description=description;
			d.Worker=progressable;
			// ShowDialog blocks until the dialog closes and makes the frame its owner.
			d.ShowDialog(m_ApplicationFrame);
		}

		public void OpenMDIChild(Form f)
		{
			m_ApplicationFrame.OpenMDIChild(f);
		}
	}
}
