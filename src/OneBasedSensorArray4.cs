/*
 * Holds four sensor objects that the indexer reaches by the numbers 1 to 4, subtracting 1 to land
 * on the zero-based array.
 */
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class OneBasedSensorArray4
    {
        public sensor[] NullBasedArray;

        [IndexerName("index")]
        internal sensor this[int param]
        {
            get
            {
                return NullBasedArray[param - 1];
            }
        }

        public OneBasedSensorArray4()
        {
            NullBasedArray = new sensor[3 + 1];
            int slot;
            slot = 1;
            while (true)
            {
                NullBasedArray[slot - 1] = new sensor();
                // Checked after the store, so slot 4 gets its sensor too.
                if (!(slot < 4))
                    break;
                slot++;
            }
        }
    }
}
