/*
 * Draws one puzzle cell as a raised button showing a digit and lets the keyboard set or clear it.
 * A digit key 1 to 9 raises Filled so the owning box and grid can veto it through
 * KeyDownEventArgs.Invalid; only when no handler marks it invalid does the cell store the digit
 * and repaint. Backspace or Delete releases the digit, raises Cleared and empties the cell. Each
 * cell keeps its own Numbers list in which at most its current digit is inactive, and other cells
 * ask NumberIsActive to learn whether this cell holds a digit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Sudoku.Controls
{
	internal class TextButton : System.Windows.Forms.UserControl
	{
	    internal TextButton()
		{
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
		{
            if(disposing)
			{
                if (components != null) 
				{
                    components.Dispose();
                }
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
        }
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// OnKeyDown invokes these directly, so a subscriber must be attached before keys arrive.
        /// </summary>
        private tbFilledEventHandler TextButtonFilledEvent;   //declare an event handler
        private tbClearedEventHandler TextButtonClearedEvent;   //declare an event handler

        public event tbFilledEventHandler Filled
        {
            add
            {
                TextButtonFilledEvent = (tbFilledEventHandler)System.Delegate.Combine(TextButtonFilledEvent, value); 
            }
            remove
            {
                TextButtonFilledEvent = (tbFilledEventHandler)System.Delegate.Remove(TextButtonFilledEvent, value);
            }
        }


        public event tbClearedEventHandler Cleared
        {
            add
            {
                TextButtonClearedEvent = (tbClearedEventHandler)System.Delegate.Combine(TextButtonClearedEvent, value); 
            }
            remove
            {
                TextButtonClearedEvent = (tbClearedEventHandler)System.Delegate.Remove(TextButtonClearedEvent, value);
            }
        }

        //Variables for Properties
        private string _Number = string.Empty;
        /// <summary>
        /// In-box position, 0 to 2, copied into the box's event arguments.
        /// </summary>
        private byte _Row = 0;
        private byte _Column = 0;
        /// <summary>
        /// This cell's own availability list; ExcludeNumber and IncludeNumber keep at most the
        /// current digit inactive.
        /// </summary>
        Numbers Nos = new Numbers();

        /// <summary>
        /// Does the Text Button have a number.
        /// </summary>
        public bool HasNumber
        {
            get
            {
                return this.Number != string.Empty;
            }
        }
        /// <summary>
        /// Is the number still available.
        /// </summary>
		public bool NumberIsActive(string Number)
		{
            // Number must be "1" to "9": "7" converts to 7, which Numbers maps to index 6; other
            // text makes Convert or the list lookup throw.
            return Nos.ItemByValue(Convert.ToInt32(Number)).Active;
        }
        /// <summary>
        /// TextButton value that stores the number.
        /// </summary>
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
                // Every assignment repaints at once; assigning empty text draws the plain border
                // and moves focus here.
                DrawTextButton();
            }
        }
        /// <summary>
        /// TextButton property that stores the row number within the square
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
        /// TextButton property that stores the column number within the square
        /// </summary>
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

        #region Events

		/// <summary>
		/// Draws the border first and the digit on top, so the number survives a repaint.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
            using (Graphics g = this.CreateGraphics()) ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, this.Width, this.Height), Border3DStyle.Raised, Border3DSide.All);
            if (HasNumber) DrawTextButton();
            base.OnPaint(e);
        }

		/// <summary>
		/// Sunken border while pressed; OnMouseUp restores the raised one.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
            using (Graphics g = this.CreateGraphics()) ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, this.Width, this.Height), Border3DStyle.Sunken, Border3DSide.All);
            if (HasNumber) DrawTextButton();
            base.OnMouseDown(e);
        }


        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
            using (Graphics g = this.CreateGraphics()) ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, this.Width, this.Height), Border3DStyle.Raised, Border3DSide.All);
            if (HasNumber) DrawTextButton();
            base.OnMouseUp(e);
        }


		protected override void OnKeyDown(KeyEventArgs e)
		{
            base.OnKeyDown(e);
            string PressedKey;

            // & binds tighter than |, so this reads as numpad 1–9 or top-row 1–9.
            if (e.KeyCode >= Keys.NumPad1 & e.KeyCode <= Keys.NumPad9 | e.KeyCode >= Keys.D1 & e.KeyCode <= Keys.D9)
            {
                // Takes the last character of the key name: NumPad7 and D7 both give "7".
                PressedKey = e.KeyCode.ToString().Substring(e.KeyCode.ToString().Length - 1, 1);
                if (PressedKey != this.Number)
                {
                    // Only the current digit is ever inactive in Nos, so this repeats the check
                    // above.
                    if (NumberIsActive(PressedKey))
                    {
                        KeyDownEventArgs n = new KeyDownEventArgs();
                        n.NewNumber = PressedKey;
                        // Handlers run synchronously: the box checks its cells, then the grid
                        // checks row and column, and either may set n.Invalid.
                        TextButtonFilledEvent(this, n);

                        if (!n.Invalid)
                        {
                            // Frees the old digit before taking the new one, so replacing 3 with 8
                            // re-activates 3 and deactivates 8.
                            if (HasNumber) IncludeNumber(this.Number);
                            ExcludeNumber(PressedKey);
                            this.Number = PressedKey;
                        }
                    }
                }
            }

            if (e.KeyCode == Keys.Back | e.KeyCode == Keys.Delete)
            {
                if (HasNumber)
                {
                    // Releases the digit and notifies before emptying Number, which also redraws
                    // the plain border.
                    IncludeNumber(this.Number);
                    TextButtonClearedEvent(this, new KeyDownEventArgs());
                    this.Number = string.Empty;
                }
            }
            else
            {
                // Every other key, digits included, is marked handled; only Backspace and Delete
                // pass on.
                e.Handled = true;
            }
        }

        #endregion
        #region Supporting Methods
        /// <summary>
        /// Draws the TextButton with the number.
        /// </summary>
		private void DrawTextButton()
		{
            if (HasNumber)
            {
                using (Graphics g = this.CreateGraphics())
                using (Font ArialBold = new Font("Arial", 16, FontStyle.Bold))
                using (StringFormat _format = new StringFormat())
                using (SolidBrush BlackBrush = new SolidBrush(System.Drawing.Color.Black))
                {
                    ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, this.Width, this.Height), Border3DStyle.RaisedInner, Border3DSide.All);

                    // Centres by halving the spare space: a 32-pixel cell and a 20-pixel-wide
                    // string give Left = 6.
                    SizeF theSize = g.MeasureString(this.Number, ArialBold, this.Width);
                    float Left = (this.Width - theSize.Width) / 2;
                    float Top = (this.Height - theSize.Height) / 2;
                    _format.Alignment = StringAlignment.Center;

                    g.DrawString(this.Number, ArialBold, BlackBrush, new RectangleF(Left, Top, theSize.Width, theSize.Height), _format);
                }
            }
            else
            {
                using (Graphics g = this.CreateGraphics()) ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, this.Width, this.Height), Border3DStyle.Raised, Border3DSide.All);
                // A cleared cell takes focus so the next key goes to it.
                this.Focus();
            }
        }

        /// <summary>
        /// Removes the number from the available list of numbers.
        /// </summary>
		private void ExcludeNumber(string Number)
		{
            // Marks the digit as held by this cell; IncludeNumber undoes it.
            Nos.ItemByValue(Convert.ToInt32(Number)).Active = false;
        }

        /// <summary>
        /// Inserts the number into the available list of numbers. 
        /// </summary>
		private void IncludeNumber(string Number)
		{
            Nos.ItemByValue(Convert.ToInt32(Number)).Active = true;
        }

        #endregion

    }

    /// <summary>
    /// KeyDown Event Handler
    /// </summary>
    public delegate void tbFilledEventHandler(object sender, KeyDownEventArgs e);
    public delegate void tbClearedEventHandler(object sender, KeyDownEventArgs e);
    /// <summary>
    /// Invalid starts false; box and grid handlers set it to veto the digit.
    /// </summary>
    public class KeyDownEventArgs : EventArgs
    {
        /// <summary>
        /// A value sent to the calling object to declare the value used is invalid according to the rules by being already present.
        /// </summary>
        private bool _Invalid;
        private string _newNumber;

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
        public string NewNumber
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
    }
}
