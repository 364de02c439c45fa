/*
 * A user control that lets the user edit a character's item equipment through the IItems
 * interface. The item-set selector sets both the list filter and the character's stored set. The
 * two read-only hand boxes accept items dragged onto them. The Character setter must run before
 * any drop or set change, because those handlers dereference m_Character. A drag runs enter, over,
 * drop: enter records whether the item format is present, over turns that into Link or None, and
 * drop stores the first item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rennodex.CharacterBase;
using Rennodex.Items;

namespace Rennodex.HMGold
{
	/// <summary>
	/// Items tab of the character sheet; shows the item list filtered by item set and the contents
	/// of both hands.
	/// </summary>
	public class CharacterItemPageCtrl : System.Windows.Forms.UserControl, ICharacterSectionControl
	{
		/// <summary>
		/// Cast to IItems wherever it is used, so a character that does not implement IItems makes
		/// those casts throw InvalidCastException.
		/// </summary>
		protected BaseCharacter m_Character;
		/// <summary>
		/// Shared by both hand boxes; set on drag enter and read on drag over to choose the drop
		/// effect.
		/// </summary>
		protected bool m_AllowHandDrop;
		private System.Windows.Forms.Label m_LabelLeft;
		private System.Windows.Forms.TextBox m_TextLeftHand;
		private System.Windows.Forms.TextBox m_TextRightHand;
		private System.Windows.Forms.Label m_LabelRight;
		private Rennodex.Items.ItemContainerControl m_ItemContainer;
		private Rennodex.Items.ItemSetCtrl itemSetCtrl1;
		private System.ComponentModel.Container components = null;

		public CharacterItemPageCtrl()
		{
			InitializeComponent();
			// Starting false makes a DragOver that arrives before any DragEnter report None.
			m_AllowHandDrop = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				// The designer code never assigns components, so without this check Dispose would
				// dereference null.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Starts with the filter at all eight flags (1 through 128) and the selector at 0; the
		/// Character setter replaces both.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ItemContainer = new Rennodex.Items.ItemContainerControl();
			this.m_LabelLeft = new System.Windows.Forms.Label();
			this.m_TextLeftHand = new System.Windows.Forms.TextBox();
			this.m_TextRightHand = new System.Windows.Forms.TextBox();
			this.m_LabelRight = new System.Windows.Forms.Label();
			this.itemSetCtrl1 = new Rennodex.Items.ItemSetCtrl();
			this.SuspendLayout();
			// 
			// m_ItemContainer
			// 
			this.m_ItemContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_ItemContainer.Filter = ((Rennodex.Items.ItemSet)(1 | 2 | 4 | 8 | 16 | 32 | 64 | 128));
			this.m_ItemContainer.ItemList = null;
			this.m_ItemContainer.Location = new System.Drawing.Point(0, 44);
            this.m_ItemContainer.Name = "m_ItemContainer";
			this.m_ItemContainer.Size = new System.Drawing.Size(628, 316);
			this.m_ItemContainer.TabIndex = 0;
			// 
			// m_LabelLeft
			// 
			this.m_LabelLeft.Location = new System.Drawing.Point(164, 12);
			this.m_LabelLeft.Name = "m_LabelLeft";
			this.m_LabelLeft.Size = new System.Drawing.Size(56, 16);
			this.m_LabelLeft.TabIndex = 1;
			this.m_LabelLeft.Text = "Left Hand";
			this.m_LabelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_TextLeftHand
			// 
			this.m_TextLeftHand.AllowDrop = true;
			this.m_TextLeftHand.BackColor = System.Drawing.SystemColors.Info;
			this.m_TextLeftHand.Location = new System.Drawing.Point(224, 8);
			this.m_TextLeftHand.Name = "m_TextLeftHand";
			this.m_TextLeftHand.ReadOnly = true;
			this.m_TextLeftHand.Size = new System.Drawing.Size(156, 20);
			this.m_TextLeftHand.TabIndex = 2;
			this.m_TextLeftHand.Text = "";
			this.m_TextLeftHand.DragOver += new System.Windows.Forms.DragEventHandler(this.m_TextLeftHand_DragOver);
			this.m_TextLeftHand.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TextLeftHand_DragEnter);
			this.m_TextLeftHand.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TextLeftHand_DragDrop);
			// 
			// m_TextRightHand
			// 
			this.m_TextRightHand.AllowDrop = true;
			this.m_TextRightHand.BackColor = System.Drawing.SystemColors.Info;
			this.m_TextRightHand.Location = new System.Drawing.Point(460, 8);
			this.m_TextRightHand.Name = "m_TextRightHand";
			this.m_TextRightHand.ReadOnly = true;
			this.m_TextRightHand.Size = new System.Drawing.Size(160, 20);
			this.m_TextRightHand.TabIndex = 4;
			this.m_TextRightHand.Text = "";
			this.m_TextRightHand.DragOver += new System.Windows.Forms.DragEventHandler(this.m_TextRightHand_DragOver);
			this.m_TextRightHand.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TextRightHand_DragEnter);
			this.m_TextRightHand.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TextRightHand_DragDrop);
			// 
			// m_LabelRight
			// 
			this.m_LabelRight.Location = new System.Drawing.Point(396, 12);
			this.m_LabelRight.Name = "m_LabelRight";
			this.m_LabelRight.Size = new System.Drawing.Size(64, 16);
			this.m_LabelRight.TabIndex = 3;
			this.m_LabelRight.Text = "Right Hand";
			this.m_LabelRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// itemSetCtrl1
			// 
			this.itemSetCtrl1.ItemSet = ((Rennodex.Items.ItemSet)(0));
			this.itemSetCtrl1.Location = new System.Drawing.Point(0, 0);
			this.itemSetCtrl1.Name = "itemSetCtrl1";
			this.itemSetCtrl1.Size = new System.Drawing.Size(136, 36);
			this.itemSetCtrl1.TabIndex = 5;
			this.itemSetCtrl1.Changed += new System.EventHandler(this.itemSetCtrl1_Changed);
			// 
			// CharacterItemPageCtrl
			// 
			this.Controls.Add(this.itemSetCtrl1);
			this.Controls.Add(this.m_TextRightHand);
			this.Controls.Add(this.m_LabelRight);
			this.Controls.Add(this.m_TextLeftHand);
			this.Controls.Add(this.m_LabelLeft);
			this.Controls.Add(this.m_ItemContainer);
			this.Name = "CharacterItemPageCtrl";
			this.Size = new System.Drawing.Size(628, 360);
			this.ResumeLayout(false);
		}
		#endregion

		private void m_TextLeftHand_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The flag comes from the latest DragEnter on either hand box; if the effect stays
			// None, WinForms raises no DragDrop here.
			if (m_AllowHandDrop) 
			{
				e.Effect = DragDropEffects.Link;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// The first dragged item goes into the hand (linked: the item stays where it came from).
		/// </summary>
		private void m_TextLeftHand_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			((IItems)m_Character).LeftHandItem = (Item)((System.Collections.ArrayList)e.Data.GetData(Item.ClipboardFormat))[0];
			// The name is read back from the character after assignment, so the box shows what the
			// IItems getter returns.
			m_TextLeftHand.Text = ((IItems)m_Character).LeftHandItem.Name;
		}

		/// <summary>
		/// Mirrors the left-hand drop; further entries in the dragged ArrayList are ignored.
		/// </summary>
		private void m_TextRightHand_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			((IItems)m_Character).RightHandItem = (Item)((System.Collections.ArrayList)e.Data.GetData(Item.ClipboardFormat))[0];
			m_TextRightHand.Text = ((IItems)m_Character).RightHandItem.Name;
		}

		private void m_TextLeftHand_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// A drop is allowed only when the dragged data carries the item clipboard format.
			m_AllowHandDrop = e.Data.GetDataPresent(Item.ClipboardFormat);
		}

		private void m_TextRightHand_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Writes the same shared flag as the left box, so only the box last entered counts.
			m_AllowHandDrop = e.Data.GetDataPresent(Item.ClipboardFormat);		
		}

		private void m_TextRightHand_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (m_AllowHandDrop) 
			{
				e.Effect = DragDropEffects.Link;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Keeps the list filter and the character's stored item set in step; a null character
		/// makes the cast fail.
		/// </summary>
		private void itemSetCtrl1_Changed(object sender, System.EventArgs e)
		{
			// The list is refiltered first, then the new set is stored on the character.
			m_ItemContainer.Filter = itemSetCtrl1.ItemSet;
			((IItems)m_Character).ItemSet = itemSetCtrl1.ItemSet;
		}

		public string TabName
		{
			get { return "Items"; }
		}

		/// <summary>
		/// Sort key among section controls, presumably deciding tab order.
		/// </summary>
		public int SequenceNr
		{
			get { return 400; }
		}

		public BaseCharacter Character
		{
			get { return m_Character; }
			// A null character leaves the previous contents on screen.
			set {
				m_Character = value;
				if (m_Character != null) 
				{
					// The filter is applied before the list is assigned, so the list is populated
					// already filtered.
					m_ItemContainer.Filter = ((IItems)m_Character).ItemSet;
					itemSetCtrl1.ItemSet = ((IItems)m_Character).ItemSet;
					m_ItemContainer.ItemList = ((IItems)m_Character).ItemList;
					// A hand with no item shows an empty box.
					if (((IItems)m_Character).LeftHandItem != null)
						m_TextLeftHand.Text = ((IItems)m_Character).LeftHandItem.Name;
					else
						m_TextLeftHand.Text = "";
					if (((IItems)m_Character).RightHandItem != null)
						m_TextRightHand.Text = ((IItems)m_Character).RightHandItem.Name;
					else
						m_TextRightHand.Text = "";
				}
			}
		}
	}
}
