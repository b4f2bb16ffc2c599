/*
 * Holds two row objects, all created in the constructor, and reads them through a 1-based indexer
 * that maps row n to slot n-1.
 */
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class StatGrid
    {
        public OneBasedIntArray100[] NullBasedArray;

        [IndexerName("index")]
        internal OneBasedIntArray100 this[int param]
        {
            get
            {
                // Row 1 reads slot 0; row 0 or 3 throws IndexOutOfRangeException.
                return NullBasedArray[param - 1];
            }
        }

        public StatGrid()
        {
            NullBasedArray = new OneBasedIntArray100[1 + 1];
            int row;
            row = 1;
            while (true)
            {
                NullBasedArray[row - 1] = new OneBasedIntArray100();
                // Testing after the store means row 2 is filled before the loop stops.
                if (!(row < 2))
                    break;
                row++;
            }
        }
    }
}
