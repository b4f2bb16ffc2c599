/*
 * Holds 66 arrays of bacteria, reached through the indexer by the numbers -2 to 63, shifted by 2
 * onto the zero-based array.
 */
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class BacteriaGrid
    {
        public OffsetBacteryArray66[] NullBasedArray;

        [IndexerName("index")]
        internal OffsetBacteryArray66 this[int param]
        {
            get
            {
                return NullBasedArray[param + 2];
            }
        }

        public BacteriaGrid()
        {
            NullBasedArray = new OffsetBacteryArray66[65 + 1];
            int row;
            row = -2;
            while (true)
            {
                NullBasedArray[row + 2] = new OffsetBacteryArray66();
                // Checked after the store, so the last entry, 63, is filled too.
                if (!(row < 63))
                    break;
                row++;
            }
        }
    }
}
