/*
 * Pairs two TreeNode references with a static lookup, ResolveCode, which turns an integer code
 * into a fixed negative number without using any instance state.
 */
namespace Resources2
{
    internal sealed class HuffmanDecoder
    {
        internal TreeNode firstBranch;

        internal TreeNode secondBranch;

        internal static int ResolveCode(int code)
        {
            if (code <= 112)
            {
                if (code != 85)
                {
                    // Only the offsets listed below map to a value. For example, code 100 gives
                    // offset 6 and returns -62, while codes under 94 give a negative offset and
                    // fall through to -1.
                    switch (code - 94)
                    {
                        case 0:
                            return -1;
                        case 6:
                            return -62;
                        case 7:
                            return -63;
                        case 9:
                            return -5;
                        case 11:
                            return -7;
                        case 13:
                            return -10;
                        case 15:
                            return -64;
                        case 16:
                            return -26;
                        case 17:
                            return -9;
                        case 18:
                            return -24;
                    }
                    return -1;
                }

                return -16;
            }

            // Above 112, only 116 and 120 are mapped, and every other code yields -1.
            if (code == 116)
            {
                return -12;
            }

            if (code == 120)
            {
                return -11;
            }

            return -1;
        }
    }
}
