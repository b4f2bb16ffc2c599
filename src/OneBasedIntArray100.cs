/*
 * Wraps a 100-element int array behind a one-based indexer, mapping positions 1 through 100 onto
 * backing slots 0 through 99. Clone copies the values into a fresh instance, enumeration walks the
 * backing array from slot 0, and the operators compare the arrays element by element.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class OneBasedIntArray100 : IEnumerable, IEnumerable<int>
    {
        /// <summary>
        /// The constructor allocates 100 ints, all zero. The indexer and operators rely on that
        /// length.
        /// </summary>
        public int[] NullBasedArray;

        [IndexerName("index")]
        internal int this[int param]
        {
            // Position 1 reads slot 0 and position 100 reads slot 99. Position 0 or 101 throws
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

        public OneBasedIntArray100()
        {
            NullBasedArray = new int[100];
        }

        /// <summary>
        /// The values are copied, so later writes to the clone leave this instance unchanged.
        /// </summary>
        public OneBasedIntArray100 Clone()
        {
            OneBasedIntArray100 arrayClone;
            arrayClone = new OneBasedIntArray100();
            Array.Copy(NullBasedArray, arrayClone.NullBasedArray, 100);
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
        /// Both null gives true and exactly one null gives false. Otherwise the result is true only
        /// when all 100 values match, and false is returned at the first difference.
        /// </summary>
        public static bool operator ==(OneBasedIntArray100 a, OneBasedIntArray100 b)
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
            while (param < 100);
            return true;
        }

        /// <summary>
        /// Negation of ==, returning true as soon as one position differs.
        /// </summary>
        public static bool operator !=(OneBasedIntArray100 a, OneBasedIntArray100 b)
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
            while (param < 100);
            return false;
        }
    }
}
