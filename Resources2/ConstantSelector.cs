namespace Resources2
{
	internal sealed class ConstantSelector
	{
		internal static int SelectConstant(int code)
		{
			switch (code - 113)
			{
			default:
				return -1;
			case 10:
				return -15;
			case 5:
				return -25;
			case 8:
				return -31;
			case 2:
				return -28;
			case 9:
				return -29;
			case 1:
				return -14;
			case 0:
				return -30;
			case 13:
				return -17;
			case 14:
				return -255;
			case 18:
				return -256;
			case 12:
				return -253;
			}
		}
	}
}
