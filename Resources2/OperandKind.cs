/*
 * Defines operand kinds, of which Array is the sole value.
 */
namespace Resources2
{
	internal enum OperandKind
	{
		Array
	}
}
