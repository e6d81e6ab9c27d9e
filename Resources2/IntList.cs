using System;

namespace Resources2
{
    internal class IntList
    {
        private int[] freqs;

        private int lastIx;

        public int Count => lastIx;

        [System.Runtime.CompilerServices.IndexerName("Values")]
        public int this[int index] => freqs[index];

        public IntList()
        {
            // Starting capacity is nonzero, so doubling in Add always grows the array.
            freqs = new int[16];
        }

        public int Add(int item)
        {
            // When full, capacity doubles (16, 32, 64…) and the filled part is copied before the
            // write.
            if (lastIx == freqs.Length)
            {
                int[] array = new int[lastIx * 2];
                Array.Copy(freqs, 0, array, 0, lastIx);
                freqs = array;
            }

            freqs[lastIx] = item;
            // Returns the index the item was stored at, which is the count before adding.
            int result = lastIx;
            lastIx++;
            return result;
        }

        public int[] ToArray()
        {
            // Copies only the filled part, never the spare capacity.
            int[] array = new int[lastIx];
            Array.Copy(freqs, 0, array, 0, lastIx);
            return array;
        }
    }
}
