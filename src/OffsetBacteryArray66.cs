/*
 * Wraps a 66-slot array of bactery references behind an indexer that accepts -2 through 63, adding
 * two to each index to reach the zero-based backing array. Clone, enumeration and both equality
 * operators work on the backing array directly. Equality compares which objects occupy the slots,
 * not what those bactery objects contain.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace lifeisfree
{
    public sealed partial class OffsetBacteryArray66 : IEnumerable, IEnumerable<bactery>
    {
        /// <summary>
        /// The constructor allocates 66 slots. The field is public and can be reassigned, so the
        /// indexer, Clone and the operators all assume callers keep that length.
        /// </summary>
        public bactery[] NullBasedArray;

        [IndexerName("index")]
        internal bactery this[int param]
        {
            // Index -2 reads slot 0 and index 63 reads slot 65. Index -3 or 64 throws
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

        public OffsetBacteryArray66()
        {
            NullBasedArray = new bactery[65 + 1];
        }

        /// <summary>
        /// This is a shallow copy. The clone's slots point at the same bactery objects, so changing
        /// a bactery through the clone also changes it here.
        /// </summary>
        public OffsetBacteryArray66 Clone()
        {
            OffsetBacteryArray66 arrayClone;
            arrayClone = new OffsetBacteryArray66();
            Array.Copy(NullBasedArray, arrayClone.NullBasedArray, 65 + 1);
            return arrayClone;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        /// <summary>
        /// Enumerates the raw slots starting at slot 0, null entries included, without applying the
        /// index shift.
        /// </summary>
        public System.Collections.Generic.IEnumerator<bactery> GetEnumerator()
        {
            return ((IEnumerable<bactery>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise the result is true only
        /// when each of the 66 slots holds the same object, or null in both.
        /// </summary>
        public static bool operator ==(OffsetBacteryArray66 a, OffsetBacteryArray66 b)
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
            while (param <= 65);
            return true;
        }

        /// <summary>
        /// Mirrors ==, returning true at the first slot whose references differ.
        /// </summary>
        public static bool operator !=(OffsetBacteryArray66 a, OffsetBacteryArray66 b)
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
            while (param <= 65);
            return false;
        }
    }
}
