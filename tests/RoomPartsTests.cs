using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomPartsTests
{
	/// <summary>
	/// Fresh starts the program at 1080×1920. The size set afterwards still applies, because the
	/// room lays itself out when the game starts.
	/// </summary>
	static GuiManager PlayOn(int width, int height)
	{
		Game.Fresh();
		Screen.SetScreenSize(width, height);
		Game.Do("call TitleScript.PushGameStart 1", "call TitleScript.PushLoadButton", "wait 0.1");
		return Game.SkipStory();
	}

	[Fact]
	public void R12_AWideScreenInsetsTheRoomAndLowersTheBoxesAndArrows()
	{
		GuiManager gm = PlayOn(1440, 1920);
		RectTransform room = (RectTransform)gm.RoomSpriteObj.transform;
		Assert.True(Game.Shown("BGImage"));
		// A screen wider than 9:16 insets the room by 100 on each side.
		Assert.Equal(new Vector2(100, 0), room.offsetMin);
		Assert.Equal(new Vector2(-100, 0), ((RectTransform)gm.UIRootObj.transform).offsetMax);
		// Height over width is 1.3333 here, so shrink = 1.775 − 1.3333 = 0.4417. Boxes scale to
		// 0.7792 and drop to y −642.08; arrows drop 44.17.
		float shrink = 1.775f - 1920f / 1440f;
		Transform box = gm.LinkItemBox.ItemBoxObj[2].transform;
		Assert.Equal(1 - shrink * 0.5f, box.localScale.x, 4);
		Assert.Equal(-620 - shrink * 50, box.localPosition.y, 3);
		Assert.Equal(-620 - shrink * 50, gm.LinkItemBox.ItemBoxPosImage[2].transform.localPosition.y, 3);
		Assert.Equal(-shrink * 100, GameObject.Find("1").transform.localPosition.y, 3);
		Assert.Equal(-shrink * 100, gm.RoomUIObj[39].transform.Find("0").localPosition.y, 3);
		// Arrow 3 keeps its place; only some arrows move down.
		Assert.Equal(0, GameObject.Find("3").transform.localPosition.y);

		// A plain coloured panel (an Image with no sprite) before the arrows of room 0.
		Game.Fresh();
		Screen.SetScreenSize(1440, 1920);
		// Rebuilds the Room scene with a sprite-less Image as UI0's first child. Arrow 1 must
		// still be lowered and the full-box text still set.
		UnityEngine.SceneManagement.SceneManager.RegisterScene("Room", () =>
		{
			Scenes.BuildRoom();
			GameObject panel = new GameObject("Panel");
			panel.AddComponent<Image>();
			panel.transform.SetParent(GameObject.Find("UI0").transform);
			panel.transform.SetSiblingIndex(0);
		});
		Game.Do("call TitleScript.PushGameStart 1", "call TitleScript.PushLoadButton", "wait 0.1");
		gm = Game.SkipStory();
		Assert.Equal(gm.ItemBoxFullText[gm.Language], gm.ItemBoxFullObjText.text);
		Assert.Equal(-shrink * 100, GameObject.Find("1").transform.localPosition.y, 3);

		// At 9:16 nothing is inset or scaled and the background image stays hidden.
		gm = PlayOn(1080, 1920);
		Assert.False(Game.Shown("BGImage"));
		Assert.Equal(new Vector2(0, 0), ((RectTransform)gm.RoomSpriteObj.transform).offsetMin);
		Assert.Equal(1f, gm.LinkItemBox.ItemBoxObj[2].transform.localScale.x);
		Assert.Equal(0, GameObject.Find("1").transform.localPosition.y);
	}

	[Fact]
	public void R14_ColourGradingSetsTheLutAndFadesTheBlend()
	{
		GuiManager gm = Game.Play(1);
		AmplifyColorEffect effect = gm.ImageCamera.GetComponent<AmplifyColorEffect>();
		Assert.Equal("LUTNormal", effect.LutTexture.name);
		Assert.Equal("LUTNight", effect.LutBlendTexture.name);
		Game.Do("call ColorChange.SetColorChange 2");
		Assert.Equal("LUT2", effect.LutTexture.name);
		// The blend starts near full and reaches 0 within 0.3 s.
		Assert.InRange(effect.BlendAmount, 0.8f, 0.95f);
		Game.Do("wait 0.3");
		Assert.Equal(0f, effect.BlendAmount);

		ColorScript cs = Game.The<ColorScript>();
		Assert.Equal(AmplifyColor.Quality.Mobile, cs.LinkAmplifyColorEffect.QualityLevel);
		Assert.Equal("0. Lut0", cs.NameText.text);
		// Stepping back from 0 wraps to 89, so the list runs 0 to 89.
		Game.Do("call ColorScript.SetLUTColor -1");
		Assert.Equal("89. Lut89", cs.NameText.text);
		Game.Do("call ColorScript.SetLUTColor 1");
		Assert.Equal("Lut0", cs.LinkAmplifyColorEffect.LutTexture.name);
		cs.isSelect = true;
		Game.Do("call ColorScript.SetLUTColor 1");
		// With isSelect the steps use a shorter list, whose index follows the name. Lut6 is entry
		// 1, and two steps back wrap to entry 28, Lut88, so the list holds 29 entries.
		Assert.Equal("6. Lut6 1", cs.NameText.text);
		Game.Do("call ColorScript.SetLUTColor -1", "call ColorScript.SetLUTColor -1");
		Assert.Equal("88. Lut88 28", cs.NameText.text);
		cs.isAuto = true;
		// With isAuto the step shows between 0.9 s and 1.1 s later, wrapping from entry 28 to 0.
		Game.Do("call ColorScript.SetLUTColor 1", "wait 0.9");
		Assert.Equal("88. Lut88 28", cs.NameText.text);
		Game.Do("wait 0.2");
		Assert.Equal("0. Lut0 0", cs.NameText.text);
		Game.Do("call ColorScript.SetColorChange 3");
		Assert.Equal("Lut12", cs.LinkAmplifyColorEffect.LutTexture.name);
		Game.Do("wait 0.3");
		Assert.Equal(0f, cs.LinkAmplifyColorEffect.BlendAmount);
	}

	[Fact]
	public void R16_MonsterPlaysItsStatesAndMovePosFollowsItsTarget()
	{
		Game.Play(1);
		MonsterControll monster = Game.The<MonsterControll>();
		foreach (string state in new[] { "Die", "Yarare", "Eat", "Idle" })
		{
			Game.Do("call MonsterControll." + state);
			Assert.Equal(state, monster.anim.State);
		}
		monster.isDie = true;
		// Re-enabling while isDie is set brings the monster back at the end of Die.
		monster.gameObject.SetActive(false);
		monster.gameObject.SetActive(true);
		Assert.Equal("Die", monster.anim.State);
		Assert.Equal(1f, monster.anim.NormalizedTime);

		MovePosScript move = Game.The<MovePosScript>();
		Assert.Equal(new Vector3(8, 16, 22), move.transform.position);
		move.Shindo = 1;
		Game.Do("wait 0.02");
		// One 0.02 s frame with Shindo 1 moves it from (8, 16, 22) to (0, 0, −10).
		Assert.Equal(new Vector3(0, 0, -10), move.transform.position);
	}

	[Fact]
	public void R17_KeyATakesAScreenshot()
	{
		Game.Play(1);
		if (File.Exists("Screenshot/Room.png"))
		{
			// Deleting first ensures the file read below is the new one.
			File.Delete("Screenshot/Room.png");
		}
		Game.Do("key A");
		// A PNG file begins with byte 0x89 followed by "PNG".
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes("Screenshot/Room.png")[0..4]);
	}

	[Fact]
	public void R18_TheAdDriverReachesTheSdk()
	{
		GuiManager gm = Game.Play(1);
		AdfurikunMovieNativeAdViewUtility native = Game.The<AdfurikunMovieNativeAdViewUtility>();
		Game.Do("call AdfurikunSampleC.SetLoad");
		Assert.Equal("loaded", native.State);
		Game.Do("call AdfurikunSampleC.SetSet 1 0");
		Assert.Equal(new[] { 240, 560, 600, 200 }, new[] { native.X, native.Y, native.Width, native.Height });
		Game.Do("call AdfurikunSampleC.SetSet 2 0");
		// Layout 2 halves layout 1's position: (240, 560) becomes (120, 280).
		Assert.Equal(new[] { 120, 280 }, new[] { native.X, native.Y });
		Game.Do("call AdfurikunSampleC.SetSet 3 1");
		Assert.Equal(new[] { 60, 215, 600, 200 }, new[] { native.X, native.Y, native.Width, native.Height });
		Game.Do("call AdfurikunSampleC.SetSet 0 2");
		Assert.Equal(60, native.X);
		// The same arguments place the view differently on Android: x is 60 elsewhere and 240
		// here.
		Application.platform = RuntimePlatform.Android;
		Game.Do("call AdfurikunSampleC.SetSet 0 2");
		Assert.Equal(240, native.X);
		Assert.InRange(native.Y, 1159, 1160);
		foreach (string[] call in new[] { new[] { "SetHide", "hidden" }, new[] { "SetPlay", "playing" }, new[] { "SetPause", "paused" }, new[] { "Setdispose", "disposed" } })
		{
			Game.Do("call AdfurikunSampleC." + call[0]);
			Assert.Equal(call[1], native.State);
		}
		Game.Do("call AdfurikunSampleC.SetStart");
		Assert.True(native.AutoReload);
		Game.Do("call AdfurikunSampleC.SetStop");
		Assert.False(native.AutoReload);

		// The returned text is everything printed during the call. A reward also opens the hint
		// panel.
		Assert.Equal("Adfurikun: reward video played\n", Game.Do("call AdfurikunSampleC.SetPlayMovieReward"));
		Assert.True(Game.Shown("HintPanel"));
		Assert.Equal("Adfurikun: interstitial video played\n", Game.Do("call AdfurikunSampleC.SetPlayMovieInterstitial"));
		// The second back press leaves for the title and plays an interstitial on the way.
		Assert.Equal("Adfurikun: interstitial video played\n", Game.Do("call GuiManager.PushModoruButton", "call GuiManager.PushModoruButton", "wait 0.1"));
		Assert.NotNull(Game.The<TitleScript>());
	}

	[Fact]
	public void R18_UnityAdsNoticesFollowTheLanguageAndTheEnding()
	{
		GuiManager gm = Game.Play(0, "Language=0");
		UnityAds ua = gm.LinkUnityAds;
		Assert.Equal("動画が取得できませんでした。", ua.NetChui.text);
		// SetInterstitial prints nothing here.
		Assert.Equal("", Game.Do("call UnityAds.SetInterstitial"));
		Game.Do("call UnityAds.SetNetChuui");
		Assert.True(Game.Shown("NetChuui"));
		gm.isTapStart = false;
		Game.Do("call UnityAds.SetFailedSkipped");
		Assert.True(gm.isTapStart);
		// During the ending, the network notice returns to the title.
		gm.isEnding = true;
		Game.Do("call UnityAds.SetNetChuui", "wait 0.1");
		Assert.NotNull(Game.The<TitleScript>());

		gm = Game.Play(1);
		gm.isEnding = true;
		// A failed or skipped ad during the ending also returns to the title.
		Game.Do("call UnityAds.SetFailedSkipped", "wait 0.1");
		Assert.NotNull(Game.The<TitleScript>());
	}

	static void Show(GameObject room, params string[] names)
	{
		foreach (string name in names)
		{
			// Transform.Find returns null for a missing name, so a wrong name throws here.
			room.transform.Find(name).gameObject.SetActive(true);
		}
	}

	[Fact]
	public void R19_ChangeRoomsChecksActOnlyWhenAllTheirPiecesAreThere()
	{
		GuiManager gm = Game.Play(1);
		ChangeRoom cr = gm.LinkChangeRoom;
		// Three of the four colour parts are not enough; flag 61 stays 0 until M is shown as well.
		Show(gm.RoomObj[2], "J", "K", "L");
		Game.Do("call ChangeRoom.CheckColorItem");
		Assert.Equal(0, cr.NazoFlag[61]);
		Show(gm.RoomObj[2], "M");
		Game.Do("call ChangeRoom.CheckColorItem");
		Assert.Equal(1, Game.Pref("NazoFlag61"));
		Assert.True(gm.RoomObj[2].transform.Find("O").gameObject.activeSelf && gm.RoomUIObj[2].transform.Find("14").gameObject.activeSelf);

		Show(gm.RoomObj[15], "C", "D", "E", "F", "G");
		Game.Do("call ChangeRoom.CheckHikidashi");
		Assert.Equal(1, Game.Pref("NazoFlagBak52"));
		Assert.True(gm.RoomUIObj[15].transform.Find("-53").gameObject.activeSelf);
		// Hiding one part undoes the check: flag 52 drops to 0 and spot -53 hides again.
		gm.RoomObj[15].transform.Find("E").gameObject.SetActive(false);
		Game.Do("call ChangeRoom.CheckHikidashi");
		Assert.Equal(0, Game.Pref("NazoFlag52"));
		Assert.False(gm.RoomUIObj[15].transform.Find("-53").gameObject.activeSelf);

		Show(gm.RoomObj[11], "K", "J (1)", "N (2)", "L (3)", "M (4)");
		// CheckDoll clears flag 29, as the saved 0 below shows.
		cr.NazoFlag[29] = 2;
		Game.Do("call ChangeRoom.CheckDoll");
		Assert.Equal(new[] { 0, 1 }, new[] { Game.Pref("NazoFlag29"), Game.Pref("NazoFlag37") });
		Assert.True(gm.RoomObj[11].transform.Find("B").gameObject.activeSelf && gm.RoomObj[3].transform.Find("H").gameObject.activeSelf);
		Assert.True(gm.RoomUIObj[11].transform.Find("-38").gameObject.activeSelf);

		Show(gm.RoomObj[35], "D", "G (1)", "B (2)", "C (3)");
		// The room 35 parts alone do nothing; the check also needs part C in room 52.
		Game.Do("call ChangeRoom.CheckFood", "wait 1");
		Assert.Equal(0, cr.NazoFlag[54]);
		Show(gm.RoomObj[52], "C");
		Game.Do("call ChangeRoom.CheckFood");
		// The food check locks input until its 2.8 s sequence ends.
		Assert.False(gm.isMove);
		Game.Do("wait 2.8");
		Assert.Equal(1, Game.Pref("NazoFlag54"));
		Assert.False(gm.RoomObj[35].transform.Find("D").gameObject.activeSelf);
		Assert.True(gm.RoomObj[35].transform.Find("J").gameObject.activeSelf && gm.RoomUIObj[35].transform.Find("-55").gameObject.activeSelf && gm.isMove);

		Game.Do("call ChangeRoom.SetDellAll");
		Assert.Equal(-99, Game.Pref("NazoFlag54"));
	}
}
