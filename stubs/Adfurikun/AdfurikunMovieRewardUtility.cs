// Plain stand-in of the Adfurikun ad SDK: the reward video shows nothing, says so, and reports start and finish.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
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

	public void setMovieRewardSrcObject(GameObject obj)
	{
		SrcObject = obj;
	}

	public void playMovieReward()
	{
		System.Console.WriteLine("Adfurikun: reward video played");
		SrcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)ADF_MovieStatus.AD_START, "StandIn", "Stand-in video" });
		SrcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)ADF_MovieStatus.AD_FINISH, "StandIn", "Stand-in video" });
	}
}
