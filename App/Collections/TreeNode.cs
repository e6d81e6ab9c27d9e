/*
 * Tree node with left and right links, a mark flag and a 16-bit rank.
 */
namespace App.Collections
{

    internal sealed class TreeNode
    {
        internal bool Marked;

        internal ushort Rank;

        internal TreeNode Left;

        internal TreeNode Right;
    }
}
