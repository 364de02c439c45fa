/*
 * Hosts child controls keyed by an integer order and shows them inside this container. With one
 * child, that child fills the container directly. With more children and the outlook type, each
 * child becomes a band of an OutlookBar, rebuilt in ascending key order after every add or remove.
 * AddControl and RemoveControl keep m_SubControls and the hosted controls in step, and
 * CurrentControl reads or selects the shown child through the bar. Set the type before the second
 * child is added, because it can be set only once and the tabs type builds no view.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using UtilityLibrary.WinControls;

namespace ApplicationFramework
{
	internal class ControlContainer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Starts as none; the setter accepts only the first assignment away from none.
		/// </summary>
		protected ControlContainerType m_Type		= ControlContainerType.none;
		/// <summary>
		/// Keyed by the order passed to AddControl; GetByIndex walks values in ascending key order,
		/// which is also the band order. Example: adding key 5 and then key 2 yields the band for
		/// key 2 first, then the band for key 5.
		/// </summary>
		protected SortedList m_SubControls			= new SortedList(10);
		protected OutlookBar m_Outlookbar			= null;
		protected TabControl m_Tabcontrol			= null;
        private System.ComponentModel.Container components = null;

        public ControlContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

		// Properties
		public ControlContainerType ControlContainerType
		{
			get
			{
				return m_Type;
			}
			set
			{
				// Once a type other than none is stored, every later assignment is ignored,
				// including one back to none.
				if( m_Type != ControlContainerType.none)
					return;  //cannot change the type if one has already been set

				m_Type = value;  //set type
			}
		}

		protected void RecreateOutlookbar( Control active )
		{
			// First build: Controls.Clear removes the directly hosted single child, so the bar can
			// take the whole client area.
			if( m_Outlookbar == null ) // create
			{
				this.Controls.Clear();  //remove all of the controls

				m_Outlookbar = new OutlookBar();

				// 
				// outlookBar1
				// 
				this.m_Outlookbar.AnimationSpeed = 2;
				this.m_Outlookbar.BackgroundBitmap = null;
				this.m_Outlookbar.BorderType = UtilityLibrary.WinControls.BorderType.None;
				this.m_Outlookbar.Dock = System.Windows.Forms.DockStyle.Fill;
				this.m_Outlookbar.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World);
				this.m_Outlookbar.LeftTopColor = Color.Empty;
				this.m_Outlookbar.Location = new System.Drawing.Point(0, 0);
				this.m_Outlookbar.Name = "outlookBar1";
				this.m_Outlookbar.RightBottomColor = Color.Empty;
				this.m_Outlookbar.Size = this.ClientRectangle.Size;
				this.m_Outlookbar.TabIndex = 0;
				this.m_Outlookbar.Text = "outlookBar1";
				m_Outlookbar.SuspendLayout();
			}
			else if( m_Outlookbar != null ) // clear out old stuff
			{
				// Rebuild: layout stays suspended while the bands are replaced, and resumes after
				// the bar is added again below.
				m_Outlookbar.SuspendLayout();
				m_Outlookbar.Bands.Clear();  //empty out all the bands
			}
			else
				return;

			for( int i=0; i<m_SubControls.Count; i++ )
			{
				Control cont = (Control)m_SubControls.GetByIndex(i);
				cont.Dock = DockStyle.Fill;
				// The band caption comes from the child's Text.
				m_Outlookbar.Bands.Add( new UtilityLibrary.WinControls.OutlookBarBand(cont.Text, cont) );
			}

			this.Controls.Add( m_Outlookbar ); //Add it to the form

			m_Outlookbar.ResumeLayout();
		}

		public Control CurrentControl
		{
			get
			{
				// A single child is shown without a bar, so it is returned directly whatever the
				// type.
				int sz = m_SubControls.Count;
				switch( sz )
				{
					case 0:
						return null;
					case 1:
						return (Control)m_SubControls.GetByIndex(0);
					default:
						switch( m_Type )
						{
							case ControlContainerType.outlook:
							{
								if( m_Outlookbar == null )
								{
									 // Outlook type but no bar yet, as when the type was set after
									 // the children were added: the directly hosted control is the
									 // one showing.
									 if( this.Controls.Count > 0 )
										 return this.Controls[0];
									 else
										 return null;
								}

								// A negative band index means no band is selected.
								int i= m_Outlookbar.GetCurrentBand();
								if( i >= 0 )
								{
									OutlookBarBand band = m_Outlookbar.Bands[i];
									return band.ChildControl;
								}
								return null;
							}
						}
						// Tabs or none with several children: nothing tracks a current one.
						return null;
				}
			}
			set
			{
				int sz = m_SubControls.Count;
				switch( sz )
				{
					case 0:
					case 1:
						return;
					default:
						switch( m_Type )
						{
							case ControlContainerType.outlook:
							{
								// The sidebar may not exist yet. It is built only when the type
								// is outlook and a second child is added, so the type may have
								// been set after the children were added.
								if( m_Outlookbar == null )
									break;
								// The control's position in key order matches its band index,
								// because bands are built in that order; a control not held gives
								// -1.
								m_Outlookbar.SetCurrentBand(m_SubControls.IndexOfValue(value));
								break;
							}
						}
						break;
				}
			}
		}

		// Methods
		public void AddControl( int order, Control c )
		{
			// SortedList.Add throws on an existing key, so an occupied order is emptied first
			// through RemoveControl.
			if( m_SubControls[order] != null )  // case of replacing is handled here
				RemoveControl( order );

			m_SubControls.Add(order, c);

			Control active = CurrentControl;
			// The first child is docked and hosted directly; later children lead to a full bar
			// rebuild.
			if( m_SubControls.Count == 1 )
			{
				c.Dock = DockStyle.Fill;
				this.Controls.Add(c);
			}
			else if( m_SubControls.Count > 1 )
			{
				switch( m_Type )
				{
					case ControlContainerType.outlook:
						RecreateOutlookbar( active );
						break;
					case ControlContainerType.tabs:
						break;
				}
			}
		}

		public void RemoveControl(int order)
		{
			// The SortedList indexer yields null for a missing key, so an unknown order changes
			// nothing.
			if( m_SubControls[order] == null )
				return;

			RemoveControl((Control)m_SubControls[order]);
		}

		public void RemoveControl(Control c)
		{
			// Found by value; a control not held gives -1 and nothing changes.
			int idx = m_SubControls.IndexOfValue(c);
			if( idx < 0 )
				return;

			m_SubControls.RemoveAt(idx);

            if (m_SubControls.Count == 0)
            {
                this.SuspendLayout();
                this.Controls.Clear();
                this.ResumeLayout();
            }
            else if (m_SubControls.Count == 1)
            {
                // Back to one child: whatever was hosted, the bar included, is cleared and the
                // remaining child is hosted directly; m_Outlookbar keeps its instance for the next
                // rebuild.
                this.SuspendLayout();
                this.Controls.Clear();
                this.Controls.Add((Control)m_SubControls.GetByIndex(0));
                this.ResumeLayout();
            }
            else if (m_SubControls.Count > 1)
            {
                switch (m_Type)
                {
                    case ControlContainerType.outlook:
                        // Two or more children remain, so the bands are rebuilt from them.
                        RecreateOutlookbar((Control)m_SubControls.GetByIndex(0));
                        break;
                    case ControlContainerType.tabs:
                        break;
                }
            }
        }
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
        }
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
    }
}
