using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using ApplicationFramework;
using Rennodex.CharacterBase;
using Rennodex.Items;

namespace Rennodex.HMGold
{
	/// <summary>
	/// What to print of a character and the printing itself: the character sheet (drawn by the
	/// character's sections on its first page), the combat sheet (weapons and armour of an item
	/// set) and the equipment sheet (the items of an item set). Everything is drawn in millimetres
	/// on the page.
	/// </summary>
	public class HMGoldCharacterPrintData : CharacterPrintData
	{
		private const int RowsPerPage = 36;
		private const float RowHeight = 6.4f;
		/// <summary>Dots per inch of the picture of a page.</summary>
		private const float Resolution = 200f;

		private bool m_PrintCharacterSheet = true;
		private bool m_PrintCombatSheet = true;
		private bool m_PrintEquipmentSheet = true;
		private ItemSet m_CombatItemSet = ItemSet.Combat;
		private ItemSet m_EquipmentItemSet = ItemSet.All;

		/// <summary>The sheet of each page to print, in order.</summary>
		private ArrayList m_Pages = new ArrayList();
		private int m_PageIndex = 0;

		private enum Sheet { Character, Combat, Equipment }

		public HMGoldCharacterPrintData(PrintDocument document, BaseCharacter character)
		{
			m_PrintDocument = document;
			m_Character = character;
			m_FontH0 = InWorldUnits(m_FontH0);
			m_FontH1 = InWorldUnits(m_FontH1);
			m_FontH2 = InWorldUnits(m_FontH2);
			m_FontH3 = InWorldUnits(m_FontH3);
			m_FontText = InWorldUnits(m_FontText);
			m_FontSmall = InWorldUnits(m_FontSmall);
			m_PrintDocument.BeginPrint += new PrintEventHandler(BeginPrint);
			m_PrintDocument.PrintPage += new PrintPageEventHandler(PrintPage);
		}

		/// <summary>
		/// The same font sized in world units, which the page's millimetre transform scales:
		/// text drawn with millimetre fonts on a millimetre page lands elsewhere on some systems.
		/// </summary>
		private static Font InWorldUnits(Font font)
		{
			Font world = new Font(font.FontFamily, font.Size, font.Style, GraphicsUnit.World);
			font.Dispose();
			return world;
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

		/// <summary>The number of pages CalcPageNumbers found.</summary>
		public int PageCount
		{
			get { return m_Pages.Count; }
		}

		/// <summary>
		/// One page for the character sheet and the combat sheet each, as many pages as the
		/// equipment needs for the equipment sheet.
		/// </summary>
		public void CalcPageNumbers()
		{
			m_Pages.Clear();
			if (m_PrintCharacterSheet)
				m_Pages.Add(Sheet.Character);
			if (m_PrintCombatSheet)
				m_Pages.Add(Sheet.Combat);
			if (m_PrintEquipmentSheet)
			{
				int rows = EquipmentRows().Count;
				for (int i = 0; i == 0 || i * RowsPerPage < rows; i++)
					m_Pages.Add(Sheet.Equipment);
			}
		}

		private void BeginPrint(object sender, PrintEventArgs e)
		{
			m_PageIndex = 0;
		}

		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			m_PageSettings = e.PageSettings;
			m_PageRect = new RectangleF(0, 0, e.PageBounds.Width * 0.254f, e.PageBounds.Height * 0.254f);
			// The page is drawn on a picture of it, one world unit a millimetre, and the picture on
			// the page: text drawn straight on a printer's page lands elsewhere on some systems.
			Bitmap picture = new Bitmap((int)(m_PageRect.Width * Resolution / 25.4f), (int)(m_PageRect.Height * Resolution / 25.4f));
			picture.SetResolution(Resolution, Resolution);
			m_Graphics = Graphics.FromImage(picture);
			m_Graphics.Clear(Color.White);
			m_Graphics.PageUnit = GraphicsUnit.Pixel;
			m_Graphics.ScaleTransform(Resolution / 25.4f, Resolution / 25.4f);

			if (m_PageIndex < m_Pages.Count)
			{
				Sheet sheet = (Sheet)m_Pages[m_PageIndex];
				// The page number within its sheet: sections draw only on page 1 of theirs.
				m_CurrentPage = (short)(m_PageIndex - m_Pages.IndexOf(sheet) + 1);
				switch (sheet)
				{
					case Sheet.Character:
						PrintHeader("Character Sheet");
						foreach (ICharacterSection section in m_Character.Sections)
							section.Print(this);
						break;
					case Sheet.Combat:
						PrintCombat();
						break;
					case Sheet.Equipment:
						PrintEquipment(m_CurrentPage);
						break;
				}
			}
			m_Graphics.Dispose();
			e.Graphics.DrawImage(picture, e.PageBounds);
			picture.Dispose();
			m_PageIndex++;
			e.HasMorePages = m_PageIndex < m_Pages.Count;
		}

