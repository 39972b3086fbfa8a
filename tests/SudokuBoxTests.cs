using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sudoku.Controls.Tests
{
	/// <summary>
	/// Each test builds a real SudokuBox and types into its cells through their own OnKeyDown.
	/// </summary>
	public class SudokuBoxTests
	{
		/// <summary>
		/// The cell at an inner row and column of the block at a block row and column, found
		/// through the control tree that the board's InitializeComponent builds.
		/// </summary>
		private static TextButton Cell(SudokuBox Box, int BlockRow, int BlockColumn, int Row, int Column)
		{
			foreach (Square FoundSquare in Box.Controls)
			{
				if (FoundSquare.Row == BlockRow && FoundSquare.Column == BlockColumn)
				{
					foreach (TextButton FoundTextButton in FoundSquare.SquareTextButtons)
					{
						if (FoundTextButton.Row == Row && FoundTextButton.Column == Column) return FoundTextButton;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Delivers a key to the cell as Windows Forms does, through its OnKeyDown.
		/// </summary>
		private static void Press(TextButton Cell, Keys Key)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Cell, new object[] { new KeyEventArgs(Key) });
		}

		[Fact]
		public void BoardHoldsNineBlocksOfNineCellsAndKeepsItsSize()
		{
			using (SudokuBox Box = new SudokuBox())
			{
				HashSet<string> Positions = new HashSet<string>();
				foreach (Square FoundSquare in Box.Controls)
				{
					foreach (TextButton FoundTextButton in FoundSquare.SquareTextButtons)
					{
						Positions.Add(string.Format("{0}{1}{2}{3}", FoundSquare.Row, FoundSquare.Column, FoundTextButton.Row, FoundTextButton.Column));
					}
				}
				Assert.Equal(81, Positions.Count);

				Box.Size = new System.Drawing.Size(500, 200);
				Assert.Equal(new System.Drawing.Size(384, 368), Box.Size);
			}
		}

		[Theory]
		[InlineData(Keys.D1, "1")]
		[InlineData(Keys.D9, "9")]
		[InlineData(Keys.NumPad1, "1")]
		[InlineData(Keys.NumPad9, "9")]
		public void DigitKeyFillsAnEmptyCell(Keys Key, string Digit)
		{
			using (SudokuBox Box = new SudokuBox())
			{
				TextButton Target = Cell(Box, 1, 1, 1, 1);
				Press(Target, Key);
				Assert.Equal(Digit, Target.Number);
			}
		}

		[Fact]
		public void AnotherDigitReplacesTheOldOneAndFreesIt()
		{
			using (SudokuBox Box = new SudokuBox())
			{
				TextButton Target = Cell(Box, 1, 1, 1, 1);
				Press(Target, Keys.D5);
				Press(Target, Keys.D7);
				Assert.Equal("7", Target.Number);

				TextButton Neighbour = Cell(Box, 1, 1, 0, 0);
				Press(Neighbour, Keys.D5);
				Assert.Equal("5", Neighbour.Number);
			}
		}

		/// <summary>
		/// A 5 stands at board row 4, column 5. The target holds 3 and is then given 5.
		/// </summary>
		[Theory]
		[InlineData(1, 1, 0, 0, "3")] // same block
		[InlineData(1, 0, 1, 0, "3")] // same board row, another block
		[InlineData(2, 1, 0, 2, "3")] // same board column, another block
		[InlineData(0, 0, 1, 2, "5")] // another block, row and column
		public void DigitIsRefusedWhereBlockRowOrColumnHoldsIt(int BlockRow, int BlockColumn, int Row, int Column, string Expected)
		{
			using (SudokuBox Box = new SudokuBox())
			{
				Press(Cell(Box, 1, 1, 1, 2), Keys.D5);
				TextButton Target = Cell(Box, BlockRow, BlockColumn, Row, Column);
				Press(Target, Keys.D3);
				Press(Target, Keys.D5);
				Assert.Equal(Expected, Target.Number);
			}
		}

		[Theory]
		[InlineData(Keys.Back)]
		[InlineData(Keys.Delete)]
		public void ClearingEmptiesTheCellAndFreesItsDigit(Keys Key)
		{
			using (SudokuBox Box = new SudokuBox())
			{
				TextButton Target = Cell(Box, 1, 1, 1, 2);
				Press(Target, Keys.D5);
				Press(Target, Key);
				Assert.Equal(string.Empty, Target.Number);

				TextButton[] Others = { Cell(Box, 1, 1, 0, 0), Cell(Box, 1, 0, 1, 0), Cell(Box, 2, 1, 0, 2) };
				foreach (TextButton Other in Others)
				{
					Press(Other, Keys.D5);
					Assert.Equal("5", Other.Number);
					Press(Other, Key);
				}
				Press(Target, Keys.D5);
				Assert.Equal("5", Target.Number);
			}
		}

		[Theory]
		[InlineData(Keys.D0)]
		[InlineData(Keys.NumPad0)]
		[InlineData(Keys.Multiply)]
		[InlineData(Keys.A)]
		public void KeyOutsideOneToNineChangesNothing(Keys Key)
		{
			using (SudokuBox Box = new SudokuBox())
			{
				TextButton Target = Cell(Box, 0, 0, 0, 0);
				Press(Target, Keys.D5);
				Press(Target, Key);
				Assert.Equal("5", Target.Number);
			}
		}

		[Fact]
		public void ClearingAnEmptyCellChangesNothing()
		{
			using (SudokuBox Box = new SudokuBox())
			{
				TextButton Target = Cell(Box, 0, 0, 0, 0);
				Press(Target, Keys.Delete);
				Assert.Equal(string.Empty, Target.Number);
			}
		}
	}
}
