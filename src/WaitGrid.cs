/*
 * Keeps sixty integer rows, each made up front by the constructor, and reads them through a
 * 1-based indexer where row n is slot n-1.
 */
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class WaitGrid
    {
        public OneBasedIntArray60[] NullBasedArray;

        [IndexerName("index")]
        internal OneBasedIntArray60 this[int param]
        {
            get
            {
                // Row 1 is slot 0; row 0 or 61 throws IndexOutOfRangeException.
                return NullBasedArray[param - 1];
            }
        }

        public WaitGrid()
        {
            NullBasedArray = new OneBasedIntArray60[59 + 1];
            int row;
            row = 1;
            while (true)
            {
                NullBasedArray[row - 1] = new OneBasedIntArray60();
                // The break comes after the store, so slot 59 is filled.
                if (!(row < 60))
                    break;
                row++;
            }
        }
    }
}