		/// <summary>The character's name and the sheet's title at the top of the page.</summary>
		private void PrintHeader(string title)
		{
			m_Graphics.DrawString(m_Character.Name, m_FontH0, m_TextBrush, new RectangleF(20, 20, 170, 12), m_SFLeftCenter);
			m_Graphics.DrawString(title, m_FontH1, m_TextBrush, new RectangleF(20, 20, 170, 12), m_SFRightCenter);
			m_Graphics.DrawLine(m_LinePen, 20, 33, 190, 33);
		}

		/// <summary>A header row and one row per entry, each with its columns at the given left edges.</summary>
		private void PrintTable(float top, string title, string[] columns, float[] lefts, IList rows)
		{
			RoundedRectangle r = new RoundedRectangle(new RectangleF(20, top, 170, 7), 1.5f);
			m_Graphics.FillPath(m_HeaderBrush, r.Path);
			m_Graphics.DrawPath(m_LinePen, r.Path);
			m_Graphics.DrawString(title, m_FontH2, m_TextBrush, r.Rectangle, m_SFCentered);
			float y = top + 8;
			for (int c = 0; c < columns.Length; c++)
				m_Graphics.DrawString(columns[c], m_FontH3, m_TextBrush, new RectangleF(lefts[c], y, 170, RowHeight), m_SFLeftCenter);
			foreach (string[] row in rows)
			{
				y += RowHeight;
				m_Graphics.FillRectangle(m_FieldBrush, 20, y, 170, RowHeight - 0.4f);
				for (int c = 0; c < row.Length; c++)
					m_Graphics.DrawString(row[c], m_FontText, m_TextBrush, new RectangleF(lefts[c], y, 170, RowHeight), m_SFLeftCenter);
			}
		}

		/// <summary>The weapons and the armour of the combat item set.</summary>
		private void PrintCombat()
		{
			PrintHeader("Combat Sheet");
			ItemList items = ((IItems)m_Character).ItemList;
			ArrayList weapons = new ArrayList();
			foreach (Weapon w in items.GetItemsOfTypeInItemset("Weapon", m_CombatItemSet))
				weapons.Add(new string[] { w.Name, w.WeaponGroup, w.Quality.ToString(), w.Weight.ToString(), w.ImpactListText });
			PrintTable(40, "Weapons", new string[] { "Weapon", "Group", "Quality", "Weight", "Impact" },
				new float[] { 22, 80, 120, 140, 160 }, weapons);

			ArrayList armour = new ArrayList();
			foreach (Armor a in items.GetItemsOfTypeInItemset("Armor", m_CombatItemSet))
				armour.Add(new string[] { a.Name, a.Material.ToString(), a.ProtectionText });
			PrintTable(40 + 10 + (weapons.Count + 1) * RowHeight, "Armour", new string[] { "Armour", "Material", "Protection" },
				new float[] { 22, 80, 120 }, armour);
		}

		/// <summary>The items of the equipment item set, containers' contents indented.</summary>
		private IList EquipmentRows()
		{
			ArrayList rows = new ArrayList();
			AddEquipmentRows(rows, ((IItems)m_Character).ItemList, "");
			return rows;
		}

		private void AddEquipmentRows(ArrayList rows, ItemList list, string indent)
		{
			foreach (Item item in list)
			{
				if (item.IsInSet(m_EquipmentItemSet))
					rows.Add(new string[] { indent + item.Name, item.Count.ToString(), item.Weight.ToString(), item.Value.ToString() });
				if (item.IsContainer)
					AddEquipmentRows(rows, item.ItemList, indent + "   ");
			}
		}

		private void PrintEquipment(int page)
		{
			PrintHeader("Equipment Sheet");
			IList rows = EquipmentRows();
			ArrayList pageRows = new ArrayList();
			for (int i = (page - 1) * RowsPerPage; i < rows.Count && i < page * RowsPerPage; i++)
				pageRows.Add(rows[i]);
			PrintTable(40, "Equipment", new string[] { "Item", "Count", "Weight", "Value" },
				new float[] { 22, 120, 140, 160 }, pageRows);
		}

		/// <summary>
		/// Also stops printing through the shared document.
		/// </summary>
		public override void Dispose()
		{
			m_PrintDocument.BeginPrint -= new PrintEventHandler(BeginPrint);
			m_PrintDocument.PrintPage -= new PrintPageEventHandler(PrintPage);
			base.Dispose();
		}
	}
}
