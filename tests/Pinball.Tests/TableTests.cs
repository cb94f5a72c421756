using UnityEngine;
using Xunit;

public class TableTests : Play
{
	[Fact]
	public void ScoreMultipliersX7OverX5OverX2()
	{
		Round();
		var label = Get<ScoreLabel>("ScoreLabel");
		label.X2 = true;
		Do("hit Kicker1");
		Assert.Equal(60, Score);
		label.X5 = true;
		Do("hit Kicker1");
		Assert.Equal(210, Score);
		label.X7 = true;
		Do("hit Kicker1");
		Assert.Equal(420, Score);
		Assert.Equal("420", Get<UILabel>("ScoreLabel").text);
	}
}
