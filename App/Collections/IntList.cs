/*
 * Growable int list over an array that starts with 16 slots and doubles when full; Add is the only
 * way to change it.
 */
namespace App.Collections {
    internal class IntList
    {
        public int Count { get { return count; } }

        public int this[int index] { get { return items[ index]; } }
        public IntList()
        {
            items = new int[16];
        }

        public int Add(int item)
        {
            // The 17th Add doubles capacity from 16 to 32 and copies the old items; Add returns
            // the new item's index.
            if (count == items.Length)
            {
                int[] array = new int[count * 2];
                System.Array.Copy(items, 0, array, 0, count);
                items = array;
            }
            items[count] = item;
            return count++;
        }

        public int[] ToArray()
        {
            int[] array = new int[count];
            System.Array.Copy(items, 0, array, 0, count);
            return array;
        }

        private int[] items;

        private int count;
    }
}
