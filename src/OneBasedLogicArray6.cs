/*
 * Holds six int arrays that the indexer reaches by the numbers 1 to 6, subtracting 1 to land on
 * the zero-based array; the constructor fills every slot.
 */
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class OneBasedLogicArray6
    {
        public OneBasedIntArray9A[] NullBasedArray;

        [IndexerName("index")]
        internal OneBasedIntArray9A this[int param]
        {
            get
            {
                return NullBasedArray[param - 1];
            }
        }

        public OneBasedLogicArray6()
        {
            NullBasedArray = new OneBasedIntArray9A[5 + 1];
            int slot;
            slot = 1;
            while (true)
            {
                NullBasedArray[slot - 1] = new OneBasedIntArray9A();
                // Checked after the store, so slot 6 is filled too.
                if (!(slot < 6))
                    break;
                slot++;
            }
        }
    }
}
