/*
 * Bundles the drawing resources and page state that the code printing a character shares. These
 * are brushes, a hairline pen, Garamond fonts sized in millimetres, four text alignments, the page
 * rectangle, the page counter and a preview flag. The constructor is protected, so only derived
 * classes can create it, and it sets up the four StringFormat alignments. The getters hand out the
 * same objects every time, and Dispose releases the GDI+ brushes, pen and fonts it owns.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Rennodex.CharacterBase
{
	/// <summary>
	/// Schnittstellendescription zz  rausdrucken eines 
	/// Charakters
	/// </summary>
	public class CharacterPrintData : IDisposable
	{
		protected	RectangleF				m_PageRect;
		/// <summary>
		/// Starts at 0; this class never changes it, so it stays 0 unless a derived class advances
		/// it.
		/// </summary>
		protected	short						m_CurrentPage = 0;

		/// <summary>
		/// The header and field brushes are pale fills for boxes behind text; the text brush is
		/// black.
		/// </summary>
		protected	Brush						m_HeaderBrush = new SolidBrush( Color.FromArgb( 229, 240, 223 ) );
		protected	Brush						m_FieldBrush = new SolidBrush( Color.FromArgb( 255, 253, 225 ) );
		protected	Brush						m_TextBrush = new SolidBrush( Color.FromArgb( 0, 0, 0 ) );
		/// <summary>
		/// A 0.2 width gives hairlines when the page unit is millimetres.
		/// </summary>
		protected	Pen						m_LinePen = new Pen( Color.Black, 0.2f );

		/// <summary>
		/// The heading sizes step down from 7.5 mm (H0) to 2.5 mm (H3). Body text is 2.5 mm and
		/// small text is 2.0 mm, all in Garamond.
		/// </summary>
		protected	Font						m_FontH0 = new System.Drawing.Font( "Garamond", (float) 7.5, FontStyle.Bold, GraphicsUnit.Millimeter );
		protected	Font						m_FontH1 = new System.Drawing.Font( "Garamond", (float) 4.5, FontStyle.Bold, GraphicsUnit.Millimeter );
		protected	Font						m_FontH2 = new System.Drawing.Font( "Garamond", (float) 3.5, FontStyle.Bold, GraphicsUnit.Millimeter );
		protected	Font						m_FontH3 = new System.Drawing.Font( "Garamond", (float) 2.5, FontStyle.Bold, GraphicsUnit.Millimeter );
		protected	Font						m_FontText = new System.Drawing.Font( "Garamond", (float) 2.5, GraphicsUnit.Millimeter );
		protected	Font						m_FontSmall = new System.Drawing.Font( "Garamond", (float) 2.0, GraphicsUnit.Millimeter );

		/// <summary>
		/// Near means left and Far means right for left-to-right text. Centered centres text both
		/// across and down the layout rectangle.
		/// </summary>
		protected	StringFormat			m_SFCentered = new System.Drawing.StringFormat();
		protected	StringFormat			m_SFLeftTop = new System.Drawing.StringFormat();
		protected	StringFormat			m_SFLeftCenter = new System.Drawing.StringFormat();
		protected	StringFormat			m_SFRightCenter = new System.Drawing.StringFormat();

		/// <summary>
		/// This class never assigns the Graphics, character, print document or page settings, so
		/// they stay null unless a derived class sets them.
		/// </summary>
		protected   Graphics					m_Graphics = null;
		protected   BaseCharacter			m_Character = null;

		protected   PrintDocument			m_PrintDocument = null;
		protected   PageSettings			m_PageSettings = null;

		protected	bool						m_Preview = false;

		// ======================================

		protected CharacterPrintData()
		{
			m_SFCentered.Alignment = StringAlignment.Center;
			m_SFCentered.LineAlignment = StringAlignment.Center;
			m_SFLeftTop.Alignment = StringAlignment.Near;
			m_SFLeftTop.LineAlignment = StringAlignment.Near;
			m_SFLeftCenter.Alignment = StringAlignment.Near;
			m_SFLeftCenter.LineAlignment = StringAlignment.Center;
			m_SFRightCenter.Alignment = StringAlignment.Far;
			m_SFRightCenter.LineAlignment = StringAlignment.Center;
		}

		// ======================================

		public Graphics Graphics
		{
			// Returns null until a derived class supplies the Graphics it draws on.
			get{return( m_Graphics );}
		}

		public short CurrentPage
		{
			get{return( m_CurrentPage );}
		}

		public Brush HeaderBrush
		{
			// The brush, pen, font and format getters return the shared instances, so callers must
			// not dispose them; Dispose here does that.
			get{return( m_HeaderBrush );}
		}

		public Brush FieldBrush
		{
			get{return( m_FieldBrush );}
		}

		public Brush TextBrush
		{
			get{return( m_TextBrush );}
		}

		public Pen LinePen
		{
			get{return( m_LinePen );}
		}

		public Font FontH0
		{
			get{return( m_FontH0 );}
		}

		public Font FontH1
		{
			get{return( m_FontH1 );}
		}

		public Font FontH2
		{
			get{return( m_FontH2 );}
		}

		public Font FontH3
		{
			get{return( m_FontH3 );}
		}

		public Font FontText
		{
			get{return( m_FontText );}
		}

		public Font FontSmall
		{
			get{return( m_FontSmall );}
		}

		public StringFormat SFCentered
		{
			get{return( m_SFCentered );}
		}

		public StringFormat SFLeftTop
		{
			get{return( m_SFLeftTop );}
		}

		public StringFormat SFLeftCenter
		{
			get{return( m_SFLeftCenter );}
		}

		public StringFormat SFRightCenter
		{
			get{return( m_SFRightCenter );}
		}

		/// <summary>
		/// Lets drawing code tell a preview apart from a real print run; the flag is only stored
		/// here.
		/// </summary>
		public bool IsPreview
		{
			get{return( m_Preview );}
			set{m_Preview=value;}
		}

		/// <summary>
		/// Not derived from the page settings here; whoever drives printing must set it before
		/// drawing, otherwise it stays an empty rectangle.
		/// </summary>
		public RectangleF PageRect
		{
			get{return( m_PageRect );}
			set{m_PageRect = value;}
		}

		// ======================================
		
		public virtual void Dispose()
		{
			m_HeaderBrush.Dispose();
			m_FieldBrush.Dispose();
			m_TextBrush.Dispose();
			m_LinePen.Dispose();
			m_FontH0.Dispose();
			m_FontH1.Dispose();
			m_FontH2.Dispose();
			m_FontH3.Dispose();
			m_FontText.Dispose();
		}
	}
}
