// Stand-in for the project's hidden constant string: it holds no text and decodes nothing.
namespace Resources2
{
	internal static class Constants
	{
		internal static string bai = "";
	}
}
