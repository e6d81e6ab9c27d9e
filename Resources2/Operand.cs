/*
 * Holds a read-only label string given once at construction.
 */
namespace Resources2
{
	internal class Operand
	{
		private string label;

		public string Label => label;

		public Operand(string label)
		{
			this.label = label;
		}
	}
}
