// Plain stand-in of the Adfurikun ad SDK: the native ad view shows nothing and keeps its state and frame.
using UnityEngine;

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		LOAD_FINISH,
		LOAD_ERROR
	}

	public string State = "none";
	public bool AutoReload;
	public int X;
	public int Y;
	public int Width;
	public int Height;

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

	public void loadMovieNativeAdView()
	{
		State = "loaded";
	}

	public void playMovieNativeAdView()
	{
		State = "playing";
	}

	public void pauseMovieNativeAdView()
	{
		State = "paused";
	}

	public void hideMovieNativeAdView()
	{
		State = "hidden";
	}

	public void disposeResource()
	{
		State = "disposed";
	}

	public void startAutoReload()
	{
		AutoReload = true;
	}

	public void stopAutoReload()
	{
		AutoReload = false;
	}

	public void setMovieNativeAdViewFrame(int x, int y, int width, int height)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}

	public void setMovieNativeAdView(int x, int y, int width, int height)
	{
		setMovieNativeAdViewFrame(x, y, width, height);
	}
}
