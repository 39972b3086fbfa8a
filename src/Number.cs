/*
 * Holds one digit's text and whether a cell still offers it.
 */
namespace Sudoku.Controls
{
	internal class Number
	{
        public string Value;
        public bool Active;

		public Number(string Value)
		{
            this.Value = Value;
            this.Active = true;
        }
    }
}
