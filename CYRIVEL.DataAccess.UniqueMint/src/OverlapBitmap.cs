using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint
{
    /// <summary>
    /// A bitmap to implement a querydata structure to detect overlapping rectangles.
    /// </summary>
    /// <remarks>
    /// Given a bunch of possibly overlapping rectangles, like
    /// <code>
    ///     0 1 2 3 4 5 6
    ///     +-------+       top = 1, bottom = 5,
    ///       +---------+   left = 2, right = 9.
    /// </code>
    /// this <see langword="class"/> creates something like a defragmented image of them by
    /// splitting the rectangles up into smaller rectangles, so they don't overlap anymore.
    /// <code>
    ///     0 1 2 3 4 5 6 7 8 9 (horizontal index)
    ///       |     ||      |
    ///     +-------+
    /// 1---| 1 || 1 |--
    ///       +---------+
    /// 3---| 2 || 3 |  |--
    /// 4---| 2 || 3 |  |--
    /// 5---+---++---------+
    ///     | 6 || 7 |  |  |--
    ///     +---++------+  |--
    ///     |         |--
    ///     +--------+
    /// 
    ///     0 1 2 3 4 6 7 8 9 (vertical index)
    /// </code>
    ///       <p/>
    ///       <ul>
    ///          <li>index 1 is the original rectangle (1/1) to (5/6)</li>
    ///          <li>index 2 is the original rectangle (1/5) to (3/8)</li>
    ///          <li>indices 3 and 4 are parts of the original rectangle (2/1)(9/8)</li>
    ///          <li>indices 5, 6 and 7 are the overlap area of the two rectangles.</li>
    ///       </ul>
    ///       <p/>
    /// </remarks>
    public class OverlapBitmap
    {
        // row (top bottom) /
        // column (left right) /
        // color
        private readonly List<Row> _rows = new List<Row>( );

        /// <summary>
        /// Both border lists are kept sorted ascending so BinarySearch works. _rowBorders always
        /// has as many entries as _rows, and _columnBorders as many as each row's Columns. Cell k
        /// covers the span that ends at border k.
        /// </summary>
        private readonly List<int> _rowBorders = new List<int>( );
        private readonly List<int> _columnBorders = new List<int>( );
        /// <summary>
        /// The shadow only extends the east and south edges. West and north are zero, so left and
        /// top stay where they are.
        /// </summary>
        private const int SHADOW_EAST = 4;
        private const int SHADOW_SOUTH = 4;
        private const int SHADOW_WEST = 0;
        private const int SHADOW_NORTH = 0;
        /// <summary>
        /// Zero means unpainted. The first rectangle on empty ground therefore gets colour 1.
        /// </summary>
        private const uint DEFAULT_COLOR = 0;
        /// <summary>
        /// The constructor.
        /// </summary>
        public OverlapBitmap() 
        {
            // One cell with the Int32.MaxValue sentinel border on each axis. Any coordinate below
            // the sentinel is inserted before it, so AssertRowExists and Row.Insert always find an
            // existing cell to copy.
            _rows.Add(new Row(new uint[1]));
            _rowBorders.Add(Int32.MaxValue);
            _columnBorders.Add(Int32.MaxValue);
        }
        /// <summary>
        /// Same as <see cref="AddRectangle(int, int, int, int)"/>. Except that it also adds a shadow South East from every rectangle.
        /// left will not be increased.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <returns></returns>
        public uint AddRectangleWithShadow(int left, int right, int top, int bottom)
        {
            // Example: (0, 10, 0, 20) becomes (0, 14, 0, 24).
            right+=SHADOW_EAST;
            bottom+=SHADOW_SOUTH;
            left = left;
            top = top;
            return AddRectangle(left, right, top, bottom);
        }
        /// <summary>
        /// Adds a rectangle to the bitmap and returns a color for it.
        /// </summary>
        /// <param name="left">Left border of the rectangle</param>
        /// <param name="right">Right border</param>
        /// <param name="top">Upper border</param>
        /// <param name="bottom">Bottom border</param>
        /// <returns>A value that is different than the value of any other rectangle defined prior
        /// to this one</returns>
        public uint AddRectangle(int left, int right, int top, int bottom)
        {
            // If the rectangle's borders do not exist, add them
            AssertColumnExists(left);
            // All four borders must be inserted before any index is read. Each insert shifts the
            // indices of later borders, so earlier lookups would go stale.
            AssertColumnExists(right);
            AssertRowExists(top);
            AssertRowExists(bottom);

            // Get the indices of the new borders
            GetIndex(_columnBorders, left, out var unused, out var x1);
            // The second out value is found index + 1, so painting covers cells idx(left)+1
            // through idx(right). Those are exactly the cells between the two borders.
            GetIndex(_columnBorders, right, out unused, out var x3);
            GetIndex(_rowBorders, top, out unused, out var y1);
            GetIndex(_rowBorders, bottom, out unused, out var y3);

            // Find the maximum color value that the new rectangle overlaps
            uint newColor = DEFAULT_COLOR;
            // If left >= right or top >= bottom, these loops do not run. The rectangle then gets
            // colour 1 and nothing is painted.
            for ( int i = x1; i < x3; i++ )
            {
                for ( int j = y1; j < y3; j++ )
                {
                    // Only the cells this rectangle covers count. The result is unique against
                    // overlapped rectangles, not against every earlier one.
                    newColor = Math.Max(newColor, GetColorAt(i, j));
                }
            }
            // ... and add one to it, so this rectangle has a different color than any other rectangle
            // created before
            newColor++;

            // Paint the new color
            SetColorToAll(x1, x3, y1, y3, newColor);

            // Example: on an empty bitmap the first rectangle returns 1. A second rectangle that
            // overlaps it returns 2, and a third that overlaps only the second returns 3.
            return newColor;
        }

        /// <summary>
        /// For test purposes.
        /// </summary>
        /// <param name="horizontal"></param>
        /// <param name="vertical"></param>
        /// <returns></returns>
        public uint GetColor(int horizontal, int vertical)
        {
            // The first out value is the row index and the second is the column index, which is
            // why the arguments look swapped here.
            GetIndex(horizontal, vertical, out var vIdx, out var hIdx);
            return _rows[vIdx].Columns[hIdx];
        }
        /// <summary>
        /// Sets the a color to all fields in the rectangle left, right, top and bottom.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="newColor"></param>
        private void SetColorToAll(int left, int right, int top, int bottom, uint newColor)
        {
            // Right and bottom are exclusive cell indices, matching the loops in AddRectangle.
            for ( int horizontal = left; horizontal < right; horizontal++ )
            {
                for ( int vertical = top; vertical < bottom; vertical++ )
                {
                    SetColor(horizontal, vertical, newColor);
                }
            }
        }

        private uint GetColorAt(int horizontal, int vertical)
        {
            return _rows[vertical].Columns[horizontal];
        }
        private uint SetColor(int horizontal, int vertical, uint color)
        {
            return _rows[vertical].Columns[horizontal] = color;
        }

        /// <summary>
        /// Converts the vertical/horizontal points into indices in the _rows list and
        /// the columns of the selected row.
        /// </summary>
        /// <remarks>
        /// If horizontal/vertical is within a rectangle, GetIndex will get the
        /// rectangle's indices. If it is someplace in between 
        /// rectangles, the indices of the rectangle with the lowest color
        /// value will be output.
        /// </remarks>
        /// <param name="horizontal"></param>
        /// <param name="vertical"></param>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        private void GetIndex(int horizontal, int vertical, out int index1, out int index2)
        {
            // A coordinate that sits exactly on a border yields two neighbouring cells per axis. A
            // coordinate between borders yields the same cell twice.
            GetIndex(_rowBorders, vertical, out var yIdx, out var yIdx2);
            GetIndex(_columnBorders, horizontal, out var xIdx, out var xIdx2);

            var left = _rows[yIdx].Columns[xIdx];
            var right = _rows[yIdx].Columns[xIdx2];

            var upper = _rows[yIdx2].Columns[xIdx];
            var lower = _rows[yIdx2].Columns[xIdx2];

            var minLeftAndRight = Math.Min(left, right);
            var minUpperAndLower = Math.Min(upper, lower);

            // Despite its name, this is the lowest colour among the up to four candidate cells.
            var max = Math.Min(minLeftAndRight, minUpperAndLower);

            // Ties resolve in the order left, right, upper, lower, so the result is deterministic.
            if ( left == max )
            {
                index1 = yIdx;
                index2 = xIdx;
            }
            else if ( right == max )
            {
                index1 = yIdx;
                index2 = xIdx2;
            }
            else if ( upper == max )
            {
                index1 = yIdx2;
                index2 = xIdx;
            }
            else
            {
                index1 = yIdx2;
                index2 = xIdx2;
            }
        }

        /// <summary>
        /// Get the indices for the border <paramref name="index"/> in the list <paramref name="from"/>.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="index"></param>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        private void GetIndex(List<int> from, int index, out int index1, out int index2)
        {
            // If the value is found at i, the result is (i, i + 1): the cells on either side of
            // that border. If it is not found, both results are the insertion point, which is the
            // cell that contains the value.
            var searchRes = from.BinarySearch(index);
            if ( searchRes < 0 )
            {
                index1 = ~searchRes;
                index2 = ~searchRes;
                return;
            }

            index1 = searchRes;
            index2 = searchRes + 1;
        }

        private void AssertColumnExists(int column)
        {
            var columnIdx = _columnBorders.BinarySearch(column);
            if ( columnIdx < 0 )
            {
                // Each row's cell at the split point is duplicated, so both halves keep the colour
                // the undivided cell had.
                _columnBorders.Insert(~columnIdx, column);

                foreach ( var row in _rows )
                {
                    row.Insert(~columnIdx);
                }
            }
        }

        private void AssertRowExists(int row)
        {
            var rowIdx = _rowBorders.BinarySearch(row);
            if ( rowIdx < 0 )
            {
                // The split row is copied, not shared, so later painting of one half leaves the
                // other unchanged. The index stays in range because of the MaxValue sentinel row.
                _rowBorders.Insert(~rowIdx, row);

                var oldRow = _rows[~rowIdx];
                var copyOfOldRow = new Row(oldRow.Columns);
                _rows.Insert(~rowIdx, copyOfOldRow);
            }
        }

        /// <summary>
        /// A horizontal strip of cell colours, indexed by column.
        /// </summary>
        private class Row
        {
            public readonly List<uint> Columns;

            public void Insert(int c)
            {
                // Splitting a column duplicates its colour. The new cell is inserted in front and
                // holds the same value.
                var orig = Columns[c];
                Columns.Insert(c, orig);
            }

            /// <summary>
            /// Copies the values element by element, so two rows never share one list.
            /// </summary>
            public Row(ICollection<uint> columnCount)
            {
                Columns = new List<uint>(columnCount.Count);
                foreach ( var c in columnCount )
                    Columns.Add(c);
            }
        }
    }
}
