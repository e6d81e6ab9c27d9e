/*
 * A binary tree node holding a leaf flag, a symbol and two child links.
 */
namespace Resources2
{
    internal sealed class TreeNode
    {
        internal bool isLeaf;

        internal ushort symbol;

        internal TreeNode left;

        internal TreeNode right;
    }
}
