using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Rennodex.CharacterBase;
using Rennodex.HMGold;
using Rennodex.Items;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>Print preview and printing of a character (a PDF printer stands in for a device).</summary>
	[Collection("App")]
	public class PrintTests
	{
		private readonly App m_App;
		public PrintTests(App app) { m_App = app; }

		private static BaseCharacter Armed(CharacterView view)
		{
			BaseCharacter c = view.m_Character;
			c.Name = "Printed";
			Weapon sword = new Weapon();
			sword.Name = "Sword";
			sword.ItemSet = ItemSet.Combat;
			Thing rope = new Thing();
			rope.Name = "Rope";
			rope.ItemSet = ItemSet.Journey;
			((IItems)c).ItemList.Add(sword);
			((IItems)c).ItemList.Add(rope);
			return c;
		}

		/// <summary>Whether anything is drawn in the rectangle, given in millimetres of an A4 page.</summary>
		private static bool Inked(Image page, RectangleF mm)
		{
			Bitmap bmp = new Bitmap(page);
			float sx = bmp.Width / 210f, sy = bmp.Height / 297f;
			for (int x = (int)(mm.Left * sx); x < (int)(mm.Right * sx); x++)
				for (int y = (int)(mm.Top * sy); y < (int)(mm.Bottom * sy); y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.3f) return true;
			return false;
		}

		[Fact]
		public void TheSheetsArePrintedWhereTheirContentsBelong()
		{
			CharacterView view = CharacterTests.NewCharacter(m_App);
			BaseCharacter c = Armed(view);
			PrintDocument document = new PrintDocument();
			PreviewPrintController preview = new PreviewPrintController();
			document.PrintController = preview;
			HMGoldCharacterPrintData data = new HMGoldCharacterPrintData(document, c);
			data.EquipmentItemSet = ItemSet.Journey;
			data.CalcPageNumbers();
			Assert.Equal(3, data.PageCount);
			document.Print();
			PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
			Assert.Equal(3, pages.Length);
			// page 1: the attributes' header and values, the appearance beside them
			Assert.True(Inked(pages[0].Image, new RectangleF(121, 74, 21, 5)));
			Assert.True(Inked(pages[0].Image, new RectangleF(71, 74, 43, 5)));
			// page 2: a weapons table with one row and an armour table with none, page 3 the
			// journey items only
			Assert.True(Inked(pages[1].Image, new RectangleF(21, 54, 30, 5)));
			Assert.False(Inked(pages[1].Image, new RectangleF(21, 78, 30, 5)));
			Assert.True(Inked(pages[2].Image, new RectangleF(21, 54, 30, 5)));
			Assert.False(Inked(pages[2].Image, new RectangleF(21, 61, 30, 5)));
			data.Dispose();

			data = new HMGoldCharacterPrintData(document, c);
			data.PrintCharacterSheet = false;
			data.PrintEquipmentSheet = false;
			data.CalcPageNumbers();
			preview = new PreviewPrintController();
			document.PrintController = preview;
			document.Print();
			Assert.Single(preview.GetPreviewPageInfo());
			data.Dispose();
			CharacterTests.Close(view);
		}

		[Fact]
		public void PrintPreviewAndPrintRunFromTheCharacterWindow()
		{
			CharacterView view = CharacterTests.NewCharacter(m_App);
			Armed(view);
			bool previewed = false;
			App.When(f => f.Text == "Print Character", d =>
			{
				App.When<PrintPreviewDialog>(p => { previewed = true; p.Close(); });
				App.Click(d, "OK");
			});
			App.Field<MenuItem>(view, "m_MenuCampaignPrintPreview").PerformClick();
			Assert.True(previewed);

			// Print: the selection, then the printer's dialog: the pages go to the (PDF) printer
			// and a preview again: each sends its pages where they belong
			object plugin = ((ApplicationFramework.IPlugInService)ApplicationFramework.ServiceProvider.GetService("PlugInService")).PlugIns.Cast<object>().Single(p => p is HMGoldPlugIn);
			PrintDocument document = App.Field<PrintDocument>(plugin, "m_PrintDocument");
			System.Collections.Generic.List<bool> pages = new System.Collections.Generic.List<bool>();
			PrintPageEventHandler count = delegate { pages.Add(document.PrintController.IsPreview); };
			document.PrintPage += count;
			App.When(f => f.Text == "Print Character", d =>
			{
				App.When(f => f.GetType().Name.Contains("PrintDialog") || f.Text == "Print", f => App.Click(f, "OK"));
				App.Click(d, "OK");
			});
			App.Field<MenuItem>(view, "m_MenuCampaignPrint").PerformClick();
			Assert.Equal(new[] { false, false, false }, pages);
			pages.Clear();
			App.When(f => f.Text == "Print Character", d =>
			{
				App.When<PrintPreviewDialog>(p => { App.Call(p.PrintPreviewControl, "GeneratePreview"); p.Close(); });
				App.Click(d, "OK");
			});
			App.Field<MenuItem>(view, "m_MenuCampaignPrintPreview").PerformClick();
			document.PrintPage -= count;
			Assert.Equal(new[] { true, true, true }, pages);
			// the print data unhooked itself from the shared document
			Assert.Null(App.Field<PrintPageEventHandler>(document, "PrintPage"));
			CharacterTests.Close(view);
		}
	}
}
