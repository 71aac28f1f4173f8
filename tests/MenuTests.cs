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
}
