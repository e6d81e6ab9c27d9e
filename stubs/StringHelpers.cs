// Stand-in for the project's hidden string decoder: it decodes nothing and gives its string back as given.
namespace Resources2
{
	internal static class StringHelpers
	{
		internal static string aun(string text, int key)
		{
			return text;
		}
	}
}
