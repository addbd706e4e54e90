using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UnityAds.
/// </summary>
public class UnityAds : MonoBehaviour 
{
	/// <summary>
	/// ゲームマネージャへのリンク.
	/// </summary>
	public GuiManager LinkGuiManager;

	/// <summary>
	/// ヒントマネージャへのリンク.
	/// </summary>
	public HintScript LinkHintScript;

	#region 要素

	/// <summary>
	/// ネット通信エラー確認用オブジェクト.
	/// </summary>
	public GameObject NetChuuiObj;

	/// <summary>
	/// ネット通信エラー確認用テキスト.
	/// </summary>
	public Text NetChui;

	/// <summary>
	/// ネットチュウイテキスト.
	/// </summary>
	public string[] NetChuiText;

	/// <summary>
	/// 言語.
	/// </summary>
	public int Language;
	
	#endregion

	#region 起動時に呼ばれるメソッド

	/// <summary>
	/// 起動.
	/// </summary>
	void Start()
	{
		NetChuiText = new string[2];
		NetChuiText [0] = "動画が取得できませんでした。";
		NetChuiText [1] = "Failed to fetch video.";

		Language = PlayerPrefs.GetInt("Language", 0);
		NetChui.text = NetChuiText[Language];
	}

	#endregion

	#region UnityAds

	/// <summary>
	/// 複合報酬動画.
	/// </summary>
	public void ShowRewardedAd()
	{
	}

	/// <summary>
	/// ネット中.
	/// </summary>
	public void SetNetChuui()
	{
		if (LinkGuiManager.isEnding)
		{
			LinkGuiManager.SetReturnTitle();
		}
		else 
		{
			NetChuuiObj.SetActive(true);
		}
	}

	/// <summary>
	/// プッシュネットチュユイクローズボタン.
	/// </summary>
	public void PushNetChuiCloseButton()
	{
		NetChuuiObj.SetActive(false);

		StartCoroutine(CoPushNetChuiCloseButton());
	}

	/// <summary>
	/// ネットチュユイクローズボタンコルーチン.
	/// </summary>
	/// <returns>The push net chui close button.</returns>
	IEnumerator CoPushNetChuiCloseButton()
	{
		yield return 0;

		LinkGuiManager.isTapStart = true;
	}

	/// <summary>
	/// スキップ.
	/// </summary>
	public void SetFailedSkipped()
	{
		if (LinkGuiManager.isEnding)
		{
			LinkGuiManager.SetReturnTitle();
		}
		else
		{
			LinkGuiManager.isTapStart = true;
		}
	}
	#endregion

	public void SetAdfuri()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			//ネットワークエラー
			NetChuuiObj.SetActive(true);

		}
		else
		{
#if UNITY_ANDROID || UNITY_IPHONE
			GameObject nativeAdfuri = GameObject.Find("AdfuriNative");
			
			if (nativeAdfuri != null)
			{
				AdfurikunSampleC adfuriAds = nativeAdfuri.GetComponent<AdfurikunSampleC>();
				
				adfuriAds.SetPlayMovieReward();
			}
#endif
		}
	}

	public void SetInterstitial()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			GameObject nativeAdfuri = GameObject.Find("AdfurikunMovieInterstitialUtility");
			
			if (nativeAdfuri != null)
			{
				AdfurikunMovieInterstitialUtility adfuriAds = nativeAdfuri.GetComponent<AdfurikunMovieInterstitialUtility>();
				adfuriAds.playMovieInterstitial();
			}
		}
	}
}
