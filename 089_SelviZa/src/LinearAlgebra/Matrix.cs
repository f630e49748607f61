/*
 * Holds a rows-by-columns grid of doubles in one flat array, with every cell starting at the
 * constructor's fill value.
 */
namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// A dense matrix of any size, stored row by row.
	/// </summary>
	public class Matrix
	{
		private readonly double[] _ValueArray;
		private readonly int _Rows;
		private readonly int _Columns;

		public Matrix(int rows, int columns)
			: this(rows, columns, 0.0)
		{
		}

		public Matrix(int rows, int columns, double value)
		{
			_Rows = rows;
			_Columns = columns;
			_ValueArray = new double[rows * columns];
			for (int i = 0; i < _ValueArray.Length; i++)
				_ValueArray[i] = value;
		}

		public int Rows
		{
			get { return _Rows; }
		}

		public int Columns
		{
			get { return _Columns; }
		}

		public double this[int row, int column]
		{
			// The flat index is row * Columns + column, so cell [1,2] of a 2x3 matrix is element
			// 5.
			get { return _ValueArray[row * _Columns + column]; }
			set { _ValueArray[row * _Columns + column] = value; }
		}
	}
}
