using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ApplicationFramework
{
	public class RoundedRectangle
	{
		// Properties
		private RectangleF m_Rect;
		public RectangleF Rectangle
		{
			get
			{
				return m_Rect;
			}
			set
			{
				m_Rect = value;
				CheckRadius();
				BuildPath();
			}
		}

		// Properties
		private float m_Diameter; //(2 x Radius)
		public float Radius
		{
			get
			{
				return m_Diameter/2.0f;
			}
			set
			{
				m_Diameter = value * 2.0f;
				CheckRadius();
				BuildPath();
			}
		}

		/// <summary>
		/// Each change to Rectangle or Radius replaces this with a new GraphicsPath; the
		/// parameterless constructor leaves it null.
		/// </summary>
		private GraphicsPath m_Path;
		public GraphicsPath Path
		{
			get
			{
				return m_Path;
			}
		}

		public RoundedRectangle( RectangleF rect, float radius )
		{
			// Fill in our member data
			m_Rect = rect;
			m_Diameter = radius * 2.0f;

			// Fix the radius if it's too big for the rectangle
			CheckRadius();

			// Build the path

			BuildPath();
		}
		public RoundedRectangle( Rectangle rect, float radius )
		{
			// Fill in our member data
			m_Rect = rect;
			m_Diameter = radius * 2.0f;

			// Fix the radius if it's too big for the rectangle
			CheckRadius();

			// Build the path

			BuildPath();
		}

		public RoundedRectangle()
		{
		}

		/// <summary>
		/// Caps the diameter to the smaller side, so for a 40x20 rectangle with radius 15 the
		/// diameter drops from 30 to 20, giving radius 10.
		/// </summary>
		private void CheckRadius()
		{
			m_Diameter = Math.Min( m_Diameter, m_Rect.Width );
			m_Diameter = Math.Min( m_Diameter, m_Rect.Height );
		}

		/// <summary>
		/// Traces clockwise from the top left: each straight edge joins the end of one corner arc
		/// to the start of the next, with angles in degrees as GDI+ uses them.
		/// </summary>
		private void BuildPath()
		{
			m_Path = new GraphicsPath();

			float radius = m_Diameter / 2.0f;

			// Top left arc  
			m_Path.AddArc( m_Rect.Left, m_Rect.Top, m_Diameter, m_Diameter, 180, 90 );

			// Top right arc  
			m_Path.AddLine( m_Rect.Left+radius, m_Rect.Top, m_Rect.Right-radius, m_Rect.Top );
			m_Path.AddArc( m_Rect.Right-m_Diameter, m_Rect.Top, m_Diameter, m_Diameter, 270, 90 );

			// Bottom right arc
			m_Path.AddLine( m_Rect.Right, m_Rect.Top+radius, m_Rect.Right , m_Rect.Bottom-radius );
			m_Path.AddArc( m_Rect.Right-m_Diameter, m_Rect.Bottom-m_Diameter, m_Diameter, m_Diameter, 0, 90 );

			// Bottom left arc
			m_Path.AddLine( m_Rect.Right-m_Diameter , m_Rect.Bottom, m_Rect.Left+radius, m_Rect.Bottom );
			m_Path.AddArc( m_Rect.Left, m_Rect.Bottom-m_Diameter, m_Diameter, m_Diameter, 90, 90 );

			// Left line
			m_Path.AddLine( m_Rect.Left, m_Rect.Bottom-radius, m_Rect.Left, m_Rect.Top+radius );
		}
	}
}
