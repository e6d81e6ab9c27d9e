/*
 * Checks by reflection the bit layout of DataParserClass constants and the length of its SysTick
 * name array.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

public class DataParserClassTests
{
	/// <summary>
	/// Collects raw values of public const fields named with the prefix; later Cast calls throw
	/// unless each value is exactly the expected type.
	/// </summary>
	private static object[] Constants(string prefix)
	{
		return typeof(DataParserClass).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Where(f => f.IsLiteral && f.Name.StartsWith(prefix))
			.Select(f => f.GetRawConstantValue())
			.ToArray();
	}

	[Fact]
	public void Flash4kOffsetsFitUnderTheReadAndWriteFlags()
	{
		var offsets = Constants("DEF_FLASH4K_OFFSET_").Cast<byte>().ToArray();
		Assert.NotEmpty(offsets);
		foreach (byte offset in offsets)
		{
			Assert.Equal(0, offset & (DataParserClass.DEF_FLASH4K_READ | DataParserClass.DEF_FLASH4K_WRITE));
		}
	}

	[Fact]
	public void MotionControlStatesAreDistinctSingleBits()
	{
		var states = Constants("DEF_STATE_MotionControl_").Cast<uint>()
			.Where(s => s != DataParserClass.DEF_STATE_MotionControl_BootloadMode).ToArray();
		Assert.NotEmpty(states);
		foreach (uint state in states)
		{
			// x & (x - 1) clears the lowest set bit, leaving zero only for a single bit: 8 & 7 is
			// 0, while 12 & 11 is 8.
			Assert.True(state != 0 && (state & (state - 1)) == 0, $"0x{state:X} is not a single bit");
		}
		Assert.Equal(states.Length, states.Distinct().Count());
	}

	[Fact]
	public void SysTickOptionsNamesEachBitOfItsWord()
	{
		Assert.Equal(sizeof(ulong) * 8, new DataParserClass().Driver_SysTickOptions_Array.Length);
	}
}
