/*
 * Checks that the title scene ignores early taps and loads the menu later, and that the loading
 * page loads the scene named in StaticVariables.str_SceneToLoad.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void TitleIgnoresEarlyTapsThenLoadsTheMenu()
	{
		Play.Scene("TitleScene", 0f);
		UnityEngine.UI.Image letterB = Play.Find("LetterB").GetComponent<UnityEngine.UI.Image>(), title = Play.Find("Title").GetComponent<UnityEngine.UI.Image>();
		Assert.Equal(0f, title.color.a);
		int flips = 0;
		// Counts LetterB enable flips until 3.5 s; at least 8 shows it blinking.
		for (bool shown = letterB.enabled; UnityEngine.Time.time < 3.5f; Play.Wait(UnityEngine.Time.FrameStep))
			if (letterB.enabled != shown) { shown = letterB.enabled; flips++; }
		Assert.True(flips >= 8);

		// A tap at 3.5 s stays in the title scene while the title fades in; one after 6 more
		// seconds loads MenuScene.
		Play.Click("TapToPlay", 1f);
		Assert.Equal("TitleScene", Play.Scene());
		Assert.True(title.color.a > 0.1f);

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
