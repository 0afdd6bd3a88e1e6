/*
 * Checks the language screen, Language.Get's fallbacks and the Loading scene. A chosen language is
 * saved as DefaultLanguage and sent through Loading to HomeScreen, and the title appears in that
 * language on the next load. With an unknown language SCORE still reads SCORE, and an unknown key
 * comes back unchanged. Loading opens the scene named in LoadLevel; if that scene is not built it
 * stays and keeps turning its icon.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class LanguageAndLoadingTests : HostTest {

	[Fact]
	public void LanguageScreenShowsTheSavedLanguageAndAChoiceGoesThroughLoading() {
		Run("load SelectLanguage");
		Assert.Equal("SELECT LANGUAGE", TextOf("Title"));

		Run("press LanguageScreen languageSelected ES", "frames 1");
		Assert.Equal("ES", PlayerPrefs.GetString("DefaultLanguage", ""));
		Assert.Equal("HomeScreen", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.Equal("Loading", Engine.loadedLevelName);

		Run("load SelectLanguage");
		Assert.Equal("ELIGE EL IDIOMA", TextOf("Title"));
	}

	[Fact]
	public void UnknownKeysAndLanguagesFallBack() {
		PlayerPrefs.SetString("DefaultLanguage", "XX");
		Assert.Equal("SCORE", Language.Get("SCORE"));
		Assert.Equal("NO_SUCH_KEY", Language.Get("NO_SUCH_KEY"));
	}

	[Fact]
	public void LoadingLoadsTheSavedSceneAndTurnsItsIcon() {
		PlayerPrefs.SetString("LoadLevel", "SelectLanguage");
		Run("load Loading", "frames 1");
		Assert.Equal("SelectLanguage", Engine.loadedLevelName);

		PlayerPrefs.SetString("LoadLevel", "FreeCash");
		Run("load Loading", "frames 3");
		Assert.Equal("Loading", Engine.loadedLevelName);
		Assert.Contains("[engine] scene FreeCash is not built", events);
		Assert.NotEqual(0f, Engine.Find("LoadingIcon").transform.rotation.eulerAngles.z);
	}
}
