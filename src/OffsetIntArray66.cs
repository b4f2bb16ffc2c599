/*
 * Wraps a 66-element int array behind an indexer that accepts -2 through 63, adding two to each
 * index to reach the zero-based backing array. Clone copies the values into a fresh instance,
 * enumeration walks the raw slots, and the operators compare the two arrays value by value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class OffsetIntArray66 : IEnumerable, IEnumerable<int>
    {
        /// <summary>
        /// The constructor allocates 66 ints, all zero. The indexer and operators rely on that
        /// length.
        /// </summary>
        public int[] NullBasedArray;

        [IndexerName("index")]
        internal int this[int param]
        {
            // Index -2 reads slot 0 and index 63 reads slot 65. Anything outside -2..63 throws
            // IndexOutOfRangeException.
            get
            {
                return NullBasedArray[param + 2];
            }
            set
            {
                NullBasedArray[param + 2] = value;
            }
        }

        public OffsetIntArray66()
        {
            NullBasedArray = new int[65 + 1];
        }

        /// <summary>
        /// The ints are copied by value, so the clone and the original change independently.
        /// </summary>
        public OffsetIntArray66 Clone()
        {
            OffsetIntArray66 arrayClone;
            arrayClone = new OffsetIntArray66();
            Array.Copy(NullBasedArray, arrayClone.NullBasedArray, 65 + 1);
            return arrayClone;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        /// <summary>
        /// Yields the slots in order without the shift, so the first item is the value at index -2.
        /// </summary>
        public System.Collections.Generic.IEnumerator<int> GetEnumerator()
        {
            return ((IEnumerable<int>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Both null gives true and exactly one null gives false. Otherwise all 66 values must
        /// match, and the loop returns false at the first difference.
        /// </summary>
        public static bool operator ==(OffsetIntArray66 a, OffsetIntArray66 b)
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
            while (param <= 65);
            return true;
        }

        /// <summary>
        /// Exact negation of ==, returning true at the first differing value.
        /// </summary>
        public static bool operator !=(OffsetIntArray66 a, OffsetIntArray66 b)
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
            while (param <= 65);
            return false;
        }
    }
}
