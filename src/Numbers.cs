using System.Collections;

namespace Sudoku.Controls
{
	/// <summary>
	/// The nine digits, added so that digit n sits at index n - 1. ItemByValue relies on this
	/// order.
	/// </summary>
	internal class Numbers : CollectionBase
	{

        /// <summary>
        /// This Contructor sets up a collection of 9 numbers 1-9 for use in column and row validation
        /// </summary>
		internal Numbers()
		{
            //Create collection
            this.Add(new Number("1"));
            this.Add(new Number("2"));
            this.Add(new Number("3"));
            this.Add(new Number("4"));
            this.Add(new Number("5"));
            this.Add(new Number("6"));
            this.Add(new Number("7"));
            this.Add(new Number("8"));
            this.Add(new Number("9"));
        }

        /// <summary>
        /// Add the declared number to the collection
        /// </summary>
		public void Add(Number n)
		{
            List.Add(n);
        }

        /// <summary>
        /// Return the number object using the value given
        /// </summary>
		public Number ItemByValue(int Value)
		{
            // Shift to a zero-based index: ItemByValue(5) reads List[4], the "5" entry. Values
            // outside 1 to 9 throw in the List indexer.
            Value = Value - 1;
            return (Number)(List[Value]);
        }


    }
}
