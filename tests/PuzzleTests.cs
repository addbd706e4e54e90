using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test begins with Game.Play, which deletes all saved keys, so no state carries over between
/// tests.
/// </summary>
public class PuzzleTests
{
	// Presses each dial of a lock as often as its digit says.
	static void Dial(string method, string digits)
	{
		for (int i = 0; i < digits.Length; i++)
		{
			// The digit is the press count. "1148" presses dial 0 once, dial 1 once, dial 2 four
			// times and dial 3 eight times; a '0' presses nothing.
			Game.Do(Enumerable.Repeat("call PuzzleScript." + method + " " + i, digits[i] - '0').ToArray());
		}
	}

	[Theory]
	[InlineData(16, "22", "PushDigitalButton", "PushDigitalOK", "1148", 19, "24")]
	[InlineData(15, "21", "PushMississippiButton", "PushMississippiOK", "1424", 18, "-28")]
	[InlineData(15, "18", "PushShikaButton", "PushShikaOK", "4672", 15, "-16")]
	[InlineData(8, "13", "PushHakoButton", "PushHakoOK", "4132", 12, "-22")]
	[InlineData(4, "5", "PushHikidashiButton", "PushHikidashiOK", "209", 7, "29")]
	public void R6_ANumberLockOpensOnlyOnItsAnswer(int room, string lockRoom, string button, string ok, string answer, int flag, string reward)
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=" + room);
		AudioSource se = gm.LinkSoundScript.CamAudioSource;
		// OK before any press is a wrong answer: Se10 plays, the flag stays 0 and the lock stays
		// on screen.
		Game.Do("tap " + lockRoom, "wait 0.6", "call PuzzleScript." + ok, "wait 1.1");
		Assert.Equal("Se10", se.LastOneShot.name);
		Assert.Equal(0, gm.LinkChangeRoom.NazoFlag[flag]);
		Assert.True(Game.Shown("Room" + lockRoom));

