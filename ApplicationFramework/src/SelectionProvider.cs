/*
 * Reports the selection of the main form's active control by forwarding to it when it implements
 * ISelectionProvider; otherwise it returns null.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ApplicationFramework
{
	public class SelectionProvider:ISelectionProvider, IDisposable
	{
		private Form m_ApplicationMainframe = null;

		public SelectionProvider(Form applicationForm)
		{
			m_ApplicationMainframe = applicationForm;
		}

		public IList SelectedObjects
		{
			get
			{
				Control control = m_ApplicationMainframe.ActiveControl;
				if(control == null)
					return null;

				ISelectionProvider isp = control as ISelectionProvider;
				if(isp != null)
					return isp.SelectedObjects;

				return null;
			}
		}

		public void Dispose()
		{
		}

	}
}
