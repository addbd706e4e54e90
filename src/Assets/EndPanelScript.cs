/*
 * Fills an end-of-game panel with Japanese or English text chosen by a saved language index. On
 * opening, it appends saved tap, hint and elapsed-time totals to its labels. Each saved total
 * falls back to a backup key when the main key reads zero. Start overwrites TitleText with two
 * built-in titles before applying the language.
 */
using UnityEngine;
using UnityEngine.UI;


public class EndPanelScript : MonoBehaviour 
{
	public	GameObject	EndPanelObj;

	public	int			Language;		//言語

	public	Sprite[]	TitleSprite;		//タイトルスプライト
	public	Image		TitleImage;			//タイトルイメージ

	public	Text[]		LanguageText;		//ゲーム終了時の言語テキスト

	public	string[]	LanguageJ;			//日本語
	public	string[]	LanguageE;			//英語
	
	public	Text		TitleObjText;		//タイトルテキスト
	public	string[]	TitleText;			//タイトルテキスト


	void Start () 
	{
		Language=PlayerPrefs.GetInt("Language",0);

		TitleText=new string[2];

		TitleText[0]="脱出ゲーム！\n錬金術師の家";	
		TitleText[1]="Escape!\nAlchemist's House";	

		SetLanguage();
	}
	
	void Update () 
	{
	
	}


	//言語設定
	public	void	SetLanguage()
	{
		// Index 0 selects Japanese and 1 English, and any other value leaves the labels unchanged.
		// LanguageJ and LanguageE need at least as many entries as LanguageText.
		if( Language==0 )
		{
			for( int i=0; i<LanguageText.Length; ++i )
			{
				LanguageText[i].text=LanguageJ[i];
			}

			TitleImage.sprite=TitleSprite[0];
			TitleObjText.text=TitleText[0];
		}
		else if( Language==1 )
		{
			for( int i=0; i<LanguageText.Length; ++i )
			{
				LanguageText[i].text=LanguageE[i];
			}

			TitleImage.sprite=TitleSprite[1];
			TitleObjText.text=TitleText[1];
		}
	}


	//エンドパネルを開く
	public	void	OpenEndPanel()
	{	
		EndPanelObj.SetActive(true);

		int	tapcount=0;
		int hintcount=0;
		float timecount=0.0f;

		tapcount=PlayerPrefs.GetInt("TapCount",0);
		if(tapcount==0)
		{
			tapcount=PlayerPrefs.GetInt("TapCountBak",0);
		}

		hintcount=PlayerPrefs.GetInt("HintCount",0);
		if(hintcount==0)
		{
			hintcount=PlayerPrefs.GetInt("HintCountBak",0);
		}

		timecount=PlayerPrefs.GetFloat("TimeCount",0.0f);
		if( timecount==0.0f )
		{
			timecount=PlayerPrefs.GetFloat("TimeCountBak",0.0f);
		}

		// The text is appended rather than replaced, so opening the panel twice without calling
		// SetLanguage adds the numbers again.
		LanguageText[1].text=LanguageText[1].text+" "+tapcount.ToString();
		LanguageText[2].text=LanguageText[2].text+" "+hintcount.ToString();

		// For example, 3725 s gives 1 hour and a 125 s remainder, which is 2 minutes and 5
		// seconds, shown as 01:02:05.
		int	tc1=(int)(timecount/3600.0f);

		float	tc=timecount%3600.0f;

		int	tc2=(int)(tc/60.0f);
		int	tc3=(int)(tc%60.0f);

		string	sTc1=tc1.ToString();
		string	sTc2=tc2.ToString();
		string	sTc3=tc3.ToString();

		if(tc1<10)
		{	
			sTc1="0"+sTc1;
		}

		if(tc2<10)
		{	
			sTc2="0"+sTc2;
		}

		if(tc3<10)
		{	
			sTc3="0"+sTc3;
		}

		LanguageText[3].text=LanguageText[3].text+" "+sTc1+":"+sTc2+":"+sTc3;
	}

	//エンドパネルを閉じる
	public	void	CloseEndPanel()
	{
		EndPanelObj.SetActive(false);
	}

	public	void	PushRevewButton()
	{
		string	url="https://play.google.com/store/apps/details?id=com.Normenia.PPAP&hl=ja";
		// Language 1 switches to the second store link, and every other value keeps the first.
		if( Language==1 )
		{
			url="https://play.google.com/store/apps/details?id=jp.co.Normenia.SushiQuiz&hl=ja";
		}

		Application.OpenURL(url);
	}
}
