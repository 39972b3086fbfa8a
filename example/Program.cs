using System;
using System.Windows.Forms;
using Sudoku.Controls;

namespace Sudoku.Example
{
	/// <summary>
	/// The library's example host: one form that holds one SudokuBox.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			SudokuBox Board = new SudokuBox();
			Form HostForm = new Form();
			HostForm.ClientSize = Board.Size;
			HostForm.Controls.Add(Board);
			Application.Run(HostForm);
		}
	}
}
