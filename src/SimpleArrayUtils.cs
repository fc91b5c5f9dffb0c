/*
 * Keeps a destination array in step with a source array, copying only when their contents differ,
 * for double, bool, the unsigned and signed integer types, byte, string, DictionaryElement and
 * DictionaryProperty. Each CopyArrayValueAsNeeded overload first asks the matching
 * ValueCompareTwoArray overload whether source and destination already hold equal values; only if
 * they do not does it replace the destination and report true. GetArrayValueDataCopy builds on
 * this by copying into a fresh null reference, which forces the copy to happen. The comparison
 * treats a null on either side as unequal, and this choice drives how nulls flow through both copy
 * paths.
 */
namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Stateless helper: every member is static and works only on the arrays passed in.
    /// </summary>
    internal class SimpleArrayUtils
    {
        /// <summary>
        /// Returns true only when destination was reassigned to a new array; the existing
        /// destination array is never written into, so other holders of the old reference still see
        /// the old values.
        /// </summary>
        public static bool CopyArrayValueAsNeeded(ref double[] destination, ref double[] toCopy)
        {
            // The source goes first in the comparison; any null, a length mismatch or a differing
            // element all lead into the copy branch.
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                // A null source does not leave destination null: it becomes a new empty array, so
                // after a true return destination is never null.
                if (toCopy == null)
                {
                    destination = new double[0];
                }
                else
                {
                    // Clone gives a new array with the same element values, so later edits to
                    // toCopy's slots do not reach destination. Example: destination {1.0, 2.0} and
                    // toCopy {1.0, 3.0} differ at index 1, so destination becomes a new {1.0, 3.0}
                    // and the method returns true.
                    destination = toCopy.Clone() as double[];
                }
                // Also reached when both arrays are null, or when toCopy is null and destination
                // is already empty, because the comparison rejects any null; the result is a fresh
                // empty array and a true return.
                return true;
            }
            // Equal contents, including two empty non-null arrays, leave destination as the same
            // reference it was.
            return false;
        }

        /// <summary>
        /// Same logic as the double overload; bool values compare with == element by element.
        /// </summary>
        public static bool CopyArrayValueAsNeeded(ref bool[] destination, ref bool[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new bool[0];
                }
                else
                {
                    destination = toCopy.Clone() as bool[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref ulong[] destination, ref ulong[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new ulong[0];
                }
                else
                {
                    destination = toCopy.Clone() as ulong[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref uint[] destination, ref uint[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new uint[0];
                }
                else
                {
                    destination = toCopy.Clone() as uint[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref ushort[] destination, ref ushort[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new ushort[0];
                }
                else
                {
                    destination = toCopy.Clone() as ushort[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref long[] destination, ref long[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new long[0];
                }
                else
                {
                    destination = toCopy.Clone() as long[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref int[] destination, ref int[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new int[0];
                }
                else
                {
                    destination = toCopy.Clone() as int[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref short[] destination, ref short[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new short[0];
                }
                else
                {
                    destination = toCopy.Clone() as short[];
                }
                return true;
            }
            return false;
        }

        public static bool CopyArrayValueAsNeeded(ref byte[] destination, ref byte[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new byte[0];
                }
                else
                {
                    destination = toCopy.Clone() as byte[];
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same logic as the numeric overloads; string elements compare with the string ==
        /// operator, which compares characters, so equal text in different string instances counts
        /// as unchanged.
        /// </summary>
        public static bool CopyArrayValueAsNeeded(ref string[] destination, ref string[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new string[0];
                }
                else
                {
                    // Clone copies the string references, not the strings; null elements stay
                    // null.
                    destination = toCopy.Clone() as string[];
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the Clone-based overloads, each slot of the new destination is built from its
        /// source element, and the equality test is delegated to DictionaryProperty.
        /// </summary>
        public static bool CopyArrayValueAsNeeded(ref DictionaryElement[] destination, ref DictionaryElement[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new DictionaryElement[0];
                }
                else
                {
                    // The new array has the same length as the source; a zero-length source gives
                    // an empty destination and the loop does not run.
                    destination = new DictionaryElement[toCopy.Length];
                    for (int i = 0; i < toCopy.Length; i++)
                    {
                        // Each element is passed to the DictionaryElement constructor that takes a
                        // DictionaryElement, so destination holds newly constructed objects rather
                        // than the source's references.
                        destination[i] = new DictionaryElement(toCopy[i]);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Element-wise copy like the DictionaryElement overload, with equality decided per element
        /// by DictionaryProperty.ValueCompareDictionaryProperty.
        /// </summary>
        public static bool CopyArrayValueAsNeeded(ref DictionaryProperty[] destination, ref DictionaryProperty[] toCopy)
        {
            if (!SimpleArrayUtils.ValueCompareTwoArray(ref toCopy, ref destination))
            {
                if (toCopy == null)
                {
                    destination = new DictionaryProperty[0];
                }
                else
                {
                    destination = new DictionaryProperty[toCopy.Length];
                    for (int i = 0; i < toCopy.Length; i++)
                    {
                        // A null slot in toCopy is passed straight to the DictionaryProperty
                        // constructor.
                        destination[i] = new DictionaryProperty(toCopy[i]);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns an independent copy of the array's values, or null for null input; unlike
        /// CopyArrayValueAsNeeded, a null source stays null instead of becoming an empty array.
        /// </summary>
        public static double[] GetArrayValueDataCopy(ref double[] toCopy)
        {
            if (toCopy == null)
            {
                // This early exit is what keeps null as null; without it the copy call below would
                // turn null into an empty array.
                return null;
            }
            // Starting from null makes the comparison fail, so the copy below always runs and
            // result is always a new array, even for an empty source.
            double[] result = null;
            // The bool return is ignored because, with result null, it is always true.
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static bool[] GetArrayValueDataCopy(ref bool[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            bool[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static ulong[] GetArrayValueDataCopy(ref ulong[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            ulong[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static uint[] GetArrayValueDataCopy(ref uint[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            uint[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static ushort[] GetArrayValueDataCopy(ref ushort[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            ushort[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static long[] GetArrayValueDataCopy(ref long[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            long[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static int[] GetArrayValueDataCopy(ref int[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            int[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static short[] GetArrayValueDataCopy(ref short[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            short[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static byte[] GetArrayValueDataCopy(ref byte[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            byte[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        /// <summary>
        /// Same as the double overload; the returned array holds the same string references as the
        /// source.
        /// </summary>
        public static string[] GetArrayValueDataCopy(ref string[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            string[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        /// <summary>
        /// Returns newly constructed DictionaryElement objects, one per source slot, via the
        /// element-wise copy path.
        /// </summary>
        public static DictionaryElement[] GetArrayValueDataCopy(ref DictionaryElement[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            DictionaryElement[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }

        public static DictionaryProperty[] GetArrayValueDataCopy(ref DictionaryProperty[] toCopy)
        {
            if (toCopy == null)
            {
                return null;
            }
            DictionaryProperty[] result = null;
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref result, ref toCopy);
            return result;
        }
 
        /// <summary>
        /// Value equality of two arrays: false if either is null (even both), false on differing
        /// lengths, true for two empty arrays, otherwise true only when every pair of elements is
        /// equal.
        /// </summary>
        internal static bool ValueCompareTwoArray(ref double[] left, ref double[] right)
        {
            // Treating null as never equal is what makes the CopyArrayValueAsNeeded overloads
            // replace a null destination.
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            // Returns before the loop for two empty arrays; the loop would give the same result,
            // since i == 0 == Length.
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            // Uses double ==, so an element that is NaN never equals itself and arrays containing
            // NaN always compare unequal, while 0.0 and -0.0 compare equal. Example: {1, 2, 3}
            // against {1, 5, 3} stops with i = 1.
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            // Reaching the end means no mismatch was found; in the example i = 1 is not 3, so the
            // result is false.
            return i == left.Length;
        }

        /// <summary>
        /// Same algorithm as the double overload, applied to bool values.
        /// </summary>
        internal static bool ValueCompareTwoArray(ref bool[] left, ref bool[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref ulong[] left, ref ulong[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref uint[] left, ref uint[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref ushort[] left, ref ushort[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref long[] left, ref long[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref int[] left, ref int[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref short[] left, ref short[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        internal static bool ValueCompareTwoArray(ref byte[] left, ref byte[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }

        /// <summary>
        /// Same algorithm applied to strings; two null elements at the same index compare equal,
        /// and a null against non-null does not.
        /// </summary>
        internal static bool ValueCompareTwoArray(ref string[] left, ref string[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            // string == compares contents, so distinct string instances with equal text count as
            // equal.
            while (i < left.Length && left[i] == right[i])
            {
                i++;
            }
            return i == left.Length;
        }


        /// <summary>
        /// Defers wholly to DictionaryProperty.ValueCompareTwoArray, so null, length and element
        /// rules for DictionaryElement arrays are whatever that method applies.
        /// </summary>
        internal static bool ValueCompareTwoArray(ref DictionaryElement[] left, ref DictionaryElement[] right)
        {
            return DictionaryProperty.ValueCompareTwoArray(ref left, ref right);
        }

        /// <summary>
        /// Same null, length and empty checks as the other overloads, with each element pair judged
        /// by DictionaryProperty.ValueCompareDictionaryProperty instead of ==.
        /// </summary>
        internal static bool ValueCompareTwoArray(ref DictionaryProperty[] left, ref DictionaryProperty[] right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Length == 0)
            {
                return true;
            }
            int i = 0;
            // Returns false at the first unequal pair, so pairs after a mismatch are never passed
            // to the element comparison.
            while (i < left.Length)
            {
                // The elements are passed by reference straight out of both arrays, so whatever
                // that method does to its ref arguments acts on the array slots themselves.
                if (!DictionaryProperty.ValueCompareDictionaryProperty(ref left[i], ref right[i]))
                {
                    return false;
                }
                i++;
            }
            // Only reached after every pair compared equal, at which point i equals the length and
            // the result is true.
            return i == left.Length;
        }
    }
}
