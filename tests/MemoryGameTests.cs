using System.Linq;
using UnityEngine;
using Xunit;

public class MemoryGameTests : SceneTest
{
	private GameScript Start(int level)
	{
		Run("add scoreP GUIText", "add memo GameScript level=" + level, "frames 1");
		return Find<GameScript>("memo");
	}

	[Fact]
	public void PairTurnsBlankAndScores()
	{
		GameScript game = Start(11);
		Assert.Equal(Enumerable.Repeat("cardUp", 16), PlayerLoop.drawn.Select(d => d.Split(' ')[2]));
		int[] pair = Pair(game, 3);
		Run("press " + pair[0], "press " + pair[1], "frames 1");
		Assert.Contains("LayoutButton #" + pair[1] + " " + Cards(game)[pair[1]].img, PlayerLoop.drawn);
		Run("frames 44");
		Assert.Contains("LayoutButton #" + pair[0] + " blank disabled", PlayerLoop.drawn);
		Assert.Contains("LayoutButton #" + pair[1] + " blank disabled", PlayerLoop.drawn);
		Assert.Equal(" PUNTOS : 10", Find<GUIText>("scoreP").text);
	}
}
