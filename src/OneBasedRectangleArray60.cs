/*
 * Wraps a 60-slot array of RectangleABC references behind a one-based indexer, mapping positions 1
 * through 60 onto slots 0 through 59. Clone, enumeration and the operators work on the backing
 * array directly. Equality asks whether the same rectangle objects sit in the same slots, not
 * whether the rectangles look alike.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using ABCObjects;

namespace lifeisfree
{
    public sealed partial class OneBasedRectangleArray60 : IEnumerable, IEnumerable<RectangleABC>
    {
        /// <summary>
        /// The constructor allocates 60 slots, all null. The indexer and operators assume that
        /// length.
        /// </summary>
        public RectangleABC[] NullBasedArray;

        [IndexerName("index")]
        internal RectangleABC this[int param]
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

        public OneBasedRectangleArray60()
        {
            NullBasedArray = new RectangleABC[59 + 1];
        }

        /// <summary>
        /// This is a shallow copy. Both instances then hold the same RectangleABC objects, so
        /// changing a rectangle through one is visible through the other.
        /// </summary>
        public OneBasedRectangleArray60 Clone()
        {
            OneBasedRectangleArray60 arrayClone;
            arrayClone = new OneBasedRectangleArray60();
            Array.Copy(NullBasedArray, arrayClone.NullBasedArray, 59 + 1);
            return arrayClone;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        /// <summary>
        /// Yields the slots in order from position 1, empty slots included as null.
        /// </summary>
        public System.Collections.Generic.IEnumerator<RectangleABC> GetEnumerator()
        {
            return ((IEnumerable<RectangleABC>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise each of the 60 slots must
        /// hold the same object, or null in both.
        /// </summary>
        public static bool operator ==(OneBasedRectangleArray60 a, OneBasedRectangleArray60 b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return ReferenceEquals(a, b);
            int param;
            param = 0;
            do 
            {
                if (!ReferenceEquals(a.NullBasedArray[param], b.NullBasedArray[param]))
                    return false;
                param = param + 1;
            }
            while (param < 59 + 1);
            return true;
        }

        /// <summary>
        /// Negation of ==, true at the first slot whose references differ.
        /// </summary>
        public static bool operator !=(OneBasedRectangleArray60 a, OneBasedRectangleArray60 b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return !ReferenceEquals(a, b);
            int param;
            param = 0;
            do 
            {
                if (!ReferenceEquals(a.NullBasedArray[param], b.NullBasedArray[param]))
                    return true;
                param = param + 1;
            }
            while (param < 59 + 1);
            return false;
        }
    }
}
