/*
 * Exercises the title scene: which buttons show for the saved data, how the start buttons set
 * ResetData, settings and screen height, saving to and loading from the Debug-prefixed copies of
 * the game keys, deleting all data, Escape handling, the how-to pages and the ad objects. Tests
 * set PlayerPrefs and Application fields before Game.Restart so that the title reads them on
 * start. They then press buttons through Game.Do and check the script fields and preferences that
 * result.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
	[Fact]
	public void T1_TitleOpensWithWhatTheSavedDataAllows()
	{
		// With no stored language, the system language decides it: Japanese stores Language 0.
		Application.systemLanguage = SystemLanguage.Japanese;
		Game.Fresh();
		Assert.True(Game.Shown("NewGame"));
		Assert.False(Game.Shown("Continue"));
		Assert.False(Game.Shown("Load"));
		Assert.Equal("Title_J", Game.The<TitleScript>().TitleObjImage.sprite.name);
		Assert.Equal(0, Game.Pref("Language"));

		// Once Language is stored, a later English system language leaves it unchanged, so the
		// Japanese labels stay. FirstTimeBak and SavePlayData make Continue and Load appear.
		Application.systemLanguage = SystemLanguage.English;
		PlayerPrefs.SetInt("FirstTimeBak", 1);
		PlayerPrefs.SetInt("SavePlayData", 1);
		Game.Restart();
		Assert.True(Game.Shown("Continue"));
		Assert.True(Game.Shown("Load"));
		Assert.Equal("はじめから", Game.The<TitleScript>().NewGameObjText.text);
	}

	[Fact]
	public void T2_NewGameContinueAndLoadSetResetDataThenStartLoadsTheRoom()
	{
		Game.Fresh();
		// On fresh data a new game asks nothing. ResetData becomes 1 and the menu switches to the
		// Start button.
		Game.Do("call TitleScript.PushGameStart 1");
		Assert.Equal(1, Game.Pref("ResetData"));
		Assert.False(Game.Shown("NewGameChuui"));
		Assert.True(Game.Shown("Start"));
		Assert.False(Game.Shown("ButtonSet"));
		// Start leaves the title for the room and marks FirstTime.
		Game.Do("call TitleScript.PushLoadButton", "wait 0.1");
		Assert.Null(Game.The<TitleScript>());
		Assert.Equal(1, Game.Pref("FirstTime"));

		Game.Restart();
		// With FirstTime set, a new game first warns that the continue data will be lost, and
		// Escape closes each warning. Continue sets ResetData to 0, while load sets -1 and shows
		// its own warning.
		Game.Do("call TitleScript.PushGameStart 1");
		Assert.True(Game.Shown("NewGameChuui"));
		Game.Do("key Escape", "call TitleScript.PushGameStart 0");
		Assert.Equal(0, Game.Pref("ResetData"));
		Game.Do("key Escape", "call TitleScript.PushGameStart -1");
		Assert.Equal(-1, Game.Pref("ResetData"));
		Assert.True(Game.Shown("LoadGameChuui"));
	}

	[Fact]
	public void T3_SettingsAreShownAndSaved()
	{
		Game.Fresh();
		// Language 0 switches the title image and every label to Japanese.
		Game.Do("call TitleScript.PushSetteiButton", "call TitleScript.PushLanguageButton 0");
		TitleScript ts = Game.The<TitleScript>();
		Assert.Equal(0, Game.Pref("Language"));
		Assert.Equal("Title_J", ts.TitleObjImage.sprite.name);
		Assert.Equal(new[] { "はじめから", "つづきから", "スタート", "ロード", "セーブ", "データ削除" },
			new[] { ts.NewGameObjText.text, ts.ContinueObjText.text, ts.StartObjText.text, ts.LoadObjText.text, ts.SaveObjText.text, ts.DeleteObjText.text });
		Assert.StartsWith("つづきからのデータは消えます", ts.NewGameChuuiObjText.text);
		Assert.Equal("セーブします。", ts.SaveGameChuuiObjText.text);

		// Each setting is stored at once, and the chosen camera button is scaled up.
		Game.Do("call TitleScript.PushCameraSelectButton 1", "call TitleScript.PushBGMButton 1", "call TitleScript.PushColorButton 2");
		Assert.Equal(1, Game.Pref("CameraSelect"));
		Assert.Equal(1, Game.Pref("PlayBGM"));
		Assert.Equal(2, Game.Pref("Color"));
		Assert.Equal(1.2f, ts.CameraSelectButton[1].transform.localScale.x);
		Assert.Equal(1f, ts.CameraSelectButton[0].transform.localScale.x);

		// PushKaizouButton n%4 presses buttons 1, 2, 3 and 0 in turn, so heights[n-1] is the
		// height each one sets: 1280, 960, 640, then 1920.
		int[] heights = { 1280, 960, 640, 1920 };
		for (int n = 1; n <= 4; n++)
		{
			Game.Do("call TitleScript.PushKaizouButton " + n % 4);
			Assert.Equal(heights[n - 1], Screen.height);
			Assert.Equal("Height : " + heights[n - 1], ts.HeightText.text);
		}
		// Button 2's 960 survives a restart, as do PlayBGM and the language.
		Game.Do("call TitleScript.PushKaizouButton 2");
		Game.Restart();
		Assert.Equal(960, Screen.height);
		Assert.Equal(1, Game.The<TitleScript>().PlayBGM);
		Assert.Equal("Title_J", Game.The<TitleScript>().TitleObjImage.sprite.name);
	}

	[Fact]
	public void T4_SaveCopiesTheGameIntoTheDebugKeys()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("NazoFlag0", 12);
		PlayerPrefs.SetInt("NazoFlag199", 1);
		PlayerPrefs.SetInt("BoxItemNum4", 7);
		PlayerPrefs.SetInt("ItemNum99", 2);
		PlayerPrefs.SetInt("TapCountBak", 31);
		PlayerPrefs.SetInt("HintCount", 2);
		PlayerPrefs.SetFloat("TimeCount", 95.5f);
		Game.Restart();
		Game.Do("call TitleScript.PushSetteiButton");
		Assert.True(Game.Shown("PlayDataSave"));
		Game.Do("call TitleScript.PushSaveButton");
		Assert.True(Game.Shown("SaveOKPanel"));
		Assert.False(Game.Shown("SetteiMenu"));
		// Saving copies each key to its Debug-prefixed name. TapCountBak feeds both tap copies,
		// TimeCount goes to DebugTimeCountBak, and both SavePlayData flags turn on.
		Game.Do("call TitleScript.PushDebugSave");
		Assert.Equal(new[] { 12, 1, 7, 2, 31, 31, 2, 1, 1 }, new[] { Game.Pref("DebugNazoFlag0"), Game.Pref("DebugNazoFlag199"), Game.Pref("DebugBoxItemNum4"),
			Game.Pref("DebugItemNum99"), Game.Pref("DebugTapCount"), Game.Pref("DebugTapCountBak"), Game.Pref("DebugHintCount"), Game.Pref("SavePlayData"), Game.Pref("SavePlayDataBak") });
		Assert.Equal(95.5f, PlayerPrefs.GetFloat("DebugTimeCountBak", 0));
		// After saving, the confirm panel closes and settings reopen. The save warning changes its
		// text, and Load shows on return.
		Assert.False(Game.Shown("SaveOKPanel"));
		Assert.True(Game.Shown("SetteiMenu"));
		Assert.Equal("Saved data will be lost.", Game.The<TitleScript>().SaveGameChuuiObjText.text);
		Game.Do("call TitleScript.PushSetteiModoruButton");
		Assert.True(Game.Shown("Load"));
	}

	[Fact]
	public void T5_LoadStartsTheGameFromTheSave()
	{
		Game.Fresh();
		// Loading asks first even with no save, and sets ResetData to -1.
		Game.Do("call TitleScript.PushDebugLoad");
		Assert.Equal(-1, Game.Pref("ResetData"));
		Assert.True(Game.Shown("LoadGameChuui"));
		Assert.Equal("Saved data will be overwritten.", Game.The<TitleScript>().LoadGameChuuiObjText.text);
	}

	[Fact]
	public void T6_DeleteAllAsksFirstThenDeletesAndQuits()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("FirstTime", 1);
		// Delete-all asks first, and cancel keeps the data.
		Game.Do("call TitleScript.PushSetteiButton", "call TitleScript.SetDellAll");
		Assert.True(Game.Shown("DelOKPanel"));
		Assert.False(Game.Shown("SetteiMenu"));
		Game.Do("call TitleScript.PushDelCancelButton");
		Assert.False(Game.Shown("DelOKPanel"));
		Assert.Equal(1, Game.Pref("FirstTime"));
		// Confirming quits the game, and the deleted keys then read -99.
		Game.Do("call TitleScript.SetDellAll");
		Assert.Equal("the game quit\n", Game.Do("call TitleScript.PushDelOkButton"));
		Assert.Equal(-99, Game.Pref("FirstTime"));
		Assert.Equal(-99, Game.Pref("Language"));
	}

	[Fact]
	public void T7_BackClosesASubScreenElseAsksBeforeQuitting()
	{
		Game.Fresh();
		// Escape closes settings, the delete prompt and the save prompt without showing the quit
		// image.
		Game.Do("call TitleScript.PushSetteiButton", "key Escape");
		Assert.True(Game.Shown("StartMenu"));
		Assert.False(Game.Shown("SetteiMenu"));
		Assert.False(Game.Shown("QuitImage"));
		Game.Do("call TitleScript.PushSetteiButton", "call TitleScript.SetDellAll", "key Escape");
		Assert.False(Game.Shown("DelOKPanel"));
		Game.Do("call TitleScript.PushSetteiButton", "call TitleScript.PushSaveButton", "call TitleScript.PushDebugSave", "call TitleScript.PushSaveButton", "key Escape");
		Assert.False(Game.Shown("SaveOKPanel"));
		Assert.True(Game.Shown("Load"));

		// Escape on the start menu shows the quit image fully opaque at 1.5 seconds. It is gone by
		// 3.1 seconds without quitting.
		Game.Do("key Escape", "wait 1.5");
		Assert.Equal(1f, Game.The<TitleScript>().OuitImageObj.GetComponent<Image>().color.a);
		Game.Do("wait 1.6");
		Assert.False(Game.Shown("QuitImage"));
		Assert.False(Application.hasQuit);

		// While the image opened by the back button shows, Escape quits.
		Game.Do("call TitleScript.PushModoruButton", "wait 0.5");
		Assert.True(Game.Shown("QuitImage"));
		Assert.Equal("the game quit\n", Game.Do("key Escape"));
	}

	[Fact]
	public void T8_HowToPlayHasTwoAnimatedPages()
	{
		Game.Fresh();
		HowToScript how = Game.The<HowToScript>();
		// The how-to opens on page 1 of 2 over the start menu with only Right showing, and its
		// second finger image is active after 0.45 seconds.
		Game.Do("call HowToScript.PushHowToButton");
		Assert.False(Game.Shown("StartMenu"));
		Assert.Equal("1/2", how.PageText.text);
		Assert.False(Game.Shown("Left"));
		Assert.True(Game.Shown("Right"));
		Assert.Equal("Tap where you want\nto look.", how.HowToText[0].text);
		Game.Do("wait 0.45");
		Assert.True(how.YubiImage[1].activeSelf);

		Game.Do("call HowToScript.PushRightButton");
		Assert.Equal("2/2", how.PageText.text);
		Assert.True(Game.Shown("Left"));
		Assert.False(Game.Shown("Right"));
		// On page 2 the finger image moves over time.
		Vector2 start = how.YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
		Game.Do("wait 0.6");
		Assert.NotEqual(start.x, how.YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition.x);

		Game.Do("call HowToScript.PushLeftButton");
		Assert.Equal("1/2", how.PageText.text);
		// Closing the how-to returns to the start menu.
		Game.Do("call HowToScript.PushCloseButton");
		Assert.False(Game.Shown("HowToRoot"));
		Assert.True(Game.Shown("StartMenu"));
	}

	[Fact]
	public void AdDriverIsKeptOnceAndReceivesTheSdkCallbacks()
	{
		Game.Fresh();
		// Two starts leave a single root object with the ad driver component, and both movie
		// utilities point at it.
		Game.Restart();
		Game.Do("wait 0.1");
		Assert.Single(System.Array.FindAll(UnityEngine.SceneManagement.SceneManager.GetRootGameObjects(), g => g.GetComponent<AdfurikunSampleC>() != null));
		GameObject driver = GameObject.Find("AdfuriNative");
		Assert.Same(driver, Game.The<AdfurikunMovieRewardUtility>().SrcObject);
		Assert.Same(driver, Game.The<AdfurikunMovieInterstitialUtility>().SrcObject);
	}
}
