/*
 * Drives the title scene: Start restores saved settings from PlayerPrefs, and the player can pick
 * resolution scale, language, camera, BGM and color options and move between the start menu, the
 * settings menu and the confirm panels. Each setting follows one pattern: a Start or Set method
 * applies the stored value without sound, a Push method handles a button press with a click sound,
 * and both enlarge the chosen button to 1.2 and write the value to its PlayerPrefs key only when
 * it differs from the Old value. Escape and the back button step out of an open menu first; from
 * the top menu they start a three-second fade, during which a second press quits. Several values
 * fall back to a Bak key when the main key holds 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

using UnityEngine.UI;


public class TitleScript : MonoBehaviour
{
	//終了
	bool isQuit;
	public GameObject OuitImageObj;
	/// <summary>
	/// Handle of the running quit fade, kept so StopQuitAgain can cancel it.
	/// </summary>
	Coroutine QuitCoroutine;

	//Title
	public GameObject LoadButtonObj;
	public GameObject StartButtonObj;
	public GameObject ContinueButtonObj;
	public GameObject NewGameButtonObj;
	public GameObject ButtonSet;
	public GameObject StartMenuObj;
	public GameObject SetteiMenuObj;

	//解像度
	private static int OriWidth=0;
	private static int OriHeight=0;
	public GameObject[] KaizouButton;
	public Text HeightText;
	public Text DisplayResolutionText;
	int Kaizou;
	int OldKaizou;
	int FirstTime;

	//写真ON_OFF
	public GameObject ImageCamera;
	
	//ON_OFF
	public GameObject[] ColorButton;
	int Color;
	int OldColor;
	public Texture[] LUTTexture;

		//言語設定
	public GameObject[] LanguageButton;
	int Language;
	int OldLanguage;
	
		//カメラ
	public GameObject[] CameraSelectButton;
	int CameraSelect;
	int OldCameraSelect;

	//デバッグ
	int[] DebugNazoFlag;
	int[] DebugBoxItemNum;
	int[] DebugItemNum;

	//サウンド
	public AudioClip[] AudioClipSound;
	public bool isStart;
	public bool isSettei;
	public Text DebugText;
		//BGM_ON_OFF
	public GameObject[] PlayBGMButton;
	public int PlayBGM;
	public int OldPlayBGM;

	//テキスト表示
	public Image TitleObjImage;
	public Sprite[] TitleSprite;
	public Text NewGameObjText;
	public string[] NewGameText;
	public Text ContinueObjText;
	public string[] ContinueText;
	public Text StartObjText;
	public string[] StartText;
	public Text LoadObjText;
	public string[] LoadText;
	public Text SaveObjText;
	public string[] SaveText;
	public Text DeleteObjText;
	public string[] DeleteText;

	//新しくはじめる
	public GameObject NewGameChuuiObj;
	public Text NewGameChuuiObjText;
	public string[] NewGameChuuiText;

	//セーブした時の内容変更
	public Text SaveGameChuuiObjText;
	public string[] SaveGameChuuiText;
	//ロードした時の内容変更
	public GameObject LoadGameChuuiObj;
	public Text LoadGameChuuiObjText;
	public string[] LoadGameChuuiText;

	//セーブデーターの有無
	public GameObject PlayDataSaveObj;
	public int SavePlayData;
	//セーブ管理
	public GameObject SaveOKPanelObj;
	//セーブ削除
	public GameObject DelOKPanelObj;
	public Text DelGameChuuiObjText;
	public string[] DelGameChuuiText;

	public bool isAutoQuit;


	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate =60;

		SetText();
		// Only the first title load records the size; a later load would read a screen already
		// scaled by SetScreenChange.
		if(OriWidth==0)
		{
		OriWidth=Screen.width;
		OriHeight=Screen.height;
		}

		DebugNazoFlag = new int[200];
		DebugBoxItemNum=new int[5];
		DebugItemNum=new int[100];
		FirstTime=PlayerPrefs.GetInt("FirstTime",0);
		// A 0 in the main key falls back to its Bak copy. SavePlayData below uses the same two-key
		// pattern, and so do the tap, hint and time counts in PushDebugSave.
		if(FirstTime==0)
		{
			FirstTime=PlayerPrefs.GetInt("FirstTimeBak",0);
		}
		SavePlayData=PlayerPrefs.GetInt("SavePlayData",0); 
		if(SavePlayData==0)
		{
			SavePlayData=PlayerPrefs.GetInt("SavePlayDataBak",0); 
		}
		Kaizou=PlayerPrefs.GetInt("Kaizou",0);
		// Every Old value starts at 0, so a stored index of 0 writes nothing and skips
		// SetResolution, while any other stored index resizes the screen on load.
		StartKaizouButton(Kaizou);
		GetKaizou();
		DisplayResolutionText.text="Display Resolution";
		Color=PlayerPrefs.GetInt("Color",0);


		// A value of -1 means no language has been stored yet; StartLanguageButton then chooses
		// one from the system language.
		Language=PlayerPrefs.GetInt("Language",-1);
		StartLanguageButton(Language);

		CameraSelect=PlayerPrefs.GetInt("CameraSelect",0);
		SetCameraSelectButton(CameraSelect);

		PlayBGM=PlayerPrefs.GetInt("PlayBGM",0);
		SetBGMButton(PlayBGM);




		StartMenuObj.SetActive(true);
		SetteiMenuObj.SetActive(false);
		SaveOKPanelObj.SetActive(false);
		DelOKPanelObj.SetActive(false);
		// Must run after FirstTime and SavePlayData are loaded above, since it shows Continue and
		// Load from them.
		SetFirstTime();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)==true)
		{if(!isQuit)
			{
				SetQuit();
			}
		}
	}

	public void SetFirstTime()
	{
		if(FirstTime==0)
		{
			ContinueButtonObj.SetActive(false);
			NewGameButtonObj.SetActive(true);
		}
		else if(FirstTime==1)
		{
			ContinueButtonObj.SetActive(true);
			NewGameButtonObj.SetActive(true);
		}

		if(SavePlayData==0)
		{
			LoadButtonObj.SetActive(false);
		}
		else
		{
			LoadButtonObj.SetActive(true);
		}
	}
	//テキスト設定
	void SetText()
	{


		// Index 0 holds Japanese and index 1 English, matching the Language value.
		// SaveGameChuuiText adds a second pair at 2 and 3, used while no save exists yet.
		NewGameChuuiText=new string[2];
		NewGameChuuiText[0]="つづきからのデータは消えます\n必要であれば、設定画面から\nセーブしましょう。";
		NewGameChuuiText[1]="Saved data will be lost.\nYou can save in the setting screen.";
		SaveGameChuuiText=new string[4];
		SaveGameChuuiText[0]="以前のセーブデータは消えます。";
		SaveGameChuuiText[1]="Saved data will be lost.";
		SaveGameChuuiText[2]="セーブします。";
		SaveGameChuuiText[3]="Save the data.";
		DelGameChuuiText=new string[2];
		DelGameChuuiText[0]="セーブデータを消して、\nアプリを終了します。";
		DelGameChuuiText[1]="Delete the saved data \nand quit the application.";
		
		LoadGameChuuiText=new string[2];
		LoadGameChuuiText[0]="つづきからのデータは\n上書きされます。";
		LoadGameChuuiText[1]="Saved data will be overwritten.";


	}





	//-----------------------------サウンド設定----------------------------------
	//サウンド再生
	public void PlaySound(int n,float vol)
	{		
		GetComponent<AudioSource>().PlayOneShot(AudioClipSound[n],vol);		
	}

	//---------------------------- 終了処理 ---------------------------
	public void PushModoruButton()
	{
		PlaySound(0,1.0f);
		// The first press backs out of a menu or opens the quit prompt; a press while the prompt
		// is running quits.
		if(!isQuit)
		{
			SetQuit();
		}
		else
		{
			Application.Quit();
		}
	}



	//カメラ設定
	public void PushCameraSelectButton(int n)
	{
		CameraSelect=n;
		for(int i=0;i<CameraSelectButton.Length;i++)
		{
			CameraSelectButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);


		}
		CameraSelectButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		// The sound and the PlayerPrefs write happen only on a real change; pressing the button
		// that is already selected only reapplies the scale.
		if(CameraSelect!=OldCameraSelect)
		{
			PlaySound(0,1.0f);
			SetCameraSelectChange(n);
		}

	}

	/// <summary>
	/// Called from Start to show the stored choice without a click sound.
	/// </summary>
	public void SetCameraSelectButton(int n)
	{
		
		CameraSelect=n;
		for(int i=0;i<CameraSelectButton.Length;i++)
		{
			CameraSelectButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
			
			
		}
		CameraSelectButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		if(CameraSelect!=OldCameraSelect)
		{
			SetCameraSelectChange(n);
		}
		
	}
	
	void SetCameraSelectChange(int n)
	{

		
		OldCameraSelect=CameraSelect;
		PlayerPrefs.SetInt("CameraSelect",CameraSelect);
	}
	
	
	//BGM_ON_OFF
	public void PushBGMButton(int n)
	{
		PlayBGM=n;
		for(int i=0;i<PlayBGMButton.Length;i++)
		{
			PlayBGMButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		PlayBGMButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		
		if(PlayBGM!=OldPlayBGM)
		{
			PlaySound(0,1.0f);
			OldPlayBGM=PlayBGM;
			PlayerPrefs.SetInt("PlayBGM",PlayBGM);
		}
	}
	public void SetBGMButton(int n)
	{
		PlayBGM=n;
		for(int i=0;i<PlayBGMButton.Length;i++)
		{
			PlayBGMButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		PlayBGMButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		if(PlayBGM!=OldPlayBGM)
		{
			OldPlayBGM=PlayBGM;
			PlayerPrefs.SetInt("PlayBGM",PlayBGM);
		}
	}
	
	//---------------------------- 言語設定 ---------------------------

		//ボタン操作
	public void StartLanguageButton(int n)
	{
		// SetLanguageChange stores the field Language, which still holds -1 here, so this first
		// call writes -1 and sets OldLanguage to -1. Language=n below then differs, and the second
		// call stores the chosen 0 or 1.
		if(n==-1)
		{
			if(Application.systemLanguage==SystemLanguage.Japanese)
			{
				n=0;
				
			}
			else
			{
				n=1;
			}
			SetLanguageChange(n);
		}
		Language=n;
		for(int i=0;i<LanguageButton.Length;i++)
		{
			LanguageButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		LanguageButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		if(Language!=OldLanguage)
		{
			SetLanguageChange(n);
		}
		SetLanguageChangeObj();
	}
	public void PushLanguageButton(int n)
	{
		
		Language=n;
		for(int i=0;i<LanguageButton.Length;i++)
		{
			LanguageButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		LanguageButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		if(Language!=OldLanguage)
		{
			PlaySound(0,1.0f);
			SetLanguageChange(n);	
			SetLanguageChangeObj();	
		}
	}

		//設定変更
	void SetLanguageChange(int n)
	{
		OldLanguage=Language;
		PlayerPrefs.SetInt("Language",Language);
	}
	void SetLanguageChangeObj()
	{
		// Language indexes every text array, so each one needs entries 0 and 1.
		TitleObjImage.sprite=TitleSprite[Language];
		NewGameObjText.text=NewGameText[Language];
		ContinueObjText.text=ContinueText[Language];
		StartObjText.text=StartText[Language];
		LoadObjText.text=LoadText[Language];
		SaveObjText.text=SaveText[Language];
		DeleteObjText.text=DeleteText[Language];

		NewGameChuuiObjText.text=NewGameChuuiText[Language];
		if(SavePlayData==1)
		{
		SaveGameChuuiObjText.text=SaveGameChuuiText[Language];
		}
		else
		{
		// With no save yet, the notice uses entry 2 or 3.
		SaveGameChuuiObjText.text=SaveGameChuuiText[Language+2];
		}
		DelGameChuuiObjText.text=DelGameChuuiText[Language];
		LoadGameChuuiObjText.text=LoadGameChuuiText[Language];
	}
	

	//---------------------------- 写真ON_OFF ---------------------------
	
	//ボタン操作
	public void PushColorButton(int n)
	{
		Color=n;
		for(int i=0;i<ColorButton.Length;i++)
		{
			ColorButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		ColorButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		if(Color!=OldColor)
		
		{
			SetColorChange(n);
		}
	}

	
	//設定変更
	void SetColorChange(int n)
	{
		OldColor=Color;
		PlayerPrefs.SetInt("Color",Color);
	}
	
	

	
	//設定ボタンスタート
	public void StartKaizouButton(int n)
	{
		Kaizou=n;
		for(int i=0;i<KaizouButton.Length;i++)
		{
			KaizouButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		KaizouButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		
		if(Kaizou!=OldKaizou)
		{
			// Index to scale: 0 is full size, 1 two-thirds, 2 half and 3 one-third.
			if(n==0)
			{
				float f=1.0f;
				SetScreenChange(f);
			}
			else if(n==1)
			{
				float f=2.0f/3.0f;
				SetScreenChange(f);
			}
			else if(n==2)
			{
				float f=1.0f/2.0f;
				SetScreenChange(f);
			}
			else if(n==3)
			{
				float f=1.0f/3.0f;
				SetScreenChange(f);			
			}
		}
	}
	//設定ボタン
	public void PushKaizouButton(int n)
	{
		Kaizou=n;
		for(int i=0;i<KaizouButton.Length;i++)
		{
			KaizouButton[i].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		KaizouButton[n].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		
		if(Kaizou!=OldKaizou)
		{

			PlaySound(0,1.0f);
			if(n==0)
			{
				float f=1.0f;
				SetScreenChange(f);
			}
			else if(n==1)
			{
				float f=2.0f/3.0f;
				SetScreenChange(f);
			}
			else if(n==2)
			{
				float f=1.0f/2.0f;
				SetScreenChange(f);
			}
			else if(n==3)
			{
				float f=1.0f/3.0f;
				SetScreenChange(f);			
			}
		}
	}
	//設定変更
	void SetScreenChange(float screenRate)
	{
		// Example: on a 1920x1080 native screen, index 1 gives 1280x720 and index 3 gives 640x360;
		// the int cast drops any fraction.
		int width=(int)(OriWidth*screenRate);
		int height=(int)(OriHeight*screenRate);
		// Requests full screen at a preferred 60 Hz refresh rate.
		Screen.SetResolution(width,height,true,60);
		OldKaizou=Kaizou;
		PlayerPrefs.SetInt("Kaizou",Kaizou);
		// The height label is refreshed from CoKaizouButton rather than here.
		StartCoroutine(CoKaizouButton() );
		
		
	}


	void GetKaizou()
	{
		StartCoroutine(CoKaizouButton() );
	}
	IEnumerator CoKaizouButton()
	{
		// Waits one frame before reading Screen.height, so a resolution set in the same frame can
		// show in the label.
		yield return 0;
		int h=Screen.height;
		HeightText.text="Height : "+h.ToString();
	}

	//---------------------------- 設定変更 ---------------------------

		//設定画面へ
	public void PushSetteiButton()
	{
		PlaySound(0,1.0f);
		StopQuitAgain();
		isSettei=true;
		StartMenuObj.SetActive(false);
		SetteiMenuObj.SetActive(true);
		// The save option stays hidden until PushLoadButton has set FirstTime to 1.
		if(FirstTime==0)
		{
			PlayDataSaveObj.SetActive(false);
		}
		else
		{
			PlayDataSaveObj.SetActive(true);
		}

	}
		//戻る
	public void PushSetteiModoruButton()
	{
		
		PlaySound(0,1.0f);
		isSettei=false;
		StartMenuObj.SetActive(true);
		SetteiMenuObj.SetActive(false);
		// Load appears only when a save exists; PushDebugSave may have created one while the
		// settings menu was open.
		if(SavePlayData==0)
		{
			LoadButtonObj.SetActive(false);
		}
		else
		{
			LoadButtonObj.SetActive(true);
		}
	}
	
	
	
	
	//---------------------------- ゲームスタート ---------------------------
	public void PushGameStart(int n)
	{
		PlaySound(0,1.0f);
		StopQuitAgain();
		isStart=true;
		// ResetData tells the next step how to start: 1 for a new game, -1 as passed by
		// PushDebugLoad, and 0 for any other value. The new-game warning appears only when
		// FirstTime shows earlier play; the load warning always appears for -1.
		if(n==1)
		{
			PlayerPrefs.SetInt("ResetData",1);
			if(FirstTime!=0)
			{
				NewGameChuuiObj.SetActive(true);
			}
		}
		else if(n==-1)
		{
			PlayerPrefs.SetInt("ResetData",-1);
			LoadGameChuuiObj.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("ResetData",0);
		}

		// Swaps the button set for the start button; SetQuit reverses this while isStart is set.
		StartButtonObj.SetActive(true);
		ButtonSet.SetActive(false);

	}
	
	
	//---------------------------- ロード ---------------------------
	public void PushLoadButton()
	{
		// Marks in both the main and Bak keys that play has begun, then loads the Room scene.
		PlaySound(1,1.0f);
		PlayerPrefs.SetInt("FirstTime",1);
		PlayerPrefs.SetInt("FirstTimeBak",1);
		SceneManager.LoadScene("Room");
	}
	
		
	//---------------------------- 終了 ---------------------------
	

	void SetQuit()
	{
		// Backs out one level at a time: first the start confirmation, then the settings menu, and
		// only from the top menu does it begin the quit prompt.
		if(isStart)
		{
			isStart=false;
			StartButtonObj.SetActive(false);
			ButtonSet.SetActive(true);
			NewGameChuuiObj.SetActive(false);
			LoadGameChuuiObj.SetActive(false);
		}
		else if(isSettei)
		{
			isSettei=false;
			StartMenuObj.SetActive(true);
			SetteiMenuObj.SetActive(false);
			SaveOKPanelObj.SetActive(false);
			DelOKPanelObj.SetActive(false);
			LoadButtonObj.SetActive(SavePlayData!=0);
		}
		else
		{
			QuitCoroutine=StartCoroutine(SetQuitAgain() );
			
		}
		
	}
	IEnumerator SetQuitAgain()
	{

		isQuit=true;
		float t=0;
		float a=0;
		Color color = new Color(1.0f,1.0f,1.0f,0.0f);
		
		OuitImageObj.SetActive(true);
		OuitImageObj.GetComponent<Image>().color=color;
		
		// Fade example: alpha rises with t to 1 over the first second, holds at 1 until 2 seconds,
		// then falls as 3-t and reaches 0 at 3 seconds, when the prompt hides.
		while(t<3.0f)
			
		{
			
			yield return 0;
			
			
			
			t+=Time.deltaTime;
			if(t<1.0f)
			{a=t;}
			if(t>=1.0f&&t<2.0f)
			{a=1.0f;}
			
			if(t>2.0f)
			{a=3.0f-t;}
			if(a<0)
			{a=0.0f;}
			
			color.a=a;
			
			OuitImageObj.GetComponent<Image>().color=color;
			
			// While the prompt runs, isQuit makes Update ignore Escape, so only this check reacts
			// to a second press, and it quits.
			if(Input.GetKeyDown(KeyCode.Escape)==true)
			{
				Application.Quit();
				
			}
		}
		OuitImageObj.SetActive(false);
		isQuit=false;
	}
	void StopQuitAgain()
	{
		// Cancels a running quit prompt when the player moves to another menu, and clears its
		// image and flag.
		if(QuitCoroutine!=null)
		{
		StopCoroutine(QuitCoroutine);
		OuitImageObj.SetActive(false);
		isQuit=false;
		}
	}
	

	
	//---------------------------- 管理 ---------------------------
	//全消し
	public void SetDellAll()
	{

		PlaySound(0,1.0f);
			SetteiMenuObj.SetActive(false);
			DelOKPanelObj.SetActive(true);

	}
	public void PushDelOkButton()
	{
		PlaySound(0,1.0f);


		// Set before deleting so that the cancel button does nothing once deletion has begun.
		isAutoQuit=true;
		PlayerPrefs.Save();
		// Removes every stored key, including settings and Bak copies, then quits.
		PlayerPrefs.DeleteAll();
		Application.Quit();
	}
	IEnumerator CoSetQuit()
	{
		PlayerPrefs.Save();
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.DeleteAll();
		yield return new WaitForSeconds(0.5f);
		Application.Quit();	
	}

	public void PushDelCancelButton()
	{
		if(isAutoQuit)return;

		PlaySound(0,1.0f);
		SetteiMenuObj.SetActive(true);
		DelOKPanelObj.SetActive(false);
	}
	public void PushSaveButton()
	{
		PlaySound(0,1.0f);
			SetteiMenuObj.SetActive(false);
			SaveOKPanelObj.SetActive(true);
	}
	public void PushSaveCancelButton()
	{
		PlaySound(0,1.0f);
			SetteiMenuObj.SetActive(true);
			SaveOKPanelObj.SetActive(false);
	}
		public void PushDebugSave()
	{
		PlaySound(0,1.0f);
		// Copies the 200 NazoFlag, 5 BoxItemNum and 100 ItemNum values into keys with a Debug
		// prefix, then copies the tap, hint and time counts into Debug and DebugBak keys.
		for(int i=0;i<DebugNazoFlag.Length;i++)
		{
			DebugNazoFlag[i]=PlayerPrefs.GetInt("NazoFlag"+i,0);
		}
		for(int i=0;i<DebugBoxItemNum.Length;i++)
		{
			DebugBoxItemNum[i]=PlayerPrefs.GetInt("BoxItemNum"+i,0);
		}
		for(int i=0;i<DebugItemNum.Length;i++)
		{
			DebugItemNum[i]=PlayerPrefs.GetInt("ItemNum"+i,0);
		}
		for(int i=0;i<DebugNazoFlag.Length;i++)
		{
			PlayerPrefs.SetInt("DebugNazoFlag"+i,DebugNazoFlag[i]);
		}
		for(int i=0;i<DebugBoxItemNum.Length;i++)
		{
			PlayerPrefs.SetInt("DebugBoxItemNum"+i,DebugBoxItemNum[i]);
		}
		for(int i=0;i<DebugItemNum.Length;i++)
		{
			PlayerPrefs.SetInt("DebugItemNum"+i,DebugItemNum[i]);
		}

		int DebugTapCount=0;
		DebugTapCount=PlayerPrefs.GetInt("TapCount",0);
		if(DebugTapCount==0)
		{
			DebugTapCount=PlayerPrefs.GetInt("TapCountBak",0);
		}
		PlayerPrefs.SetInt("DebugTapCount",DebugTapCount);
		PlayerPrefs.SetInt("DebugTapCountBak",DebugTapCount);

		int DebugHintCount=0;
		DebugHintCount=PlayerPrefs.GetInt("HintCount",0);
		if(DebugHintCount==0)
		{
			DebugHintCount=PlayerPrefs.GetInt("HintCountBak",0);
		}
		PlayerPrefs.SetInt("DebugHintCount",DebugHintCount);
		PlayerPrefs.SetInt("DebugHintCountBak",DebugHintCount);

		float DebugTimeCount=0;
		DebugTimeCount=PlayerPrefs.GetFloat("TimeCount",0);
		if(DebugTimeCount==0)
		{
			DebugTimeCount=PlayerPrefs.GetFloat("TimeCountBak",0);
		}
		PlayerPrefs.SetFloat("DebugTimeCount",DebugTimeCount);
		PlayerPrefs.SetFloat("DebugTimeCountBak",DebugTimeCount);


		// Records that a save exists, so Load shows when the player returns to the start menu and
		// the save notice uses its entry 0 or 1.
		SavePlayData=1;
		PlayerPrefs.SetInt("SavePlayData",1);
		PlayerPrefs.SetInt("SavePlayDataBak",1);
		if(SavePlayData==1)
		{
			SaveGameChuuiObjText.text=SaveGameChuuiText[Language];
		}
		else
		{
			SaveGameChuuiObjText.text=SaveGameChuuiText[Language+2];
		}

		SetteiMenuObj.SetActive(true);
		SaveOKPanelObj.SetActive(false);


	}
	public void PushDebugLoad()
	{
		// Starts with ResetData set to -1 and shows the load warning.
		PushGameStart(-1);
	}
}
