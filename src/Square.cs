/*
 * Groups nine cell buttons into one 3×3 box of the puzzle and checks a new digit against the box
 * before passing it up. When a cell raises Filled, the box rejects the digit if another cell here
 * already holds it. Otherwise it raises its own Filled with the cell's in-box row and column so
 * the owning grid can check the full row and column, then copies the grid's verdict back to the
 * cell. Cleared is passed up the same way with no check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Sudoku.Controls
{
	internal class Square : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpSudoku;
		/// <summary>
		/// Each btnRC field is the cell at in-box row R and column C; the designer places it at x =
		/// 8 + 40·C, so column 2 sits at x = 88.
		/// </summary>
		private TextButton btn00;
		private TextButton btn22;
		private TextButton btn21;
		private TextButton btn20;
		private TextButton btn12;
		private TextButton btn11;
		private TextButton btn10;
		private TextButton btn02;
		private TextButton btn01;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal Square()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		//UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
			if(disposing)
            {
				if (components != null) components.Dispose();
            }
            base.Dispose (disposing);
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
			this.grpSudoku = new System.Windows.Forms.GroupBox();
			this.btn22 = new TextButton();
			this.btn21 = new TextButton();
			this.btn20 = new TextButton();
			this.btn12 = new TextButton();
			this.btn11 = new TextButton();
			this.btn10 = new TextButton();
			this.btn02 = new TextButton();
			this.btn01 = new TextButton();
			this.btn00 = new TextButton();
			this.grpSudoku.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSudoku
			// 
			this.grpSudoku.Controls.Add(this.btn22);
			this.grpSudoku.Controls.Add(this.btn21);
			this.grpSudoku.Controls.Add(this.btn20);
			this.grpSudoku.Controls.Add(this.btn12);
			this.grpSudoku.Controls.Add(this.btn11);
			this.grpSudoku.Controls.Add(this.btn10);
			this.grpSudoku.Controls.Add(this.btn02);
			this.grpSudoku.Controls.Add(this.btn01);
			this.grpSudoku.Controls.Add(this.btn00);
			this.grpSudoku.Location = new System.Drawing.Point(0, -4);
			this.grpSudoku.Name = "grpSudoku";
			this.grpSudoku.Size = new System.Drawing.Size(128, 128);
			this.grpSudoku.TabIndex = 23;
			this.grpSudoku.TabStop = false;
			// 
			// btn22
			// 
			this.btn22.BackColor = System.Drawing.SystemColors.Control;
			this.btn22.Column = 2;
			this.btn22.Location = new System.Drawing.Point(88, 90);
			this.btn22.Name = "btn22";
			this.btn22.Number = "";
			this.btn22.Row = 2;
			this.btn22.Size = new System.Drawing.Size(32, 32);
			this.btn22.TabIndex = 8;
			this.btn22.TabStop = false;
			this.btn22.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn22.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn21
			// 
			this.btn21.Column = 1;
			this.btn21.Location = new System.Drawing.Point(48, 90);
			this.btn21.Name = "btn21";
			this.btn21.Number = "";
			this.btn21.Row = 2;
			this.btn21.Size = new System.Drawing.Size(32, 32);
			this.btn21.TabIndex = 7;
			this.btn21.TabStop = false;
			this.btn21.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn21.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn20
			// 
			this.btn20.Column = 0;
			this.btn20.Location = new System.Drawing.Point(8, 90);
			this.btn20.Name = "btn20";
			this.btn20.Number = "";
			this.btn20.Row = 2;
			this.btn20.Size = new System.Drawing.Size(32, 32);
			this.btn20.TabIndex = 6;
			this.btn20.TabStop = false;
			this.btn20.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn20.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn12
			// 
			this.btn12.Column = 2;
			this.btn12.Location = new System.Drawing.Point(88, 50);
			this.btn12.Name = "btn12";
			this.btn12.Number = "";
			this.btn12.Row = 1;
			this.btn12.Size = new System.Drawing.Size(32, 32);
			this.btn12.TabIndex = 5;
			this.btn12.TabStop = false;
			this.btn12.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn12.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn11
			// 
			this.btn11.Column = 1;
			this.btn11.Location = new System.Drawing.Point(48, 50);
			this.btn11.Name = "btn11";
			this.btn11.Number = "";
			this.btn11.Row = 1;
			this.btn11.Size = new System.Drawing.Size(32, 32);
			this.btn11.TabIndex = 4;
			this.btn11.TabStop = false;
			this.btn11.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn11.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn10
			// 
			this.btn10.Column = 0;
			this.btn10.Location = new System.Drawing.Point(8, 50);
			this.btn10.Name = "btn10";
			this.btn10.Number = "";
			this.btn10.Row = 1;
			this.btn10.Size = new System.Drawing.Size(32, 32);
			this.btn10.TabIndex = 3;
			this.btn10.TabStop = false;
			this.btn10.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn10.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn02
			// 
			this.btn02.Column = 2;
			this.btn02.Location = new System.Drawing.Point(88, 12);
			this.btn02.Name = "btn02";
			this.btn02.Number = "";
			this.btn02.Row = 0;
			this.btn02.Size = new System.Drawing.Size(32, 32);
			this.btn02.TabIndex = 2;
			this.btn02.TabStop = false;
			this.btn02.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn02.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn01
			// 
			this.btn01.Column = 1;
			this.btn01.Location = new System.Drawing.Point(48, 12);
			this.btn01.Name = "btn01";
			this.btn01.Number = "";
			this.btn01.Row = 0;
			this.btn01.Size = new System.Drawing.Size(32, 32);
			this.btn01.TabIndex = 1;
			this.btn01.TabStop = false;
			this.btn01.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn01.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// btn00
			// 
			this.btn00.Column = 0;
			this.btn00.Location = new System.Drawing.Point(8, 12);
			this.btn00.Name = "btn00";
			this.btn00.Number = "";
			this.btn00.Row = 0;
			this.btn00.Size = new System.Drawing.Size(32, 32);
			this.btn00.TabIndex = 0;
			this.btn00.TabStop = false;
			this.btn00.Filled += new tbFilledEventHandler(TextButton_Filled);
			this.btn00.Cleared += new tbClearedEventHandler(TextButton_Cleared);
			// 
			// Square
			// 
			this.Controls.Add(this.grpSudoku);
			this.Name = "Square";
			this.Size = new System.Drawing.Size(128, 128);
			this.Resize += new System.EventHandler(Square_Resize);
			this.grpSudoku.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion

		/// <summary>
		/// Exposes the group box's children, the nine cells, so the grid can scan rows and columns
		/// across boxes; callers cast every item to TextButton.
		/// </summary>
		public ControlCollection SquareTextButtons
		{
            get
            {
				return grpSudoku.Controls;
            }
        }

        /// <summary>
        /// Square property that stores the row number
        /// </summary>
        private byte _Row = 0;

        /// <summary>
        /// Place of this box among the grid's boxes, 0 to 2; the grid compares it with other boxes
        /// to find those sharing a row or column.
        /// </summary>
        public byte Row
        {
            get
            {
                return _Row;
            }

            set
            {
                _Row = value;
            }
        }
        /// <summary>
        /// Square property that stores the column number
        /// </summary>
        private byte _Column = 0;

        public byte Column
        {
            get
            {
                return _Column;
            }
            set
            {
                _Column = value;
            }
        }

        #region TextButton Filled Event Handler
        //This event works as a bubble that is passed up to the SudokuBox object, this gives 
        //each Square Object the ability to update its TextButtons during an Text Button update.
        /// <summary>
        /// Filled Event Handler
        /// </summary>
        public event FilledEventHandler Filled;
        /// <summary>
        /// Backing delegate for Cleared; null until something subscribes.
        /// </summary>
        ClearEventHandler ClearedEvent;   //declare an event handler

        public event ClearEventHandler Cleared
        {
            add
            {
                ClearedEvent = (ClearEventHandler)System.Delegate.Combine(ClearedEvent, value); 
            }
            remove
            {
                ClearedEvent = (ClearEventHandler)System.Delegate.Remove(ClearedEvent, value);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Snaps any resize back to 128×128 so the cell layout stays aligned.
        /// </summary>
        private void Square_Resize(object sender, System.EventArgs e)
		{
            this.Size = new System.Drawing.Size(128, 128); 
        }

        /// <summary>
        /// Runs before the cell stores the digit, so setting e.Invalid here stops the entry.
        /// </summary>
        private void TextButton_Filled(object sender, KeyDownEventArgs e)
		{
            TextButton SenderTextButton = (TextButton) sender;
            
            // A cell reports a digit as not active only while it holds that digit, so one match
            // among the other cells makes the entry invalid.
            foreach (TextButton FoundTextButton in grpSudoku.Controls)
			{
                if (FoundTextButton.Name != SenderTextButton.Name)
                {
                    if (FoundTextButton.HasNumber)
                    {
                        if (!FoundTextButton.NumberIsActive(e.NewNumber))
                        {
                            e.Invalid = true;
                        }
                    }
                }
            }

            // The grid is asked only when the box found no clash.
            if (!e.Invalid)
			{
                FilledEventArgs FEA = new FilledEventArgs();
                FEA.Row = SenderTextButton.Row;
                FEA.Column = SenderTextButton.Column;
                FEA.newNumber = e.NewNumber;
                //Event bubble to SudokuBox
                Filled(this, FEA);
                // Copies the grid's verdict back: a 5 free in this box but already in the same
                // grid row returns Invalid and the cell stays unchanged.
                e.Invalid = FEA.Invalid;
            }
        }

        /// <summary>
        /// Forwards a cleared cell's position with no check, since removing a digit cannot create a
        /// clash.
        /// </summary>
        private void TextButton_Cleared(object sender, KeyDownEventArgs e)
		{
            TextButton SenderTextButton = (TextButton) sender;

            //Bubble to SudokuBox
            ClearedEventArgs CEA = new ClearedEventArgs();
            CEA.Row = SenderTextButton.Row;
            CEA.Column = SenderTextButton.Column;
            ClearedEvent(this, CEA);
        }
        #endregion

    }

    /// <summary>
    /// Filled Event Handler
    /// </summary>
    public delegate void FilledEventHandler(object sender, FilledEventArgs e);
    public delegate void ClearEventHandler(object sender, ClearedEventArgs e);

    /// <summary>
    /// Row and Column here are the cell's coordinates inside its box, 0 to 2, not grid coordinates.
    /// </summary>
    public class BaseEventArgs : EventArgs
    {
        private byte _Row;
        private byte _Column;
        public byte Row
        {
            get
            {
                return _Row;
            }
            set
            {
                _Row = value;
            }
        }
        public byte Column
        {
            get
            {
                return _Column;
            }
            set
            {
                _Column = value;
            }
        }
    }

    /// <summary>
    /// Carries the proposed digit to the grid; Invalid starts false and the grid sets it when the
    /// digit already sits in the same grid row or column.
    /// </summary>
    public class FilledEventArgs : BaseEventArgs   //this is to hold our arguments that we will use to pass to the handler
    {
        private bool _Invalid;
        private string _newNumber;

        public string newNumber
        {
            get
            {
                return _newNumber;
            }
            set
            {
                _newNumber = value;
            }
        }
        /// <summary>
        /// A value sent to the calling object to declare the value used is invalid according to the rules by being already present.
        /// </summary>
        /// <value></value>
        public bool Invalid
        {
            get
            {
                return _Invalid;
            }
            set
            {
                _Invalid = value;
            }
        }
    }

    public class ClearedEventArgs : BaseEventArgs   //this is to hold our arguments that we will use to pass to the handler
    {
    }
}
