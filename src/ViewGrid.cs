/*
 * Holds sixty rectangle rows built in the constructor, so none start null, and exposes them
 * through a 1-based indexer shifting row n to slot n-1.
 */
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class ViewGrid
    {
        public OneBasedRectangleArray60[] NullBasedArray;

        [IndexerName("index")]
        internal OneBasedRectangleArray60 this[int param]
        {
            get
            {
                // Row 60 reads slot 59; row 0 or 61 throws IndexOutOfRangeException.
                return NullBasedArray[param - 1];
            }
        }

        public ViewGrid()
        {
            NullBasedArray = new OneBasedRectangleArray60[59 + 1];
            int row;
            row = 1;
            while (true)
            {
                NullBasedArray[row - 1] = new OneBasedRectangleArray60();
                // The exit check follows the store, so slot 59 gets filled too.
                if (!(row < 60))
                    break;
                row++;
            }
        }
    }
}
