using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void MenuShowsAfterLoadingAndLeadsThroughCarSelectionToLevelSelection ()
	{
		Play ("wait 3.4");
		Assert.False (Shown ("menuitems"));
		Play ("wait 0.2");
		Assert.True (Shown ("menuitems"));
		Play ("click btnplay");
		Assert.Equal (1, Engine.sceneIndex);
		Play ("click nextlevel");
		Assert.Equal (2, Engine.sceneIndex);
	}

	[Fact]
	public void AnUnlockedLevelStartsGameplayWithItALockedOneDoesNothing ()
	{
		Play ("wait 3.6", "click levelbtn 2");
		Assert.Equal (0, Engine.sceneIndex);
		Play ("click levelbtn 1", "wait 0.1");
		Assert.Equal (3, Engine.sceneIndex);
		Assert.Equal ("1", Get<Text> ("leveltext").text);
		Assert.True (Shown ("levelsdata0"));
	}
}
