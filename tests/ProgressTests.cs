/*
 * Checks how coins, level and level order are decoded from their stored values.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void CoinsAndLevelReadBackFromTheirCodedValues ()
	{
		Play.fresh ();
		ReadDataXml data = new GameObject ("data").AddComponent<ReadDataXml> ();
		Assert.Same (data, ReadDataXml.Instance);
		Assert.Equal (0, data.getCoinsCount ());
		Assert.Equal (0, data.getLevel ());

		// Coins are kept as n * 1313 + 13 and the level as n * 131313 + 13; a value that breaks
		// this form, such as 205 * 1313 + 14, reads as 0.
		PlayerPrefs.SetInt ("coins", 205 * 1313 + 13);
		PlayerPrefs.SetInt ("level", 4 * 131313 + 13);
		PlayerPrefs.SetInt ("level_5", 33);
		Assert.Equal (205, data.getCoinsCount ());
		Assert.Equal (4, data.getLevel ());
		Assert.Equal (32, data.getRandomLevel ());

		PlayerPrefs.SetInt ("coins", 205 * 1313 + 14);
		PlayerPrefs.SetInt ("level", 4 * 131313);
		Assert.Equal (0, data.getCoinsCount ());
		Assert.Equal (0, data.getLevel ());
	}
}
