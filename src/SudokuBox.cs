/*
 * Lays out nine 3×3 boxes as the full grid and rejects a digit already in the same grid row or
 * column of another box. Each box forwards Filled and Cleared here, and Square_Filled answers
 * through the Invalid flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Sudoku.Controls
{
	/// <summary>
	/// Summary description for SudokuBox.
	/// </summary>
	public class SudokuBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// SquareRC is the box at grid row R, column C, placed at x = 128·C.
		/// </summary>
		private Square Square00;
		private Square Square01;
		private Square Square22;
		private Square Square21;
		private Square Square20;
		private Square Square12;
		private Square Square11;
		private Square Square10;
		private Square Square02;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SudokuBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.Square00 = new Square();
			this.Square01 = new Square();
			this.Square22 = new Square();
			this.Square21 = new Square();
			this.Square20 = new Square();
			this.Square12 = new Square();
			this.Square11 = new Square();
			this.Square10 = new Square();
			this.Square02 = new Square();
			this.SuspendLayout();
			// 
			// Square00
			// 
			this.Square00.Column = 0;
			this.Square00.Location = new System.Drawing.Point(0, 0);
			this.Square00.Name = "Square00";
			this.Square00.Row = 0;
			this.Square00.Size = new System.Drawing.Size(128, 128);
			this.Square00.TabIndex = 0;
			this.Square00.Filled += new FilledEventHandler(Square_Filled);
			this.Square00.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square01
			// 
			this.Square01.Column = 1;
			this.Square01.Location = new System.Drawing.Point(128, 0);
			this.Square01.Name = "Square01";
			this.Square01.Row = 0;
			this.Square01.Size = new System.Drawing.Size(128, 128);
			this.Square01.TabIndex = 1;
			this.Square01.Filled += new FilledEventHandler(Square_Filled);
			this.Square01.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square22
			// 
			this.Square22.Column = 2;
			this.Square22.Location = new System.Drawing.Point(256, 240);
			this.Square22.Name = "Square22";
			this.Square22.Row = 2;
			this.Square22.Size = new System.Drawing.Size(128, 128);
			this.Square22.TabIndex = 4;
			this.Square22.Filled += new FilledEventHandler(Square_Filled);
			this.Square22.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square21
			// 
			this.Square21.Column = 1;
			this.Square21.Location = new System.Drawing.Point(128, 240);
			this.Square21.Name = "Square21";
			this.Square21.Row = 2;
			this.Square21.Size = new System.Drawing.Size(128, 128);
			this.Square21.TabIndex = 5;
			this.Square21.Filled += new FilledEventHandler(Square_Filled);
			this.Square21.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square20
			// 
			this.Square20.Column = 0;
			this.Square20.Location = new System.Drawing.Point(0, 240);
			this.Square20.Name = "Square20";
			this.Square20.Row = 2;
			this.Square20.Size = new System.Drawing.Size(128, 128);
			this.Square20.TabIndex = 6;
			this.Square20.Filled += new FilledEventHandler(Square_Filled);
			this.Square20.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square12
			// 
			this.Square12.Column = 2;
			this.Square12.Location = new System.Drawing.Point(256, 120);
			this.Square12.Name = "Square12";
			this.Square12.Row = 1;
			this.Square12.Size = new System.Drawing.Size(128, 128);
			this.Square12.TabIndex = 7;
			this.Square12.Filled += new FilledEventHandler(Square_Filled);
			this.Square12.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square11
			// 
			this.Square11.Column = 1;
			this.Square11.Location = new System.Drawing.Point(128, 120);
			this.Square11.Name = "Square11";
			this.Square11.Row = 1;
			this.Square11.Size = new System.Drawing.Size(128, 128);
			this.Square11.TabIndex = 8;
			this.Square11.Filled += new FilledEventHandler(Square_Filled);
			this.Square11.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square10
			// 
			this.Square10.Column = 0;
			this.Square10.Location = new System.Drawing.Point(0, 120);
			this.Square10.Name = "Square10";
			this.Square10.Row = 1;
			this.Square10.Size = new System.Drawing.Size(128, 128);
			this.Square10.TabIndex = 9;
			this.Square10.Filled += new FilledEventHandler(Square_Filled);
			this.Square10.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// Square02
			// 
			this.Square02.Column = 2;
			this.Square02.Location = new System.Drawing.Point(256, 0);
			this.Square02.Name = "Square02";
			this.Square02.Row = 0;
			this.Square02.Size = new System.Drawing.Size(128, 128);
			this.Square02.TabIndex = 10;
			this.Square02.Filled += new FilledEventHandler(Square_Filled);
			this.Square02.Cleared += new ClearEventHandler(Square_Cleared);
			// 
			// SudokuBox
			// 
			this.Controls.Add(Square20);
			this.Controls.Add(Square21);
			this.Controls.Add(Square22);
			this.Controls.Add(Square12);
			this.Controls.Add(Square02);
			this.Controls.Add(Square10);
			this.Controls.Add(Square11);
			this.Controls.Add(Square01);
			this.Controls.Add(Square00);
			this.Name = "SudokuBox";
			this.Size = new System.Drawing.Size(384, 368);
			this.Resize += new System.EventHandler(SudokuBox_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		private void SudokuBox_Resize(object sender, System.EventArgs e)
		{
			this.Size = new System.Drawing.Size(384, 368); 
		}

		private void Square_Filled(object sender, FilledEventArgs e)
		{
			Square SenderSquare = (Square) sender;

			
			// Casts every child to Square, so the grid must hold only boxes.
			foreach (Square FoundSquare in this.Controls)
			{
                if (FoundSquare.Name != SenderSquare.Name)
                {
                    foreach (TextButton FoundTextButton in FoundSquare.SquareTextButtons)
                    {
                        // Matches a cell whose box shares the sender's box row and whose in-box
                        // row equals e.Row, or likewise for columns; a digit from Square01 at row
                        // 2, column 0 checks row 2 of Square00 and Square02 and column 0 of
                        // Square11 and Square21.
                        if ((SenderSquare.Row == FoundSquare.Row & FoundTextButton.Row == e.Row) || (SenderSquare.Column == FoundSquare.Column & FoundTextButton.Column == e.Column))
                        {
                            if (FoundTextButton.HasNumber)
                            {
                                if (!FoundTextButton.NumberIsActive(e.newNumber))
                                {
                                    e.Invalid = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Nothing to do: a cleared cell has no number, so Square_Filled skips it.
        /// </summary>
        private void Square_Cleared(object sender, ClearedEventArgs e)
        {

        }
    }
}
