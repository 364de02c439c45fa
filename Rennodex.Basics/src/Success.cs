/*
 * Models a four-level test outcome, from critical failure to critical success, stored as a byte
 * from 0 to 3, with byte conversions and level equality. SuccessCtrl shows the levels in a combo
 * box whose item index equals the level, and can set itself from the D100 or D6 rules in Die.
 * TokenSuccess offers the same four levels as radio choices.
 */
using System;
using Rennodex.Basics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.Basics
{
	public sealed class Success
	{
		/// <summary>
		/// Failures are 0 and 1 and successes are 2 and 3; IsSuccess and IsFailure test those two
		/// ranges.
		/// </summary>
		public const byte CF = 0;
		public const byte MF = 1;
		public const byte MS = 2;
		public const byte CS = 3;

		private byte Level;

		public Success()
		{
			Level = MF;
		}

		public Success(byte level)
		{
			// Since level is a byte, only values above 3 are rejected.
			if ((level < 0) || (level > 3))
				throw new Exception("invalid value for success");
			
			Level = level;
		}


		public bool IsSuccess
		{
			get
			{
				return ((Level == 2) || (Level == 3));
			}
		}

		public bool IsFailure
		{
			get
			{
				return ((Level == 1) || (Level == 0));
			}
		}

		public bool IsCF
		{
			get
			{
				return Level == 0;
			}
		}


		public bool IsMF
		{
			get
			{
				return Level == 1;
			}
		}


		public bool IsMS
		{
			get
			{
				return Level == 2;
			}
		}


		public bool IsCS
		{
			get
			{
				return Level == 3;
			}
		}


		public int Value {
			get {
				return Level;
			}
			set {
				Level = (byte)value;
			}
		}

		public static implicit operator byte(Success s) 
		{
			return s.Level;
		}

		/// <summary>
		/// A byte conversion goes through the checked constructor, so casting 4 to Success throws.
		/// </summary>
		public static implicit operator Success(byte b) 
		{
			return new Success(b);
		}

		/// <summary>
		/// A boxed byte is compared by level; any other type, such as a boxed int 2, is unequal.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is Success)
				return Level == ((Success)o).Level;
			else if (o is byte)
				return Level == (byte)o;
			else
				return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Compares levels only, so two separate MS instances are equal.
		/// </summary>
		public static bool operator==(Success a, Success b)
		{       
			return a.Level == b.Level;
		}       

		public static bool operator!=(Success a, Success b)
		{       
			return a.Level != b.Level;
		}      

	}

	/// <summary>
	/// Combo box for selecting a success level.
	/// </summary>
	public class SuccessCtrl : ComboBox
	{
		private System.ComponentModel.Container components = null;



		public SuccessCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.Size =  new System.Drawing.Size(140, 21);
			// Items are added in level order, so SelectedIndex maps directly to a level byte.
			Items.AddRange(new string []{
												"CF (Critical Failure)",
												"MF (Marginal Failure)",
												"MS (Marginal Success)",
												"CS (Critical Success)"
											});
			
			//Set default selection
			this.SelectedIndex = (int)Success.MF;
		}


		[BrowsableAttribute(false)]
		public Success Success
		{
			get
			{
				// With no item selected, SelectedIndex is -1, and the default level is returned.
				if (SelectedIndex < 0)
					return new Success();
				// The index is cast to byte first so the implicit byte conversion builds the
				// Success.
				return (Success)(byte)SelectedIndex;
			}
			set
			{
				// Uses the implicit byte conversion; for example, MS selects index 2.
				SelectedIndex = (byte)value;
			}
		}

		/// <summary>
		/// Under the D100 rule, a roll of 35 against 40 is within the target and divisible by 5, so
		/// CS is selected.
		/// </summary>
		public void SetLevelW100(int target, int w)
		{
			Success = Die.SuccessW100(target, w);
		}
		
		/// <summary>
		/// The D6 rule yields only MS or MF; a roll of 4 against 3 selects MF.
		/// </summary>
		public void SetLevelW6(int target, int w)
		{
			Success = Die.SuccessW6(target, w);
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	public class TokenSuccess : ApplicationFramework.TokenRadio
	{
		/// <summary>
		/// Starts on MF; the value objects and labels follow the same CF-to-CS order.
		/// </summary>
		public TokenSuccess() : base(Success.MF,
			new object[] { new Success(Success.CF), new Success(Success.MF), new Success(Success.MS), new Success(Success.CS) },
			new string[] { "CF", "MF", "MS", "CS" })
		{
		}

		public Success Success
		{
			get
			{
				return (Success)Value;
			}
			set
			{
				Value = value;
			}
		}
	}
}
