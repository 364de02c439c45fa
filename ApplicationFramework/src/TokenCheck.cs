/*
 * Edits a choice of one value from a fixed array as a column of check boxes, with the box at the
 * current index checked. Getting Control rebuilds the boxes through FillGUI. AcceptGUI takes the
 * first checked box as the new index, raises Changed if the index differs, and disposes the boxes.
 * Text gives the display text for the index, or the value's ToString when no texts were given.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RebarControlNs;
using UtilityLibrary;


namespace ApplicationFramework {
	public class TokenCheck : Token {
		private class MyCheckButton:CheckBox{
			public int PreferredHeight{
				get{
					// FontHeight serves as the row height and as the unit for the check glyph
					// allowance.
					return FontHeight;
				}
			}
		}

		protected UserControl m_UserControl=new UserControl();
		protected object[] m_Values=null;
		protected string[] m_Texts=null;
		protected short m_Index=0;

		public TokenCheck(short index,string[] selection){
			m_Index=index;
			m_Values=selection;
			m_Texts=null;
		}

		public TokenCheck(short index,object[] values)
			: this(index, values, null){
		}

		public TokenCheck(short index,object[] values,string[] texts){
			m_Index=index;
			m_Values=values;
			m_Texts=texts;
		}


		///<summary>
		/// Gets or sets the value 
		///</summary>
		public object Value{
			get{
				return m_Values[m_Index];
			}
			set{
				for(short i=0;i<m_Values.Length;i++){
					// object.Equals handles nulls on either side; with duplicate values the first
					// match wins.
					if(object.Equals(m_Values[i],value)){
						m_Index=i;
						return;
					}
				}
				// An unknown value leaves the index unchanged, clears Modified and throws.
				m_Modified=false;
				throw new ArgumentException("not in list of allowed values","value");
			}
		}

		public override Control Control{
			get{
				this.FillGUI();
				return m_UserControl;
			}
			set{}
		}

		public override void FillGUI(){

				MyCheckButton[] ccb=new MyCheckButton[m_Values.Length];
				m_UserControl.SuspendLayout();
				foreach(Control ctr in m_UserControl.Controls){
					if(ctr!=null) ctr.Dispose();
				}
				m_UserControl.Controls.Clear();
				int y=0, xsize=0;
				Graphics g=m_UserControl.CreateGraphics();
				for(int i=0;i<m_Values.Length;i++){
					ccb[i]=new MyCheckButton();
					ccb[i].FlatStyle=FlatStyle.System;
					ccb[i].BackColor=SystemColors.Window;
					ccb[i].Text=m_Texts==null?
						m_Values[i].ToString():
						m_Texts[i];
					ccb[i].Checked=i==m_Index;
					ccb[i].Location=new Point(0,y);		
					int fh=ccb[i].PreferredHeight;
					// The width is two font heights for the glyph plus the measured text;
					// FontHeight 13 and text 60 wide give 86.
					int xw=2 * fh+(int)g.MeasureString(ccb[i].Text,ccb[i].Font).Width;
					ccb[i].Size=new Size(xw,fh);
					y+=fh;
					if(xw>xsize){
						xsize=xw;
					}
					m_UserControl.Controls.Add(ccb[i]);
				}
				g.Dispose();
				foreach(MyCheckButton ctr in ccb){
					// A second pass widens every box to the widest, so the column lines up.
					ctr.Size=new Size(xsize,ctr.Size.Height);
				}
				m_UserControl.Size=new Size(xsize,y);
				m_UserControl.ResumeLayout();
		}


		public override void AcceptGUI(){
				short index=-1;
				for(short i=0;i<m_UserControl.Controls.Count;i++){
					// The boxes are not mutually exclusive, so the lowest checked index wins; if
					// none is checked, the current index is kept.
					if(((MyCheckButton)m_UserControl.Controls[i]).Checked){
						index=i;
						break;
					}			
				}
				if(index<0)                          
					index=m_Index;
				if(index!=m_Index){
					m_Index=index;
					OnChanged();
				}
				foreach(Control c in m_UserControl.Controls){
					if(c!=null) c.Dispose();
				}
				m_UserControl.Controls.Clear();
		}

		public override string Text{
			get{
				if(m_Texts!=null){
					return m_Texts[m_Index];
				}else{
					return m_Values[m_Index].ToString();
				}
			}
		}

	}
}
