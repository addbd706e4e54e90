// Plain stand-in of the Adfurikun ad SDK: the interstitial video shows nothing, says so, and reports start and finish.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieInterstitialUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		AD_READY,
		AD_START,
		AD_FINISH,
		AD_FAIL,
		AD_CLOSE
	}

	public GameObject SrcObject;

	// One instance lives across scenes, as the SDK's own object does.
	void Awake()
	{
		if (FindObjectOfType(GetType()) != this)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	public void setMovieInterstitialSrcObject(GameObject obj)
	{
		SrcObject = obj;
	}

	public void playMovieInterstitial()
	{
		System.Console.WriteLine("Adfurikun: interstitial video played");
		SrcObject.SendMessage("MovieInterstitialCallback", new ArrayList { (int)ADF_MovieStatus.AD_START, "StandIn", "Stand-in video" });
		SrcObject.SendMessage("MovieInterstitialCallback", new ArrayList { (int)ADF_MovieStatus.AD_FINISH, "StandIn", "Stand-in video" });
	}
}
