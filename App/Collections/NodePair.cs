/*
 * Holds two tree nodes as a plain pair with no behaviour.
 */
namespace App.Collections
{
    internal sealed class NodePair
    {
        internal TreeNode First;

        internal TreeNode Second;
    }
}
