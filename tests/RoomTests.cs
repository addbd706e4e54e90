/*
 * Drives the in-room game through scripted commands and checks how it behaves: story text, camera
 * moves between viewpoints, picking up and using items, saved progress, hints, counters, the
 * ending, back navigation, sound and effects, and press feedback. Each test opens a session with
 * Game.Fresh and Restart, or with Game.Play and preference overrides. It then sends taps, waits,
 * key presses and method calls through Game.Do. Results are read from scene objects, GuiManager
 * fields and PlayerPrefs. Waits are sized so that timed transitions finish before the asserts;
 * shorter waits would catch states mid-animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
	[Fact]
	public void R1_StoryShowsLetterByLetterAndTapsAdvanceIt()
	{
		Game.Fresh();
		// Language 1 selects the English story. It is set before Restart so that the restarted
		// title reads it.
		PlayerPrefs.SetInt("Language", 1);
		Game.Restart();
		Game.Do("call TitleScript.PushGameStart 1", "call TitleScript.PushLoadButton", "wait 0.7");
		Text text = GameObject.Find("MissionText").GetComponent<Text>();
		string line = "I'm a member of\nthe magic club at\nmy high school. ";
		// After 0.7 seconds the first line is only partly typed: at least one character, fewer
		// than the whole line, and a prefix of it.
		Assert.InRange(text.text.Length, 1, line.Length - 1);
		Assert.StartsWith(text.text, line);
		// The first tap completes the line being typed instead of moving on.
		Game.Do("tap");
		Assert.Equal(line, text.text);
		// A tap on a finished line moves to the next one, and the short wait lets its first
		// characters appear. The room UI stays hidden until the story is skipped.
		Game.Do("tap", "wait 0.1");
		Assert.StartsWith(text.text, "I came here to");
		Assert.False(Game.Shown("UIRoot"));
		// Skipping the story hides the text UI, shows the room UI and turns on input through
		// isTapStart.
		GuiManager gm = Game.SkipStory();
		Assert.False(Game.Shown("TextUI"));
		Assert.True(Game.Shown("UIRoot") && gm.isTapStart);

		// Language 0 gives the Japanese mission text shown after the story tap.
		PlayerPrefs.SetInt("Language", 0);
		Game.Restart();
		Game.Do("call TitleScript.PushGameStart 0", "call TitleScript.PushLoadButton", "wait 1", "tap");
		Assert.Equal("JKの部屋に\n閉じ込められた！\n脱出しよう!", GameObject.Find("MissionText").GetComponent<Text>().text);
	}

	[Fact]
	public void R2_ArrowsShowTheRoomAndMoveTheCamera()
	{
		GuiManager gm = Game.Play(1);
		Transform cam = gm.RenderCamera.transform;
		Transform to = gm.RoomCameraObj.transform.Find("4");
		// Tapping arrow 4 swaps the room and its UI at once while the camera is still moving, so
		// the camera's x lies strictly between the start and marker 4.
		Game.Do("tap 4");
		Assert.True(Game.Shown("Room4") && Game.Shown("UI4"));
		Assert.False(Game.Shown("Room0") || Game.Shown("UI0"));
		Assert.InRange(cam.position.x, 0.01f, to.position.x - 0.01f);
		// A tap on arrow 0 during the move is ignored, and room 4's UI stays up.
		Game.Do("tap 0");
		Assert.True(Game.Shown("UI4"));
		// After half a second the camera has reached marker 4 and taken that marker camera's field
		// of view. NazoFlag0 and its backup both record room 4.
		Game.Do("wait 0.5");
		Assert.Equal(to.position, cam.position);
		Assert.Equal(to.GetComponent<Camera>().fieldOfView, gm.RenderCamera.fieldOfView);
		Assert.Equal(4, Game.Pref("NazoFlag0"));
		Assert.Equal(4, Game.Pref("NazoFlagBak0"));

		// The camera is at marker 5 right after the tap. Input is open again through isMove, the
		// drawer view shows and Se13 plays on the camera source.
		Game.Do("tap 5");
		Assert.Equal(gm.RoomCameraObj.transform.Find("5").position, cam.position);
		Assert.True(gm.isMove && Game.Shown("Hikidashi0"));
		Assert.Equal("Se13", gm.LinkSoundScript.CamAudioSource.LastOneShot.name);

		// With CameraSelect 1 the camera is at marker 3 right after the tap, unlike the gliding
		// move to room 4 above.
		gm = Game.Play(0, "CameraSelect=1", "NazoFlag0=0");
		Game.Do("tap 3");
		Assert.Equal(gm.RoomCameraObj.transform.Find("3").position, gm.RenderCamera.transform.position);
		// Room 26 is first placed under the front canvas with its UI hidden. After half a second
		// it moves under RoomSpriteObj, its UI appears and room 0 is hidden.
		Game.Do("tap 0", "tap 26");
		Assert.Same(gm.FrontCanvasObj.transform, GameObject.Find("Room26").transform.parent);
		Assert.False(Game.Shown("UI26"));
		Game.Do("wait 0.5");
		Assert.Same(gm.RoomSpriteObj.transform, GameObject.Find("Room26").transform.parent);
		Assert.True(Game.Shown("UI26") && gm.isMove);
		Assert.False(Game.Shown("Room0"));
	}

	[Fact]
	public void R3_ItemGoesIntoTheFirstEmptyBoxUnlessTheBoxIsFull()
	{
		GuiManager gm = Game.Play(1);
		// The wait lets the move to room 4 finish before spot -5 is tapped.
		Game.Do("tap 4", "wait 0.6", "tap -5");
		// Picking up hides the spot and shows the coin in the pickup popup. The popup is gone
		// after 1.7 seconds.
		Assert.False(Game.Shown("-5"));
		Assert.Equal("Coin", GameObject.Find("GetItemImage").GetComponent<Image>().sprite.name);
		Game.Do("wait 1.7");
		Assert.False(Game.Shown("GetItemImage"));
		Assert.Equal("Coin", Game.Box(0));
		// The pickup records item 1 as held (ItemNum1 1), puts it in box 0 and sets spot 5's flag
		// and backup to 1.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Game.Pref("ItemNum1"), Game.Pref("BoxItemNum0"), Game.Pref("NazoFlag5"), Game.Pref("NazoFlagBak5") });

		// All five boxes hold items 2 to 6, so the pickup has nowhere to go. The full-box notice
		// shows and moving is blocked; closing the notice reopens input and leaves the spot in the
		// room.
		gm = Game.Play(0, "NazoFlag0=4", "BoxItemNum0=2", "BoxItemNum1=3", "BoxItemNum2=4", "BoxItemNum3=5", "BoxItemNum4=6");
		Game.Do("tap -5");
		Assert.True(Game.Shown("ItemBoxFul"));
		Assert.Equal("The item box is full.", gm.ItemBoxFullObjText.text);
		Assert.False(gm.isMove);
		Game.Do("call GuiManager.PushItemBoxFullButton");
		Assert.False(Game.Shown("ItemBoxFul"));
		Assert.True(gm.isMove && Game.Shown("-5"));
	}

	[Fact]
	public void R4_ASpotThatNeedsAnItemActsOnlyWithItSelected()
	{
		// Box 0 holds item 2 and box 1 holds item 4. Tapping spot -13 with nothing selected leaves
		// the spot in place.
		GuiManager gm = Game.Play(0, "NazoFlag0=14", "BoxItemNum0=2", "BoxItemNum1=4");
		ItemBox ib = gm.LinkItemBox;
		Game.Do("tap -13", "wait 1.1");
		Assert.True(Game.Shown("-13"));
		// Selecting a box marks it with UseImage. Selecting another box moves the mark and sets
		// ItemFlag only for that box's item: here item 2 on and item 4 off.
		Game.Do("call ItemBox.PushItemBoxButton 1");
		Assert.True(ib.ItemBoxObj[1].transform.Find("UseImage").gameObject.activeSelf);
		Game.Do("call ItemBox.PushItemBoxButton 0");
		Assert.False(ib.ItemBoxObj[1].transform.Find("UseImage").gameObject.activeSelf);
		Assert.Equal(new[] { 1, 0 }, new[] { ib.ItemFlag[2], ib.ItemFlag[4] });
		// Pressing the selected box again clears the selection, and pressing an empty box selects
		// nothing.
		Game.Do("call ItemBox.PushItemBoxButton 0");
		Assert.Equal(0, ib.ItemFlag[2]);
		Game.Do("call ItemBox.PushItemBoxButton 2");
		Assert.False(ib.ItemBoxObj[2].transform.Find("UseImage").gameObject.activeSelf);

		// With item 4 selected, the spot plays the Buta state on Room3DObj[12].
		Game.Do("call ItemBox.PushItemBoxButton 1", "tap -13");
		Assert.Equal("Buta", gm.LinkChangeRoom.Room3DObj[12].GetComponent<Animator>().State);
		// After the animation, spot -13 gives way to -14 and item 4 is used up. Its box empties,
		// BoxItemNum1 becomes 0 and ItemNum4 becomes 2, while box 0 keeps its item.
		Game.Do("wait 1.1");
		Assert.False(Game.Shown("-13"));
		Assert.True(Game.Shown("-14"));
		Assert.Equal(new[] { "Lantern", "Empty" }, new[] { Game.Box(0), Game.Box(1) });
		Assert.Equal(2, Game.Pref("ItemNum4"));
		Assert.Equal(0, Game.Pref("BoxItemNum1"));
	}

	[Fact]
	public void R5_RoomChangesAreSavedAndComeBackOnContinue()
	{
		// Starting in room 2, spot -1 sets the first blend shape of Room3DObj[0] to 100 and gives
		// way to -3. Spot -3 sets the shape back to 0, clears flag 1 and sets flag 3 and its
		// backup.
		GuiManager gm = Game.Play(0, "NazoFlag0=2");
		ChangeRoom cr = gm.LinkChangeRoom;
		Game.Do("tap -1", "wait 0.6");
		Assert.Equal(100f, cr.Room3DObj[0].GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
		Assert.True(Game.Shown("-3") && !Game.Shown("-1"));
		Game.Do("tap -3", "wait 0.6");
		Assert.Equal(0f, cr.Room3DObj[0].GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
		Assert.Equal(new[] { 0, 1, 1 }, new[] { Game.Pref("NazoFlag1"), Game.Pref("NazoFlag3"), Game.Pref("NazoFlagBak3") });
		// The route through rooms 0 and 12 reaches spot -10. It fades the colour effect fully in,
		// shows Room3DObj[8] in place of [7] and reveals -11.
		Game.Do("tap -2", "wait 0.6", "tap 0", "wait 0.6", "tap 12", "wait 0.6", "tap -10", "wait 0.1");
		Assert.Equal(1f, gm.ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount);
		Assert.True(cr.Room3DObj[8].activeSelf && !cr.Room3DObj[7].activeSelf && Game.Shown("-11"));

		// Item 13 is used on spot -39, and the long waits let each animation finish before moving
		// on to room 3 and spot -40.
		gm = Game.Play(0, "NazoFlag0=9", "BoxItemNum0=13", "ItemNum13=1");
		cr = gm.LinkChangeRoom;
		Game.Do("call ItemBox.PushItemBoxButton 0", "tap -39", "wait 4.1", "tap 0", "wait 0.6", "tap 3", "wait 0.6", "tap -40", "wait 2.1");
		Assert.Equal(new[] { 1, 1 }, new[] { Game.Pref("NazoFlag39"), Game.Pref("NazoFlag40") });
		Assert.Equal("CecilTaore", cr.Room3DObj[39].GetComponent<Animator>().State);
		Assert.True(Game.Shown("-41") && !Game.Shown("-40"));

		// Flags 2 and 10 are set directly before going back to the title and continuing.
		PlayerPrefs.SetInt("NazoFlag2", 1);
		PlayerPrefs.SetInt("NazoFlag10", 1);
		Game.Do("call GuiManager.SetReturnTitle", "wait 0.1", "call TitleScript.PushGameStart 0", "call TitleScript.PushLoadButton", "wait 0.1");
		gm = Game.SkipStory();
		cr = gm.LinkChangeRoom;
		// Continuing rebuilds the saved state without replaying it. Room 3 shows with the
		// CecilTaore animation already at its end, along with the Kusari03 state, the blend shape
		// and the colour effect. Box 0 is empty because item 13 was used.
		Assert.True(Game.Shown("Room3") && Game.Shown("-41"));
		Assert.Equal(1f, cr.Room3DObj[39].GetComponent<Animator>().NormalizedTime);
		Assert.Equal("Kusari03", cr.Room3DObj[38].GetComponent<Animator>().State);
		Assert.Equal(100f, cr.Room3DObj[1].GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
		Assert.Equal(1f, gm.ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount);
		Assert.Equal("Empty", Game.Box(0));
	}

	[Fact]
	public void T5_LoadingASaveRestoresItsCopies()
	{
		Game.Fresh();
		// The Debug-prefixed keys hold the saved copy. NazoFlag18 is set only in the live keys.
		PlayerPrefs.SetInt("DebugNazoFlag0", 15);
		PlayerPrefs.SetInt("DebugNazoFlag15", 1);
		PlayerPrefs.SetInt("DebugBoxItemNum1", 7);
		PlayerPrefs.SetInt("DebugItemNum7", 1);
		PlayerPrefs.SetInt("DebugTapCountBak", 12);
		PlayerPrefs.SetInt("DebugHintCount", 3);
		PlayerPrefs.SetFloat("DebugTimeCount", 70f);
		PlayerPrefs.SetInt("NazoFlag18", 1);
		Game.Restart();
		// Loading copies the saved keys back. Flag 18, absent from the copy, reads 0. Taps come
		// from DebugTapCountBak, and the hint count and current room are restored. The timer
		// resumes from 70 seconds, with up to five seconds of play allowed before the check.
		Game.Do("call TitleScript.PushDebugLoad", "call TitleScript.PushLoadButton", "wait 1", "tap");
		Assert.Equal("You are locked in\nthe JK room.", GameObject.Find("MissionText").GetComponent<Text>().text);
		GuiManager gm = Game.SkipStory();
		Assert.True(Game.Shown("Room15") && Game.Shown("-16") && Game.Shown("21"));
		Assert.Equal("Apple0", Game.Box(1));
		Assert.Equal(new[] { 0, 12, 3, 12, 15 }, new[] { Game.Pref("NazoFlag18"), gm.TapCount, gm.LinkChangeRoom.LinkHintScript.HintCount, Game.Pref("TapCountBak"), Game.Pref("NazoFlagBak0") });
		Assert.InRange(gm.TimeCount, 70f, 75f);
		Assert.Equal("Hint : 3", gm.LinkChangeRoom.LinkHintScript.HintText.text);
	}

	[Fact]
	public void R8_HintsOpenForTheProgressOrTellThereIsNoNetwork()
	{
		// Flag 5 gives hint level 1. Each hint press adds one to the count and stores it in both
		// HintCount keys.
		GuiManager gm = Game.Play(0, "NazoFlag5=1");
		HintScript hs = gm.LinkChangeRoom.LinkHintScript;
		Game.Do("call HintScript.PushHintButton");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { hs.HintCount, Game.Pref("HintCount"), Game.Pref("HintCountBak") });
		Assert.Equal(1, hs.HintLevel);
		Assert.Equal("Hint1_1", hs.HintPanelObj[0].GetComponent<Image>().sprite.name);
		// The hint has two pages: page one shows only Next, and page two shows only Pre plus its
		// second image.
		Assert.Equal("1/2", hs.PageText.text);
		Assert.True(Game.Shown("Next") && !Game.Shown("Pre") && !Game.Shown("HintPage1"));
		Game.Do("call HintScript.PushNextButton");
		Assert.Equal("2/2", hs.PageText.text);
		Assert.True(Game.Shown("HintPage1") && Game.Shown("Pre") && !Game.Shown("Next"));
		Game.Do("call HintScript.PushPreButton");
		Assert.Equal("1/2", hs.PageText.text);
		Assert.True(!Game.Shown("HintPage1") && Game.Shown("Next"));
		// isTapStart is cleared first so that the asserts show closing the hint turns input back
		// on.
		gm.isTapStart = false;
		Game.Do("call HintScript.CloaseHint");
		Assert.False(Game.Shown("HintPanel"));
		Assert.True(gm.isTapStart);

		// On Android with no network, the hint button shows the network notice instead of the
		// panel. Closing that notice also turns input back on.
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.NotReachable;
		Game.Do("call HintScript.PushHintButton");
		Assert.True(Game.Shown("NetChuui") && !Game.Shown("HintPanel"));
		Assert.Equal("Failed to fetch video.", GameObject.Find("NetChuui").transform.Find("Text").GetComponent<Text>().text);
		gm.isTapStart = false;
		Game.Do("call UnityAds.PushNetChuiCloseButton");
		Assert.False(Game.Shown("NetChuui"));
		Assert.True(gm.isTapStart);
		// With a network, a rewarded video plays before the panel opens, and the count reads 3
		// afterwards.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.Contains("Adfurikun: reward video played", Game.Do("call HintScript.PushHintButton"));
		Assert.True(Game.Shown("HintPanel") && Game.Shown("HintPage0"));
		Assert.Equal("Hint1_1", hs.HintPanelObj[0].GetComponent<Image>().sprite.name);
		Assert.Equal(3, hs.HintCount);
		// While isTapStart is off, a hint press leaves the count unchanged.
		gm.isTapStart = false;
		Game.Do("call HintScript.PushHintButton");
		Assert.Equal(3, hs.HintCount);

		Game.Do("call HintScript.PushBackMenu", "wait 0.1");
		Assert.NotNull(Game.The<TitleScript>());
	}

	[Fact]
	public void R9_TapsAndTimeAreCountedAndSaved()
	{
		GuiManager gm = Game.Play(1);
		// Two taps on empty space and one on arrow 1 all count, and each tap updates TapCountBak.
		Game.Do("tap", "tap", "tap 1");
		Assert.Equal("Tap : 3", gm.TapText.text);
		Assert.Equal(3, Game.Pref("TapCountBak"));
		// Pressing the back button does not add a tap.
		Game.Do("wait 0.6", "call GuiManager.PushModoruButton");
		Assert.Equal(3, gm.TapCount);
		float t = gm.TimeCount;
		// Two seconds of play add two seconds to TimeCount, and TimeCountBak holds a value stored
		// within the last second of that wait.
		Game.Do("wait 2");
		Assert.InRange(gm.TimeCount - t, 1.99f, 2.01f);
		Assert.InRange(PlayerPrefs.GetFloat("TimeCountBak", 0), t + 1, gm.TimeCount);
	}

	[Fact]
	public void R10_TheDoorKeyEndsTheGameWithTheCounts()
	{
		// Box 0 holds item 14, and the timer is set to 3725 seconds both in the saved key and in
		// the live field.
		GuiManager gm = Game.Play(0, "Language=1", "NazoFlag0=12", "BoxItemNum0=14", "ItemNum14=1", "TapCount=41", "HintCount=2");
		PlayerPrefs.SetFloat("TimeCount", 3725f);
		gm.TimeCount = 3725f;
		// Without the item selected, spot -42 stays and nothing starts.
		Game.Do("tap -42");
		Assert.True(Game.Shown("-42"));
		// With the item selected the door opens. isEnding turns on and taps are blocked.
		Game.Do("call ItemBox.PushItemBoxButton 0", "tap -42", "wait 1.1");
		Assert.True(gm.isEnding && !gm.isTapStart);
		Assert.Equal("Door", gm.LinkChangeRoom.Room3DObj[42].GetComponent<Animator>().State);
		// After 3.5 seconds the item box and counters are hidden and the ending story begins.
		Game.Do("wait 3.5");
		Assert.False(Game.Shown("ItemBoxRoot") || Game.Shown("Counters"));
		Assert.StartsWith("Leader:", GameObject.Find("MissionText").GetComponent<Text>().text);
		Game.SkipStory();
		// Taps through the remaining story, at most 20 times, until the end panel shows.
		for (int i = 0; i < 20 && !Game.Shown("EndPanel"); i++)
		{
			Game.Do("tap", "wait 0.2");
		}
		EndPanelScript ep = gm.LinkEndPanelScript;
		// 3725 seconds is one hour, two minutes and five seconds, and only the prefix up to the
		// tens of seconds is checked. Title_E follows Language 1.
		Assert.Equal("Taps " + gm.TapCount, ep.LanguageText[1].text);
		Assert.Equal("Hints 2", ep.LanguageText[2].text);
		Assert.StartsWith("Time 01:02:0", ep.LanguageText[3].text);
		Assert.Equal("Title_E", ep.TitleImage.sprite.name);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=jp.co.Normenia.SushiQuiz", Game.Do("call EndPanelScript.PushRevewButton"));
		// Closing the end panel leaves EndImage fully opaque, and SetReturnTitle then loads the
		// title.
		Game.Do("call GuiManager.PushBackMenuGui");
		Assert.False(Game.Shown("EndPanel"));
		Assert.Equal(1f, GameObject.Find("EndImage").GetComponent<Image>().color.a);
		Game.Do("call GuiManager.SetReturnTitle", "wait 0.1");
		Assert.NotNull(Game.The<TitleScript>());
	}

	[Fact]
	public void R11_BackOrEscapeTwiceLeavesTheRoom()
	{
		Game.Play(1);
		// The first Escape shows the quit image, and a second Escape while it shows returns to the
		// title.
		Game.Do("key Escape", "wait 1");
		Assert.True(Game.Shown("QuitImage"));
		Game.Do("key Escape", "wait 0.1");
		Assert.NotNull(Game.The<TitleScript>());

		Game.Play(1);
		// After 3.1 seconds the image is gone and the first press has expired. Two quick back
		// presses then return to the title.
		Game.Do("call GuiManager.PushModoruButton", "wait 3.1");
		Assert.False(Game.Shown("QuitImage"));
		Game.Do("call GuiManager.PushModoruButton", "call GuiManager.PushModoruButton", "wait 0.1");
		Assert.NotNull(Game.The<TitleScript>());
	}

	[Fact]
	public void R13_SoundsAndEffectsReachTheirSources()
	{
		GuiManager gm = Game.Play(1);
		SoundScript ss = gm.LinkSoundScript;
		// With PlayBGM unset the music plays; setting PlayBGM to 1 at the end turns it off.
		Assert.True(gm.BGMAudioSource.isPlaying);
		// Arrow taps play Se18 at half volume on the camera source. The effect root holds 36
		// clones.
		Game.Do("tap 1");
		Assert.Equal("Se18", ss.CamAudioSource.LastOneShot.name);
		Assert.Equal(0.5f, ss.CamAudioSource.LastVolume);
		Assert.Equal(36, gm.LinkSoundScript.EffObj.transform.childCount);

		System.Collections.Generic.List<GameObject> clones = new System.Collections.Generic.List<GameObject>();
		foreach (Transform t in ss.EffObj.transform)
		{
			clones.Add(t.gameObject);
		}
		// clones[12] is the first clone used for effect 2.
		GameObject first = clones[12];
		Transform at = gm.EffPosObj.transform.Find("39");
		at.position = new Vector3(0, 10, 0);
		// With the marker at (0,10,0), scale 1.5 and last argument 0.5, the clone lands at
		// (0,5.1,-5).
		gm.LinkChangeRoom.SetEffect(gm.EffPosObj, "39", 2, 1.5f, 0.5f);
		Assert.True(first.activeSelf && first.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(new Vector3(0, 5.1f, -5), first.transform.position);
		Assert.Equal(1.5f, first.transform.localScale.x);
		// Six more calls cycle through effect 2's clones and come back to clones[12]. With zero
		// arguments it sits 0.1 above the marker.
		for (int i = 0; i < 6; i++)
		{
			gm.LinkChangeRoom.SetEffect(gm.EffPosObj, "39", 2, 0, 0);
		}
		Assert.Equal(new Vector3(0, 10.1f, 0), first.transform.position);
		// StopEff stops playback, and EffNumFals(2) deactivates effect 2's clones.
		ss.StopEff();
		Assert.False(first.GetComponent<ParticleSystem>().isPlaying);
		ss.EffNumFals(2);
		Assert.False(first.activeSelf || clones[13].activeSelf);
		gm.LinkChangeRoom.SetEffect(gm.EffPosObj, "39", 2, 0, 0);
		Game.Do("wait 3.1");
		Assert.False(clones[14].activeSelf);

		gm = Game.Play(0, "PlayBGM=1");
		Assert.False(gm.BGMAudioSource.isPlaying);
	}

	[Fact]
	public void R15_PressedSpotsAndButtonsGrowUntilReleased()
	{
		Game.Play(1);
		GameObject spot = GameObject.Find("4");
		GameObject button = GameObject.Find("Modoru");
		// The press raycast target is filled in by hand because OnPointerDown is called directly.
		PointerEventData data = new PointerEventData();
		data.pointerPressRaycast.gameObject = spot;
		// Pressing a spot scales it to 1.2, and ending a drag restores it to 1.
		spot.GetComponent<DragMove>().OnPointerDown(data);
		Assert.Equal(1.2f, spot.transform.localScale.x);
		spot.GetComponent<DragMove>().OnEndDrag(data);
		Assert.Equal(1f, spot.transform.localScale.x);
		// Buttons grow the same way on press and shrink back once tapped.
		data.pointerPressRaycast.gameObject = button;
		button.GetComponent<GuiButtonScript>().OnPointerDown(data);
		Assert.Equal(1.2f, button.transform.localScale.x);
		Game.Do("tap Modoru");
		Assert.Equal(1f, button.transform.localScale.x);
		// A plain tap leaves the spot at scale 1 and still moves to room 4.
		Game.Do("tap 4");
		Assert.Equal(1f, spot.transform.localScale.x);
		Assert.True(Game.Shown("Room4"));
	}
}
