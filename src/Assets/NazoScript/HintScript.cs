/*
 * Shows paged hint images for the earliest unsolved puzzle and counts how often hints are asked
 * for. PushHintButton raises and saves the counter, then calls LinkUnityAds on Android and iOS or
 * OpenHint directly elsewhere. OpenHint asks SetHintLevel for a level, picks that level's sprite
 * array, and SetHintPanel loads it into the stacked page images. PushNextButton and PushPreButton
 * move PageNum between 0 and PageLeng-1, and CloaseHint hides the panel and re-enables tapping one
 * frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
public class HintScript : MonoBehaviour {

	public Sprite[] Hint0;	//バースデー
	public Sprite[] Hint1;	//お誕生日会
	public Sprite[] Hint2;	//誕生日プレゼント
	public Sprite[] Hint3;	//心当たりのある誕生日
	public Sprite[] Hint4;	//カーテン開けてびっくり
	public Sprite[] Hint5;	//ティッシュ
	public Sprite[] Hint6;	//四角
	public Sprite[] Hint7;	//４つ角
	public Sprite[] Hint8;	//線
	public Sprite[] Hint9;	//２４
	public Sprite[] Hint10;	//歯車
	public Sprite[] Hint11;	//設計図
	public Sprite[] Hint12;	//野
	public Sprite[] Hint13;	//定規
	public Sprite[] Hint14;	//怪獣
	public Sprite[] Hint15;	//おいかけっこ

	public GameObject[] HintPanelObj;
	public GameObject HintPanel;

	public UnityAds LinkUnityAds;
	public ChangeRoom LinkChangeRoom;
	public GuiManager LinkGuiManager;

	public int HintLevel;

	public Text PageText;
	public GameObject NextButton;
	public GameObject PreButton;

	public int PageNum;
	public int HintCount;
	public Text HintText;

	public int PageLeng = 1;

	void Start () {
	}

	void Update () {
	}

	// ヒント
	public void PushHintButton(){
		// Does nothing unless GuiManager currently accepts taps.
		if(!LinkGuiManager.isTapStart)
			return;

		HintCount++;
		HintText.text = "Hint : " + HintCount.ToString();

		// The count is written under a main key and a backup key.
		PlayerPrefs.SetInt("HintCount" , HintCount);
		PlayerPrefs.SetInt("HintCountBak" , HintCount);

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			LinkUnityAds.SetAdfuri();
		else
			OpenHint();
	}

	// 本編にもどる

	public void PushBackMenu(){
		LinkUnityAds.ShowRewardedAd();
		LinkGuiManager.SetReturnTitle();
	}

	// ヒント開く

	public void OpenHint(){

		SetHintLevel();

		HintPanel.SetActive(true);
		for(int i=0;i<HintPanelObj.Length;i++){
			HintPanelObj[i].SetActive(false);
		}
		// Page 0 stays visible, and PushNextButton shows later pages on top of it.
		HintPanelObj[0].SetActive(true);

		// -1 means every checked puzzle flag is nonzero, so the panel is closed again and no hint
		// is shown.
		if(HintLevel == -1){
			HintPanelObj[0].SetActive(false);
			HintPanel.SetActive(false);
		}
		
		else if(HintLevel == 0){
			SetHintPanel(Hint0);
		}
		
		else if(HintLevel == 1){
			SetHintPanel(Hint1);
		}
		
		else if(HintLevel == 2){
			SetHintPanel(Hint2);
		}
		
		else if(HintLevel == 3){
			SetHintPanel(Hint3);
		}
		
		else if(HintLevel == 4){
			SetHintPanel(Hint4);
		}
		
		else if(HintLevel == 5){
			SetHintPanel(Hint5);
		}
		else if(HintLevel == 6){
			SetHintPanel(Hint6);
		}
		else if(HintLevel == 7){
			SetHintPanel(Hint7);
		}
		else if(HintLevel == 8){
			SetHintPanel(Hint8);
		}
		else if(HintLevel == 9){
			SetHintPanel(Hint9);
		}
		else if(HintLevel == 10){
			SetHintPanel(Hint10);
		}
		else if(HintLevel == 11){
			SetHintPanel(Hint11);
		}
		else if(HintLevel == 12){
			SetHintPanel(Hint12);
		}
		else if(HintLevel == 13){
			SetHintPanel(Hint13);
		}
		else if(HintLevel == 14){
			SetHintPanel(Hint14);
		}
		else if(HintLevel == 15){
			SetHintPanel(Hint15);
		}
	}

	/// <summary>
	/// Copies sprite i into page object i, so HintPanelObj must hold at least p.Length entries. The
	/// method then resets to page 1 and shows Next only for a hint with more than one page; a
	/// 3-sprite hint reads 1/3.
	/// </summary>
	public void SetHintPanel(Sprite[] p){

		for(int i=0;i<p.Length;i++){
			HintPanelObj[i].GetComponent<Image>().sprite = p[i];
		}

		PageText.text = "1/" + p.Length.ToString();
		if(p.Length>1){
			NextButton.SetActive(true);
		}
		else{
			NextButton.SetActive(false);
		}
		PreButton.SetActive(false);
		PageNum = 0;

		PageLeng = p.Length;
	}


	// ヒント次ページ

	public void PushNextButton(){

		PageNum++;

		// Clamps at the last page: with PageLeng 3, a press at PageNum 2 stays on 3/3.
		if(PageNum == PageLeng){
			PageNum = PageLeng-1;
		}

		int pagenum = PageNum+1;
		PageText.text = pagenum + "/" + PageLeng;

		// Pages stack, so earlier page objects stay active underneath.
		HintPanelObj[PageNum].SetActive(true);

		if(PageNum>0){
			PreButton.SetActive(true);
		}
		if(PageNum==PageLeng-1){
			NextButton.SetActive(false);
		}
	}

	// ヒント前ページ

	public void PushPreButton(){
		
		PageNum--;
		
		if(PageNum <0){
			PageNum = 0;
		}

		int pagenum = PageNum+1;
		PageText.text = pagenum + "/" + PageLeng;

		// Hides the page just left, which uncovers the one below it.
		HintPanelObj[PageNum+1].SetActive(false);
		
		if(PageNum==0){
			PreButton.SetActive(false);
		}
		if(PageNum < PageLeng-1){
			NextButton.SetActive(true);
		}
	}
	
	// ヒント閉じる
	
	public void CloaseHint(){

		HintPanel.SetActive(false);
		StartCoroutine(CoCloaseHint());
	}
	
	IEnumerator CoCloaseHint(){
		// isTapStart is restored only on the next frame, after the frame that handled the close
		// press.
		yield return 0;
		LinkGuiManager.isTapStart = true;
	}

	public void SetHintLevel(){

		// Each unsolved flag (value 0) overwrites the level, and lower levels are checked later,
		// so the lowest unsolved level wins. For example, with NazoFlag[5] set and NazoFlag[9] and
		// NazoFlag[41] both 0, the result is 1.
		HintLevel = -1;

		if(LinkChangeRoom.NazoFlag[41]==0){
			HintLevel = 11;
		}
		if(LinkChangeRoom.NazoFlag[22]==0){
			HintLevel = 10;
		}
		if(LinkChangeRoom.NazoFlag[20]==0){
			HintLevel = 9;
		}
		if(LinkChangeRoom.NazoFlag[26]==0){
			HintLevel = 8;
		}
		if(LinkChangeRoom.NazoFlag[17]==0){
			HintLevel = 7;
		}
		if(LinkChangeRoom.NazoFlag[35]==0){
			HintLevel = 6;
		}
		if(LinkChangeRoom.NazoFlag[7]==0){
			HintLevel = 5;
		}
		if(LinkChangeRoom.NazoFlag[28]==0){
			HintLevel = 4;
		}
		if(LinkChangeRoom.NazoFlag[14]==0){
			HintLevel = 3;
		}
		if(LinkChangeRoom.NazoFlag[16]==0){
			HintLevel = 2;
		}
		if(LinkChangeRoom.NazoFlag[9]==0){
			HintLevel = 1;
		}
		if(LinkChangeRoom.NazoFlag[5]==0){
			HintLevel = 0;
		}
	}
}
