/*
 * Base class for an editable value that builds its own edit control. FillGUI loads the value into
 * Control, AcceptGUI reads it back, and OnChanged marks the token modified and raises Changed.
 */
using System;
using System.Windows.Forms;
using RebarControlNs;
using UtilityLibrary;


namespace ApplicationFramework{
	public abstract class Token{
		private object m_Tag;
		internal int m_TokenStart=0;
		internal int m_TokenLength=0;
		internal bool m_HasBeenSelected=false;
		protected bool m_Modified=false;

		public Token(){
			
		}

		public object Tag{
			get{
				return m_Tag;
			}
			set{
				m_Tag=value;
			}
		}


		public bool Modified{
			get{
				return m_Modified;
			}
			set{
				m_Modified=value;
			}
		}

		public virtual Control Control{
			get{
				return null;
			}
			set{}
		}

		public virtual string Text{
			get{
				return "";
			}
		}


		public abstract void FillGUI();

		public abstract void AcceptGUI();

		public event EventHandler Changed;

		protected virtual void OnChanged(){
			// Modified is set before Changed fires, so handlers already see it as true.
			m_Modified = true;
			if(Changed != null){
				Changed(this, new EventArgs());
			}
		}

	}





}
