/*
 * Runs a two-page how-to screen on the title menu with looping hand animations. PushHowToButton
 * applies the saved language, swaps the start menu for the how-to root and starts the page 0
 * coroutine. The left and right buttons stop any running animation, move PageNum, start that
 * page's coroutine and refresh the label and arrows. The length of SetPageCoroutine, set to 2 in
 * Start, doubles as the page count for wrapping, the label and the arrow logic. Closing stops the
 * animations and shows the start menu again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HowToScript : MonoBehaviour {

	public TitleScript LinkTitleScript;
	public GameObject HowToRootObj;
	public GameObject StartMenuObj;

	public GameObject[] HowToObj;

		// HowToPage0
	public int Language;								//0:Japanese		1:english
	public GameObject YubiImageRoot;
	public GameObject[] YubiImage;
		// HowToPage1
	public GameObject YubiImageRoot1;
	public GameObject[] YubiImage1;

	public Text[] HowToText;
	public string[] HowToTextJ;
	public string[] HowToTextE;
	
	/// <summary>
	/// Holds one slot per page, and the button handlers index it, so Start must run before any of
	/// them.
	/// </summary>
	Coroutine[] SetPageCoroutine;
	public int PageNum;

	public Text PageText;
	public GameObject LeftButtonObj;
	public GameObject RightButtonObj;

	public RectTransform[] YubiPos;
	public GameObject KeyImageObj;
	public RectTransform[] KeyPos;
	public GameObject[] BGImageObj;
	public GameObject UseItemImageObj;
	public GameObject UseDoorObj;


	void Start () {
		HowToRootObj.SetActive(false);
		SetPageCoroutine = new Coroutine[2];
	}
	
	void Update () {
	}

	public void PushHowToButton(){
		PageNum = 0;
		
		LinkTitleScript.PlaySound(0,1.0f);

		SetLanguage();

		HowToRootObj.SetActive(true);
		StartMenuObj.SetActive(false);

		SetPage();
		SetPageText();

		SetPageCoroutine[0] = StartCoroutine(CoSetPage0());
	
	}


	/// <summary>
	/// Shows background 0 and switches between the two finger images every 0.4 s until the
	/// coroutine is stopped.
	/// </summary>
	IEnumerator CoSetPage0(){

		BGImageObj[0].SetActive(true);
		BGImageObj[1].SetActive(false);

		YubiImage[0].SetActive(true);
		YubiImage[1].SetActive(false);

		while(true){
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(false);
			YubiImage[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(true);
			YubiImage[1].SetActive(false);
		}
	}

	/// <summary>
	/// Each pass runs these steps in order. The finger slides from YubiPos[0] to [1] in 1.2 s and
	/// taps. The key grows from 1x to 3x while moving from KeyPos[2] to [0] in 0.5 s, then shrinks
	/// back to 1x while moving to KeyPos[1] in 1 s. The finger moves to YubiPos[2] and taps, the
	/// use-item image appears, and the finger moves to YubiPos[3] and taps. Finally the key is
	/// replaced by the door image for 1 s.
	/// </summary>
	IEnumerator CoSetPage1(){

		while(true){
			BGImageObj[0].SetActive(false);
			BGImageObj[1].SetActive(true);

			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			UseItemImageObj.SetActive(false);
			UseDoorObj.SetActive(false);

			KeyImageObj.SetActive(true);
			// Positions and scale are reset at the top of every pass, so each loop starts from the
			// same layout.
			YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = YubiPos[0].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().anchoredPosition = KeyPos[2].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);

			float Timer = 1.2f;
			float t=0;
			float p=0;
			Vector2 orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t < Timer){
				t+=Time.deltaTime;
				// p is the fraction of this leg that has elapsed; Mathf.Lerp clamps it at 1, so
				// the finger lands exactly on the target even when t overshoots Timer.
				p=t/Timer;
				Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x , YubiPos[1].anchoredPosition.x , p);
				pos.y = Mathf.Lerp(orip.y , YubiPos[1].anchoredPosition.y , p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
				yield return 0;
			}

			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			Timer = 0.5f;
			t=0;
			p=0;
			orip = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			while(t < Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x , KeyPos[0].anchoredPosition.x , p);
				pos.y = Mathf.Lerp(orip.y , KeyPos[0].anchoredPosition.y , p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition = pos;
				Vector3 sc = KeyImageObj.GetComponent<RectTransform>().localScale;
				// Scale follows p: at t = 0.25 of 0.5 s, p = 0.5 and the key is drawn at 2x.
				sc.x = 1 + (p*2);
				sc.y = 1 + (p*2);
				KeyImageObj.GetComponent<RectTransform>().localScale = sc;
				yield return 0;
			}

			yield return new WaitForSeconds(0.5f);
			Timer = 1.0f;
			t=0;
			p=0;
			orip = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			while(t < Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x , KeyPos[1].anchoredPosition.x , p);
				pos.y = Mathf.Lerp(orip.y , KeyPos[1].anchoredPosition.y , p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition = pos;
				Vector3 sc = KeyImageObj.GetComponent<RectTransform>().localScale;
				// Mirrors the growth leg, taking the scale from 3 back down to 1.
				sc.x = 3 - (p*2);
				sc.y = 3 - (p*2);
				KeyImageObj.GetComponent<RectTransform>().localScale = sc;
				yield return 0;
			}

			yield return new WaitForSeconds(0.5f);
			Timer = 1f;
			t=0;
			p=0;
			orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t < Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x , YubiPos[2].anchoredPosition.x , p);
				pos.y = Mathf.Lerp(orip.y , YubiPos[2].anchoredPosition.y , p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
				yield return 0;
			}

			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			UseItemImageObj.SetActive(true);

			Timer = 1f;
			t=0;
			p=0;
			orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t < Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x = Mathf.Lerp(orip.x , YubiPos[3].anchoredPosition.x , p);
				pos.y = Mathf.Lerp(orip.y , YubiPos[3].anchoredPosition.y , p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
				yield return 0;
			}

			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			UseItemImageObj.SetActive(false);
			KeyImageObj.SetActive(false);
			UseDoorObj.SetActive(true);

			yield return new WaitForSeconds(1.0f);
		}
	}


	void SetLanguage(){
		// Defaults to 0 (Japanese) when unset, and any value other than 0 or 1 leaves the texts
		// unchanged. HowToTextJ and HowToTextE need an entry for each HowToText.
		Language = PlayerPrefs.GetInt("Language",0);
		for(int i=0;i<HowToText.Length;i++){
			if(Language==0){
				HowToText[i].text = HowToTextJ[i];
			}
			else if(Language==1){
				HowToText[i].text = HowToTextE[i];
			}
		}
	}
	
	public void PushCloseButton(){
		
		LinkTitleScript.PlaySound(0,1.0f);
		HowToRootObj.SetActive(false);
		StartMenuObj.SetActive(true);

		StopPageAnim();
	}


	public void PushLeftButton(){
		
		LinkTitleScript.PlaySound(0,1.0f);

		StopPageAnim();

		PageNum--;
		// Clamps at the first page instead of wrapping.
		if(PageNum==-1){
			PageNum = 0;
		}

		if(PageNum == 0){
			SetPageCoroutine[0] = StartCoroutine(CoSetPage0());
		}

		SetPageText();

		SetPage();
	}


	public void PushRightButton(){
		
		LinkTitleScript.PlaySound(0,1.0f);

		StopPageAnim();

		PageNum++;
		// Moving past the last page wraps to page 0.
		if(PageNum==SetPageCoroutine.Length){
			PageNum = 0;
		}

		if(PageNum==1){
			SetPageCoroutine[1] = StartCoroutine(CoSetPage1());
		}
		else if(PageNum==2){
		}

		SetPageText();

		SetPage();
	}

	void StopPageAnim(){

		// Stops every stored coroutine; null slots are pages whose animation has not been started
		// yet.
		for(int i=0;i<SetPageCoroutine.Length;i++){
			if( SetPageCoroutine[i] != null ){
				StopCoroutine( SetPageCoroutine[i] );
			}
		}
	}

	void SetPageText(){
		int pagenum = PageNum + 1;
		// For example, page index 1 shows 2/2.
		PageText.text = pagenum.ToString() + "/" + SetPageCoroutine.Length;
	}

	void SetPage(){
			// The order matters: the last-page check runs after the PageNum>0 check and overrides
			// it. With two pages, page 0 shows only Right and page 1 shows only Left.
			if(PageNum==0){
				LeftButtonObj.SetActive(false);
				RightButtonObj.SetActive(true);
			}
			if(PageNum>0){
				LeftButtonObj.SetActive(true);
				RightButtonObj.SetActive(true);
			}
			if(PageNum==SetPageCoroutine.Length-1){
				LeftButtonObj.SetActive(true);
				RightButtonObj.SetActive(false);
			}
	}


}
