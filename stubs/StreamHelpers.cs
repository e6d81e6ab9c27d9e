// Stand-in for the project's hidden resource unpacking: it unpacks nothing and copies the bytes as they are.
using System.IO;

namespace Resources2
{
	internal static class StreamHelpers
	{
		internal static void ayz(Stream source, Stream destination)
		{
			source.CopyTo(destination);
		}
	}
}
