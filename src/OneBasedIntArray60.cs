/*
 * Wraps a 60-element int array behind a one-based indexer, mapping positions 1 through 60 onto
 * slots 0 through 59. Clone copies the values into a fresh instance, enumeration yields the slots
 * in order, and the operators compare the two arrays element by element.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class OneBasedIntArray60 : IEnumerable, IEnumerable<int>
    {
        /// <summary>
        /// The constructor allocates 60 ints, all zero. The indexer and operators assume that
        /// length.
        /// </summary>
        public int[] NullBasedArray;

        [IndexerName("index")]
        internal int this[int param]
        {
            // Position 1 reads slot 0 and position 60 reads slot 59. Position 0 or 61 throws
            // IndexOutOfRangeException.
            get
            {
                return NullBasedArray[param - 1];
            }
            set
            {
                NullBasedArray[param - 1] = value;
            }
        }

        public OneBasedIntArray60()
        {
            NullBasedArray = new int[59 + 1];
        }

        /// <summary>
        /// All 60 values are copied, so the clone and the original change independently.
        /// </summary>
        public OneBasedIntArray60 Clone()
        {
            OneBasedIntArray60 arrayClone;
            arrayClone = new OneBasedIntArray60();
            Array.Copy(NullBasedArray, arrayClone.NullBasedArray, 59 + 1);
            return arrayClone;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        /// <summary>
        /// Enumeration starts at slot 0, so the first item is position 1.
        /// </summary>
        public System.Collections.Generic.IEnumerator<int> GetEnumerator()
        {
            return ((IEnumerable<int>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise all 60 values must match,
        /// and false is returned at the first difference.
        /// </summary>
        public static bool operator ==(OneBasedIntArray60 a, OneBasedIntArray60 b)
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
            while (param < 59 + 1);
            return true;
        }

        /// <summary>
        /// Negation of ==, true at the first differing value.
        /// </summary>
        public static bool operator !=(OneBasedIntArray60 a, OneBasedIntArray60 b)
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
            while (param < 59 + 1);
            return false;
        }
    }
}
