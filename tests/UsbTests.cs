/*
 * Checks that two HID interop structs marshal to 64 and 12 bytes.
 */
using System.Runtime.InteropServices;
using Xunit;

public class UsbTests
{
	[Fact]
	public void HidStructuresMarshalToTheirNativeSizes()
	{
		Assert.Equal(64, Marshal.SizeOf(typeof(USB.HidpCapsStruct)));
		Assert.Equal(12, Marshal.SizeOf(typeof(USB.HIDD_ATTRIBUTES)));
	}
}
