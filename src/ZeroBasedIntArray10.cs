/*
 * Wraps a 10-element int array behind a zero-based indexer; subtracting zero leaves the index
 * unchanged, so positions 0 through 9 map straight to slots 0 through 9. Clone copies the values
 * into a fresh instance, enumeration yields the slots in order, and the operators compare the
 * arrays element by element.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class ZeroBasedIntArray10 : IEnumerable, IEnumerable<int>
    {
        /// <summary>
        /// The constructor allocates ten ints, all zero. The indexer and operators assume that
        /// length.
        /// </summary>
        public int[] NullBasedArray;

        [IndexerName("index")]
        internal int this[int param]
        {
            // Index 0 reads slot 0 and index 9 reads slot 9. Index -1 or 10 throws
            // IndexOutOfRangeException.
            get
            {
                return NullBasedArray[param - 0];
            }
            set
            {
                NullBasedArray[param - 0] = value;
            }
        }

        public ZeroBasedIntArray10()
        {
            NullBasedArray = new int[9 + 1];
        }

        /// <summary>
        /// The ten values are copied, so the clone and the original change independently.
        /// </summary>
        public ZeroBasedIntArray10 Clone()
        {
            ZeroBasedIntArray10 arrayClone;
            arrayClone = new ZeroBasedIntArray10();
            Array.Copy(NullBasedArray, arrayClone.NullBasedArray, 9 + 1);
            return arrayClone;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        public System.Collections.Generic.IEnumerator<int> GetEnumerator()
        {
            return ((IEnumerable<int>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise all ten values must
        /// match, and false is returned at the first difference.
        /// </summary>
        public static bool operator ==(ZeroBasedIntArray10 a, ZeroBasedIntArray10 b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return ReferenceEquals(a, b);
            int param;
            param = 0;
            do 
            {
                if (a.NullBasedArray[param] != b.NullBasedArray[param])
                    return false;
                param = param + 1;
            }
            while (param < 9 + 1);
            return true;
        }

        /// <summary>
        /// Negation of ==, true at the first differing value.
        /// </summary>
        public static bool operator !=(ZeroBasedIntArray10 a, ZeroBasedIntArray10 b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return !ReferenceEquals(a, b);
            int param;
            param = 0;
            do 
            {
                if (a.NullBasedArray[param] != b.NullBasedArray[param])
                    return true;
                param = param + 1;
            }
            while (param < 9 + 1);
            return false;
        }
    }
}
