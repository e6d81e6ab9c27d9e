/*
 * Runs one shared scenario against two separate IntList types, adding twenty values to each and
 * checking the returned indices and the copied array.
 */
using System;
using Xunit;

public class IntListTests
{
	[Fact]
	public void BothListsGrowPastSixteenAndCopyOnlyTheFilledPart()
	{
		var resources = new Resources2.IntList();
		AssertGrowsAndCopies(resources.Add, resources.ToArray);
		var collections = new App.Collections.IntList();
		AssertGrowsAndCopies(collections.Add, collections.ToArray);
	}

	private static void AssertGrowsAndCopies(Func<int, int> add, Func<int[]> toArray)
	{
		for (int i = 0; i < 20; i++)
		{
			// Add must return the new item's index, 0 through 19.
			Assert.Equal(i, add(i * 3));
		}
		int[] items = toArray();
		Assert.Equal(20, items.Length);
		for (int i = 0; i < items.Length; i++)
		{
			Assert.Equal(i * 3, items[i]);
		}
	}
}
