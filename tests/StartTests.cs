using Xunit;

public class StartTests
{
	[Fact]
	public void TitleIgnoresEarlyTapsThenLoadsTheMenu()
	{
		Play.Scene("TitleScene", 1f);
		Play.Click("TapToPlay", 1f);
		Assert.Equal("TitleScene", Play.Scene());

		Play.Wait(6f);
		Play.Click("TapToPlay", 0.1f);
		Assert.Equal("MenuScene", Play.Scene());
	}

	[Fact]
	public void LoadingPageLoadsTheStoredScene()
	{
		Play.Fresh();
		StaticVariables.str_SceneToLoad = "LevelSelectionScene";
		Play.Load("LoadingPage", 0.1f);
		Assert.Equal("LevelSelectionScene", Play.Scene());
	}
}
