/*
 * A composite control with eight check boxes, one per ItemSet flag. The ItemSet property builds
 * the flag value from the boxes and writes a value back into them. Each box's CheckedChanged
 * handler leads to OnChanged, which raises Changed except while the setter is updating the boxes,
 * so only user clicks reach listeners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.Items
{
	public class ItemSetCtrl : System.Windows.Forms.UserControl
	{
		public event EventHandler Changed;

		private System.Windows.Forms.GroupBox m_Group;
		public System.Windows.Forms.CheckBox m_CheckItemSet7;
		public System.Windows.Forms.CheckBox m_CheckItemSet6;
		public System.Windows.Forms.CheckBox m_CheckItemSet5;
		public System.Windows.Forms.CheckBox m_CheckItemSet4;
		public System.Windows.Forms.CheckBox m_CheckItemSet3;
		public System.Windows.Forms.CheckBox m_CheckItemSet2;
		public System.Windows.Forms.CheckBox m_CheckItemSet1;
		public System.Windows.Forms.CheckBox m_CheckItemSet0;
		private System.Windows.Forms.ToolTip m_ToolTip;
	
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True only while the ItemSet setter is running; OnChanged checks it to hold back
		/// notifications.
		/// </summary>
		private bool m_SettingValues = false;

		public ItemSetCtrl()
		{
			InitializeComponent();
		}

		public ItemSet ItemSet
		{
			get
			{
				// Starts from None and ORs in the flag of each checked box, so boxes 0 and 2
				// checked give Combat|City; bits outside these eight flags are dropped.
				ItemSet s = ItemSet.None;
				s |= m_CheckItemSet0.Checked ? ItemSet.Combat : 0;
				s |= m_CheckItemSet1.Checked ? ItemSet.Journey : 0;
				s |= m_CheckItemSet2.Checked ? ItemSet.City : 0;
				s |= m_CheckItemSet3.Checked ? ItemSet.Adventure : 0;
				s |= m_CheckItemSet4.Checked ? ItemSet.Home : 0;
				s |= m_CheckItemSet5.Checked ? ItemSet.OwnSet1 : 0;
				s |= m_CheckItemSet6.Checked ? ItemSet.OwnSet2 : 0;
				s |= m_CheckItemSet7.Checked ? ItemSet.OwnSet3 : 0;
				return s;
			}
			set
			{
				// Without this guard each of the eight assignments below could raise Changed,
				// giving up to eight notifications for one programmatic set.
				m_SettingValues = true;
				m_CheckItemSet0.Checked = (value & ItemSet.Combat) != 0;
				m_CheckItemSet1.Checked = (value & ItemSet.Journey) != 0;
				m_CheckItemSet2.Checked = (value & ItemSet.City) != 0;
				m_CheckItemSet3.Checked = (value & ItemSet.Adventure) != 0;
				m_CheckItemSet4.Checked = (value & ItemSet.Home) != 0;
				m_CheckItemSet5.Checked = (value & ItemSet.OwnSet1) != 0;
				m_CheckItemSet6.Checked = (value & ItemSet.OwnSet2) != 0;
				m_CheckItemSet7.Checked = (value & ItemSet.OwnSet3) != 0;
				m_SettingValues = false;
			}
		}

		protected virtual void OnChanged()
		{
			if(m_SettingValues)
				return;

			// Handlers receive null instead of an EventArgs instance, so they must not use the
			// second argument.
			if(Changed != null)
				Changed(this, null);
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// This also disposes the tooltip, which was created inside this container.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_Group = new System.Windows.Forms.GroupBox();
			this.m_CheckItemSet7 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet6 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet5 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet4 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet3 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet2 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet1 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet0 = new System.Windows.Forms.CheckBox();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_Group.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_Group
			// 
			this.m_Group.Controls.Add(this.m_CheckItemSet7);
			this.m_Group.Controls.Add(this.m_CheckItemSet6);
			this.m_Group.Controls.Add(this.m_CheckItemSet5);
			this.m_Group.Controls.Add(this.m_CheckItemSet4);
			this.m_Group.Controls.Add(this.m_CheckItemSet3);
			this.m_Group.Controls.Add(this.m_CheckItemSet2);
			this.m_Group.Controls.Add(this.m_CheckItemSet1);
			this.m_Group.Controls.Add(this.m_CheckItemSet0);
			this.m_Group.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_Group.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_Group.Location = new System.Drawing.Point(0, 0);
			this.m_Group.Name = "m_Group";
			this.m_Group.Size = new System.Drawing.Size(136, 36);
			this.m_Group.TabIndex = 0;
			this.m_Group.TabStop = false;
			this.m_Group.Text = "Item Sets";
			// 
			// m_CheckItemSet7
			// 
			this.m_CheckItemSet7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet7.Location = new System.Drawing.Point(116, 16);
			this.m_CheckItemSet7.Name = "m_CheckItemSet7";
			this.m_CheckItemSet7.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet7.TabIndex = 15;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet7, "own set3");
			this.m_CheckItemSet7.CheckedChanged += new System.EventHandler(this.m_CheckItemSet7_CheckedChanged);
			// 
			// m_CheckItemSet6
			// 
			this.m_CheckItemSet6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet6.Location = new System.Drawing.Point(100, 16);
			this.m_CheckItemSet6.Name = "m_CheckItemSet6";
			this.m_CheckItemSet6.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet6.TabIndex = 14;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet6, "own set 2");
			this.m_CheckItemSet6.CheckedChanged += new System.EventHandler(this.m_CheckItemSet6_CheckedChanged);
			// 
			// m_CheckItemSet5
			// 
			this.m_CheckItemSet5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet5.Location = new System.Drawing.Point(84, 16);
			this.m_CheckItemSet5.Name = "m_CheckItemSet5";
			this.m_CheckItemSet5.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet5.TabIndex = 13;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet5, "own set 1");
			this.m_CheckItemSet5.CheckedChanged += new System.EventHandler(this.m_CheckItemSet5_CheckedChanged);
			// 
			// m_CheckItemSet4
			// 
			this.m_CheckItemSet4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet4.Location = new System.Drawing.Point(68, 16);
			this.m_CheckItemSet4.Name = "m_CheckItemSet4";
			this.m_CheckItemSet4.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet4.TabIndex = 12;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet4, "Home");
			this.m_CheckItemSet4.CheckedChanged += new System.EventHandler(this.m_CheckItemSet4_CheckedChanged);
			// 
			// m_CheckItemSet3
			// 
			this.m_CheckItemSet3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet3.Location = new System.Drawing.Point(52, 16);
			this.m_CheckItemSet3.Name = "m_CheckItemSet3";
			this.m_CheckItemSet3.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet3.TabIndex = 11;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet3, "Adventure");
			this.m_CheckItemSet3.CheckedChanged += new System.EventHandler(this.m_CheckItemSet3_CheckedChanged);
			// 
			// m_CheckItemSet2
			// 
			this.m_CheckItemSet2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet2.Location = new System.Drawing.Point(36, 16);
			this.m_CheckItemSet2.Name = "m_CheckItemSet2";
			this.m_CheckItemSet2.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet2.TabIndex = 10;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet2, "City");
			this.m_CheckItemSet2.CheckedChanged += new System.EventHandler(this.m_CheckItemSet2_CheckedChanged);
			// 
			// m_CheckItemSet1
			// 
			this.m_CheckItemSet1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet1.Location = new System.Drawing.Point(20, 16);
			this.m_CheckItemSet1.Name = "m_CheckItemSet1";
			this.m_CheckItemSet1.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet1.TabIndex = 9;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet1, "Journey");
			this.m_CheckItemSet1.CheckedChanged += new System.EventHandler(this.m_CheckItemSet1_CheckedChanged);
			// 
			// m_CheckItemSet0
			// 
			this.m_CheckItemSet0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckItemSet0.Location = new System.Drawing.Point(4, 16);
			this.m_CheckItemSet0.Name = "m_CheckItemSet0";
			this.m_CheckItemSet0.Size = new System.Drawing.Size(16, 16);
			this.m_CheckItemSet0.TabIndex = 8;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet0, "Combat");
			this.m_CheckItemSet0.CheckedChanged += new System.EventHandler(this.m_CheckItemSet0_CheckedChanged);
			// 
			// ItemSetCtrl
			// 
			this.Controls.Add(this.m_Group);
			this.Name = "ItemSetCtrl";
			this.Size = new System.Drawing.Size(136, 36);
			this.m_Group.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All eight handlers only forward to OnChanged, so the guard there applies to every box.
		/// </summary>
		private void m_CheckItemSet0_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet1_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet2_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet3_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet4_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet5_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet6_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}

		private void m_CheckItemSet7_CheckedChanged(object sender, System.EventArgs e)
		{
			OnChanged();
		}
	}
}