		Dial(button, answer);
		Game.Do("call PuzzleScript." + ok);
		Assert.Equal("Se11", se.LastOneShot.name);
		// The view leaves the lock at once. The flag and the reward are checked only after the 1.1
		// s wait.
		Assert.True(Game.Shown("Room" + room) && !gm.PuzzleObj.transform.Find(lockRoom).gameObject.activeSelf);
		Game.Do("wait 1.1");
		Assert.Equal(1, Game.Pref("NazoFlag" + flag));
		Assert.Equal(1, Game.Pref("NazoFlagBak" + flag));
		Assert.True(Game.Shown(reward));
		Assert.False(gm.RoomUIObj[room].transform.Find(lockRoom).gameObject.activeSelf);
		Assert.False(gm.LinkPuzzleScript.isOpenPuzzleKey);
	}

	[Fact]
	public void R6_DialsWrapAndTheOpenDrawerStopsTurning()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=4");
		PuzzleScript ps = gm.LinkPuzzleScript;
		// Eleven presses on one dial and seven on the other both end on "1", so both dials wrap.
		Game.Do(Enumerable.Repeat("call PuzzleScript.PushDigitalButton 0", 11).Concat(Enumerable.Repeat("call PuzzleScript.PushHakoButton 0", 7)).ToArray());
		Assert.Equal("1", ps.DigitalButtonObj[0].GetComponent<Image>().sprite.name);
		Assert.Equal("1", ps.HakoButtonObj[0].GetComponent<Image>().sprite.name);
		// Once flag 7 is set, the drawer dial no longer turns.
		gm.LinkChangeRoom.NazoFlag[7] = 1;
		Game.Do("call PuzzleScript.PushHikidashiButton 0");
		Assert.Equal("0", ps.HikidashiButtonObj[0].GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void R6_BookColoursCycleAndOpenTheBook()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=10");
		PuzzleScript ps = gm.LinkPuzzleScript;
		Game.Do("tap 11", "wait 0.6");
		// Nine presses from 0 land on colour 3, so the colours cycle every six (9 = 6 + 3).
		Dial("PushHonKeyButton", "9");
		Assert.Equal(3, ps.HonKeyColorInt[0]);
		Assert.Equal(ps.HonKeyColor[3], ps.HonKeyMat[0].color);
		// The nine earlier presses still count, so the code entered is 3, 5, 1.
		Dial("PushHonKeyButton", "051");
		Game.Do("call PuzzleScript.PushHonKeyOK", "wait 0.6");
		Assert.Equal(1, Game.Pref("NazoFlag9"));
		Assert.Equal("Book", ps.HonObj.GetComponent<Animator>().State);
		Assert.True(Game.Shown("Room10") && Game.Shown("17") && !Game.Shown("BookBelt"));
	}

	[Fact]
	public void R6_PictureOrderResetsOnTheSeventhPressAndOnEntering()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=3");
		PuzzleScript ps = gm.LinkPuzzleScript;
		Game.Do("tap 19", "wait 0.6");
		// The seventh press clears the order: PicNum returns to 0 and the first button goes dark.
		foreach (int a in new[] { 2, 3, 1, 0, 1, 2, 3 })
		{
			Game.Do("call PuzzleScript.PushPicButton " + a);
		}
		Assert.Equal(0, ps.PicNum);
		Assert.Equal("PicOff", ps.PicButtonObj[0].GetComponent<Renderer>().material.name);
		// One press, then leaving for room 3 and coming back, clears all six entries.
		Game.Do("call PuzzleScript.PushPicButton 2", "tap 3", "wait 0.6", "tap 19", "wait 0.6");
		Assert.Equal(new int[6], ps.PicQuad);
		foreach (int a in new[] { 2, 3, 1, 0, 1, 2 })
		{
			Game.Do("call PuzzleScript.PushPicButton " + a);
		}
		Assert.Equal("PicOn", ps.PicButtonObj[5].GetComponent<Renderer>().material.name);
		Game.Do("call PuzzleScript.PushPicOK", "wait 2.1");
		Assert.Equal(1, Game.Pref("NazoFlag17"));
		Assert.Equal("Gaku", ps.PicRootObj.GetComponent<Animator>().State);
		Assert.True(Game.Shown("Room3") && Game.Shown("27") && gm.LinkChangeRoom.Room3DObj[25].activeSelf);
	}

	[Fact]
	public void R6_AppleShelfTakesAtMostFiveApplesAndOpensOnItsPattern()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=26", "BoxItemNum0=7", "ItemNum7=1");
		PuzzleScript ps = gm.LinkPuzzleScript;
		// With no item selected, a shelf press places nothing.
		Game.Do("call PuzzleScript.PushAppleTanaButton 0");
		Assert.Equal(0, ps.CheckAppleTana());
		Game.Do("call ItemBox.PushItemBoxButton 0");
		// Only five apples go on; the press on slot 5 places none. The item's sprite shows how
		// many are on the shelf.
		foreach (int a in new[] { 0, 1, 2, 3, 4, 5 })
		{
			Game.Do("call PuzzleScript.PushAppleTanaButton " + a);
		}
		Assert.Equal(5, ps.CheckAppleTana());
		Assert.Equal("Apple5", Game.Box(0));
		Game.Do("call PuzzleScript.PushAppleTanaOK");
		Assert.Equal("Se10", gm.LinkSoundScript.CamAudioSource.LastOneShot.name);
		// Pressing a filled slot takes its apple back, so slots 0, 1, 4 and 6 end up filled.
		Game.Do("call PuzzleScript.PushAppleTanaButton 2", "call PuzzleScript.PushAppleTanaButton 3", "call PuzzleScript.PushAppleTanaButton 6");
		Assert.Equal("Apple4", Game.Box(0));
		Game.Do("call PuzzleScript.PushAppleTanaOK", "wait 1.1");
		Assert.Equal(1, Game.Pref("NazoFlag25"));
		Assert.Equal("AppleFuta", ps.AppleFutaAnim.State);
		Assert.Equal("Empty", Game.Box(0));
		Assert.True(Game.Shown("-26"));
	}

	[Fact]
	public void R6_PiecesArePlacedTakenBackAndOpenThePanel()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=29", "BoxItemNum0=9", "BoxItemNum1=10", "BoxItemNum2=11");
		PuzzleScript ps = gm.LinkPuzzleScript;
		Game.Do("call ItemBox.PushItemBoxButton 0", "call PuzzleScript.PushPButton 4");
		Assert.Equal(1, Game.Pref("NazoFlag33"));
		Assert.Equal(ps.PObjPos[4].position, ps.PObj[0].transform.position);
		Assert.Equal("Empty", Game.Box(0));
		// Pressing an occupied spot returns its piece to the box.
		Game.Do("call PuzzleScript.PushPButton 4", "wait 1.5");
		Assert.Equal(0, Game.Pref("NazoFlag33"));
		Assert.False(ps.PObj[0].activeSelf);
		Assert.Equal("PieceA", Game.Box(0));
		Game.Do("call PuzzleScript.PushPOK");
		Assert.Equal("Se10", gm.LinkSoundScript.CamAudioSource.LastOneShot.name);

		// Each spot's flag is its item number minus 8. Item 11 on spot 0 gives 3, item 9 on spot 1
		// gives 1, item 10 on spot 3 gives 2, and empty spot 2 stays 0. The earlier item 9 on spot
		// 4 set flag 33 to 1 the same way.
		Game.Do("call ItemBox.PushItemBoxButton 2", "call PuzzleScript.PushPButton 0", "call ItemBox.PushItemBoxButton 0", "call PuzzleScript.PushPButton 1",
			"call ItemBox.PushItemBoxButton 1", "call PuzzleScript.PushPButton 3");
		Assert.Equal(new[] { 3, 1, 0, 2 }, gm.LinkChangeRoom.NazoFlag.Skip(29).Take(4));
		Assert.Equal(3, Game.Pref("NazoFlagBak29"));
		Game.Do("call PuzzleScript.PushPOK", "wait 0.6");
		Assert.Equal(1, Game.Pref("NazoFlag34"));
		Assert.True(Game.Shown("Room4") && Game.Shown("-35") && !Game.Shown("29"));
	}

	[Fact]
	public void R6_GachaTurnsACoinIntoAPiece()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=17", "BoxItemNum0=3", "BoxItemNum1=1");
		PuzzleScript ps = gm.LinkPuzzleScript;
		// Without a coin selected, the machine does not start.
		Game.Do("call PuzzleScript.Gacha3DStart");
		Assert.False(ps.isGachaPlay);
		Game.Do("call ItemBox.PushItemBoxButton 0", "call PuzzleScript.Gacha3DStart", "wait 3.5");
		Assert.True(ps.isGachaPlay && !gm.isMove);
		Assert.Equal("Window50", ps.GachaMat.mainTexture.name);
		Game.Do("wait 5.5");
		// About 9 s after starting, box 0's item has become PieceB and box 1 is untouched.
		Assert.Equal(new[] { "PieceB", "Coin" }, new[] { Game.Box(0), Game.Box(1) });
		Assert.Equal("Window100", ps.GachaWindowMat.mainTexture.name);
		Assert.True(!ps.isGachaPlay && gm.isMove);
		Game.Do("call ItemBox.PushItemBoxButton 1", "call PuzzleScript.Gacha3DStart", "wait 9");
		Assert.Equal("PieceA", Game.Box(1));
	}

	[Fact]
	public void R6_PanelOneOpensOnlyAfterTheDrawer()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=4");
		// Without flag 7 the panel stays shut and the room keeps its controls.
		Game.Do("call PuzzleScript.PushPanelOpenButton 1");
		Assert.False(Game.Shown("Panel1"));
		Assert.True(gm.isMove && Game.Shown("UIRoot"));
		Game.Do("call PuzzleScript.PushPanelOpenButton 0");
		Assert.True(Game.Shown("Panel0") && !gm.isMove && !Game.Shown("UIRoot"));
		Game.Do("call PuzzleScript.PushCloseButton 0");
		Assert.True(!Game.Shown("Panel0") && gm.isMove && Game.Shown("UIRoot"));
		gm.LinkChangeRoom.NazoFlag[7] = 1;
		Game.Do("call PuzzleScript.PushPanelOpenButton 1");
		Assert.True(Game.Shown("Panel1"));
		// While panel 1 is open, spot 29 in room 4 takes no taps; closing it gives them back.
		Assert.False(gm.RoomUIObj[4].transform.Find("29").GetComponent<Image>().raycastTarget);
		Game.Do("call PuzzleScript.PushCloseButton 1");
		Assert.True(gm.RoomUIObj[4].transform.Find("29").GetComponent<Image>().raycastTarget);
	}

	[Fact]
	public void R6_ColourDrawerOpensWhenItsFourItemsArePlaced()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=25", "BoxItemNum0=5", "BoxItemNum1=6", "BoxItemNum2=8", "BoxItemNum3=12");
		string[] spots = { "-21", "-23", "-27", "-36" };
		for (int i = 0; i < 4; i++)
		{
			// The first tap, with nothing selected, does nothing. After box i is selected, the
			// second tap places the item and hides the spot.
			Game.Do("tap " + spots[i], "call ItemBox.PushItemBoxButton " + i, "tap " + spots[i], "wait 0.1");
			Assert.False(Game.Shown(spots[i]));
		}
		Assert.True(Game.Shown("Room15"));
		// Flag 37 is saved only after the 1.1 s wait.
		Game.Do("wait 1.1");
		Assert.Equal(1, Game.Pref("NazoFlag37"));
		Assert.True(Game.Shown("-38") && !Game.Shown("25"));
		Assert.Equal("Se11", gm.LinkSoundScript.CamAudioSource.LastOneShot.name);
	}

	[Fact]
	public void R7_TheBalanceTakesWeightsAndOpensOnThreeAgainstFour()
	{
		GuiManager gm = Game.Play(0, "NazoFlag0=39", "BoxItemNum0=2", "BoxItemNum1=3", "BoxItemNum2=4");
		Transform b39 = gm.RoomObj[39].transform, b5 = gm.RoomObj[5].transform, b0 = gm.RoomObj[0].transform;
		Game.Do("call ItemBox.PushItemBoxButton 0", "tap L");
		// One weight on a pan shows parts in rooms 39, 5 and 0 together. A second tap on the same
		// pan takes it off.
		Assert.True(b39.Find("D").gameObject.activeSelf && b5.Find("G").gameObject.activeSelf && b0.Find("H").gameObject.activeSelf);
		Game.Do("tap L");
		Assert.False(b39.Find("D").gameObject.activeSelf || b5.Find("G").gameObject.activeSelf || b0.Find("H").gameObject.activeSelf);
		// Item 3 on the left and item 4 on the right is the opening pair. Input locks while the
		// balance moves.
		Game.Do("call ItemBox.PushItemBoxButton 1", "tap L", "call ItemBox.PushItemBoxButton 2", "tap R");
		Assert.True(b39.Find("B").gameObject.activeSelf && b39.Find("F").gameObject.activeSelf && b5.Find("I").gameObject.activeSelf && b0.Find("J").gameObject.activeSelf);
		Assert.False(gm.isMove);
		Game.Do("wait 2.1");
		Assert.Equal(new[] { "Lantern", "Empty", "Empty" }, new[] { Game.Box(0), Game.Box(1), Game.Box(2) });
		Assert.True(b39.Find("H").gameObject.activeSelf && b5.Find("K").gameObject.activeSelf && b0.Find("L").gameObject.activeSelf);
		Assert.False(b39.Find("B").gameObject.activeSelf);
		Assert.True(Game.Shown("-16") && gm.isMove);
	}
}
