using System;
using System.Drawing;
using System.Drawing.Printing;
using Rennodex.CharacterBase;
using Rennodex.Items;

namespace Rennodex.HMGold
{
	/// <summary>
	/// What to print of a character and the printing itself: the character sheet (drawn by the
	/// character's sections), the combat sheet and the equipment sheet, each for an item set.
	/// </summary>
	public class HMGoldCharacterPrintData : CharacterPrintData
	{
		private bool m_PrintCharacterSheet = true;
		private bool m_PrintCombatSheet = true;
		private bool m_PrintEquipmentSheet = true;
		private ItemSet m_CombatItemSet = ItemSet.Combat;
		private ItemSet m_EquipmentItemSet = ItemSet.All;

		public HMGoldCharacterPrintData(PrintDocument document, BaseCharacter character)
		{
			m_PrintDocument = document;
			m_Character = character;
		}

		public bool PrintCharacterSheet
		{
			get { return m_PrintCharacterSheet; }
			set { m_PrintCharacterSheet = value; }
		}

		public bool PrintCombatSheet
		{
			get { return m_PrintCombatSheet; }
			set { m_PrintCombatSheet = value; }
		}

		public bool PrintEquipmentSheet
		{
			get { return m_PrintEquipmentSheet; }
			set { m_PrintEquipmentSheet = value; }
		}

		public ItemSet CombatItemSet
		{
			get { return m_CombatItemSet; }
			set { m_CombatItemSet = value; }
		}

		public ItemSet EquipmentItemSet
		{
			get { return m_EquipmentItemSet; }
			set { m_EquipmentItemSet = value; }
		}

		public void CalcPageNumbers()
		{
		}
	}
}
