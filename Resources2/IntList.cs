/*
 * Grows an int array by doubling as items are appended, and copies out only the used slots on
 * request.
 */
using System;

namespace Resources2
{
    internal class IntList
    {
        private int[] items;

        private int count;

        public int Count => count;

        [System.Runtime.CompilerServices.IndexerName("Values")]
        public int this[int index] => items[index];

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int item)
        {
            // Capacity starts at 16, so the seventeenth Add copies into 32 slots and capacity
            // stays a power of two.
            if (count == items.Length)
            {
                int[] array = new int[count * 2];
                Array.Copy(items, 0, array, 0, count);
                items = array;
            }

            items[count] = item;
            // Returns the index the item was stored at, then advances count.
            return count++;
        }

        public int[] ToArray()
        {
            int[] array = new int[count];
            Array.Copy(items, 0, array, 0, count);
            return array;
        }
    }
}
