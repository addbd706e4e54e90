/*
 * Keeps one instance alive across scene loads and registers its GameObject as the source object of
 * the reward and interstitial movie utilities on its first Update. Its public methods forward
 * requests to those utilities and to the native-ad view utility, looking each up by scene object
 * name on every call. SetSet turns the screen rectangle spanned by a NativePos/NativeWide object
 * pair, seen through CanvasCamera, into top-left pixel coordinates for the native ad. The three
 * callback methods decode an ArrayList of a status and two strings, log through addLog, and record
 * native load state in _readyNative and _loadNative. Update also steps a small quit state machine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class AdfurikunSampleC : MonoBehaviour
{
    // シーン遷移管理 [2]
    enum SCENE_STATE
    {
        MAIN,
        QUIT_WAIT,
        QUIT,
        END
    };
    /// <summary>
    /// Starts in MAIN, where Update does nothing; from QUIT_WAIT, Update reaches QUIT on the next
    /// frame, calls Application.Quit the frame after, then rests in END.
    /// </summary>
    SCENE_STATE sceneState = SCENE_STATE.MAIN;

    // 初期化関連 [3]
    // 画面初期サイズ
    static bool created = false;
    /// <summary>
    /// Per-instance flag that limits the utility registration in Update to the first frame.
    /// </summary>
    bool initialized = false;
    /// <summary>
    /// Screen size captured once in Start; debug mode 4 of SetSet scales the ad position by it
    /// instead of the live Screen size.
    /// </summary>
    public int ScreenOrgX;
    public int ScreenOrgY;
    // Kaizou
    int KaizouNum;
    float _timeEvent;
    /// <summary>
    /// Set by MovieNativeAdViewCallback on LOAD_FINISH; nothing in this class resets it.
    /// </summary>
    public bool _readyNative;
    /// <summary>
    /// Cleared by SetLoadMaxTime once its delay ends.
    /// </summary>
    bool isLoad;
    void Awake()
    {
        // created is static, so all instances share it: the first Awake marks its object
        // DontDestroyOnLoad, and any later instance, such as the copy in a reloaded scene,
        // destroys its own GameObject, leaving a single instance.
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    // Use this for initialization
    void Start ()
    {
        // Recorded once, so later resolution or orientation changes do not update these fields.
        ScreenOrgX = Screen.width;
        ScreenOrgY = Screen.height;
    }

    // Update is called once per frame
    void Update ()
    {
        // 初期化時の処理 [4]
        // 初回のみ初期化処理を行う
        if (!initialized)
        {
            // Set before the lookups, so if a utility object is not found and the calls below
            // throw, this block is not retried on later frames.
            initialized = true;

            // GameObject.Find matches only active objects by exact name and returns null
            // otherwise, so both utility objects must be active when this first Update runs.
            GameObject gameObjectUtilityReward = GameObject.Find("AdfurikunMovieRewardUtility");
            GameObject gameObjectUtilityInterstitial = GameObject.Find("AdfurikunMovieInterstitialUtility");
            // Input SrcObject [5]

            AdfurikunMovieRewardUtility _rewardUtil = gameObjectUtilityReward.GetComponent<AdfurikunMovieRewardUtility>();
            AdfurikunMovieInterstitialUtility _interstitialUtil = gameObjectUtilityInterstitial.GetComponent<AdfurikunMovieInterstitialUtility>();
            // Passes the object that Awake keeps across scene loads, so what the utilities receive
            // is not destroyed by later scene changes.
            _rewardUtil.setMovieRewardSrcObject(this.gameObject);
            _interstitialUtil.setMovieInterstitialSrcObject(this.gameObject);

            // Sample固有
            addLog("読込開始");
        }

        // シーン遷移管理 [6]
        switch (sceneState)
        {
            case SCENE_STATE.MAIN:
                // メイン処理
                break;

            case SCENE_STATE.QUIT_WAIT:
                // 終了処理待ち
                sceneState = SCENE_STATE.QUIT;
                break;

            case SCENE_STATE.QUIT:
                // ゲーム終了
                sceneState = SCENE_STATE.END;
                // END is set before Quit, so if the player keeps running for more frames, Quit is
                // requested only once.
                Application.Quit();
                break;

            case SCENE_STATE.END:
                break;
        }
    }
    /// <summary>
    /// Waits t seconds of scaled time, so a Time.timeScale of 0 holds it indefinitely; then clears
    /// isLoad and logs.
    /// </summary>
    IEnumerator SetLoadMaxTime(float t)
    {
        yield return new WaitForSeconds(t);
        isLoad = false;
        addLog("Load_End");
    }
    /// <summary>
    /// Waits one second, starts the native ad load, waits another second and plays it; play is tied
    /// to the timer, not to _readyNative or the LOAD_FINISH status.
    /// </summary>
    IEnumerator SetNativeInit()
    {
        // On any other platform the coroutine ends without yielding.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");                       // 動画報酬
            GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");           // 動画挿入
            GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");                 // ネイティブ広告(フルスクリーン)
           

            AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
            AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
            AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();


            //ネイティブ広告の読み込み
            yield return new WaitForSeconds(1f);
            nativeAdViewUtility.loadMovieNativeAdView();
            addLog("ネイティブ広告の読み込み開始");
            //ネイティブ広告の表示
            yield return new WaitForSeconds(1f);
            nativeAdViewUtility.playMovieNativeAdView();
            addLog("ネイティブ広告再生");

        }

    }
    public void SetLoad()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        // Every public method below repeats these three name lookups, so any of the three objects
        // being missing or inactive makes the call throw a NullReferenceException.
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        // Only starts the load; the LOAD_FINISH and LOAD_ERROR results are handled in
        // MovieNativeAdViewCallback.
        nativeAdViewUtility.loadMovieNativeAdView();
        addLog("ネイティブ広告の読み込み開始");

    }
    /// <summary>
    /// debug chooses how the computed rectangle is applied: 0 sets the native frame on Android or
    /// iOS only, 1 passes it to setMovieNativeAdView unchanged, 2 and 3 divide only X and Y by 2 or
    /// 4, 4 logs screen sizes, and any other value applies nothing. st picks which anchor pair is
    /// measured.
    /// </summary>
    public void SetSet(int debug, int st)
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

        // The Kaizou PlayerPrefs value, default 0, maps to ZoomV 1, 1.5 or 2 for 0, 1 or 2; any
        // other stored value leaves ZoomV at 1.
        KaizouNum = PlayerPrefs.GetInt("Kaizou", 0);
        float ZoomV = 1;
        if (KaizouNum == 0)
        {
            ZoomV = 1.0f;
        }
        else if (KaizouNum == 1)
        {
            ZoomV = 1.5f;
        }
        else if (KaizouNum == 2)
        {
            ZoomV = 2.0f;
        }
        GameObject g;
        GameObject w;

        // st 0 selects the unsuffixed NativePos/NativeWide pair, 1 the (1) pair, and every other
        // value, negatives included, the (2) pair.
        if (st == 0)
        {
            g = GameObject.Find("NativePos");
            w = GameObject.Find("NativeWide");
        }
        else if (st == 1)
        {
            g = GameObject.Find("NativePos (1)");
            w = GameObject.Find("NativeWide (1)");
        }
        else
        {
            g = GameObject.Find("NativePos (2)");
            w = GameObject.Find("NativeWide (2)");
        }

        // The anchors' RectTransform world positions are projected through the camera named
        // CanvasCamera into viewport (0 to 1) and pixel coordinates.
        GameObject c = GameObject.Find("CanvasCamera");
        Camera cm = c.GetComponent<Camera>();
        Vector3 pv = cm.WorldToViewportPoint(g.GetComponent<RectTransform>().position);
        Vector3 pi = cm.WorldToScreenPoint(g.GetComponent<RectTransform>().position);
        Vector3 wi = cm.WorldToScreenPoint(w.GetComponent<RectTransform>().position);

        int ScreenWidth = UnityEngine.Screen.width;
        int ScreenHeight = UnityEngine.Screen.height;
        

        // Viewport y grows upward from the bottom edge, so 1 - pv.y moves Y to a top-left origin.
        // Example on a 1080x1920 screen: pv = (0.1, 0.75) gives X = 108 and Y = 480.
        int X = (int)(ScreenWidth * pv.x);
        int Y = (int)(ScreenHeight * (1f - pv.y));
        // Screen y also grows upward, so positive sizes need NativeWide to the right of and below
        // NativePos. Continuing the example, pi = (108, 1440) and wi = (972, 1040) give width 864
        // and height 400; the other placements give negative sizes.
        int width = (int)(wi.x - pi.x);
        int height = (int)(pi.y - wi.y);

        // Android and iPhone make the same setMovieNativeAdViewFrame call; on any other platform
        // mode 0 sets nothing.
        if (debug == 0)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                nativeAdViewUtility.setMovieNativeAdViewFrame(X, Y, width, height);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                nativeAdViewUtility.setMovieNativeAdViewFrame(X, Y, width, height);
            }
        }
        else if(debug == 1)
        {
            nativeAdViewUtility.setMovieNativeAdView(X, Y, width, height);
            addLog("1/1");
        }
        else if (debug == 2)
        {
            // Integer division truncates, and width and height stay unscaled: X 108 and Y 480
            // become 54 and 240 here, or 27 and 120 in mode 3.
            X = X/ 2;
            Y = Y/ 2;
            nativeAdViewUtility.setMovieNativeAdView(X, Y, width, height);
           addLog("1/2");
        }
        else if (debug == 3)
        {
            X = X / 4;
            Y = Y / 4;
            addLog("1/4");
            nativeAdViewUtility.setMovieNativeAdView(X, Y, width, height);
        }
        else if (debug == 4)
        {
            // Mode 4 logs the Screen and currentResolution sizes and recomputes X and Y from
            // ScreenOrgX and ScreenOrgY; no utility is called.
            addLog("Info");
            addLog("Screen" + ScreenWidth.ToString() + " " + ScreenHeight.ToString());
            int CurWidth = UnityEngine.Screen.currentResolution.width;
            int CurHeight = UnityEngine.Screen.currentResolution.height;
            addLog("Current" + CurWidth.ToString() + " " + CurHeight.ToString());
            X = (int)(ScreenOrgX * pv.x);
            Y = (int)(ScreenOrgY * (1f - pv.y));
        }

    }
    public void SetHide()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        // Hides the native ad view.
        nativeAdViewUtility.hideMovieNativeAdView();
    }
    public void SetPlay()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        nativeAdViewUtility.playMovieNativeAdView();
    }

    public void SetPause()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        nativeAdViewUtility.pauseMovieNativeAdView();
    }
    public void SetStop()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        // Stops the native ad's automatic reload; SetStart calls startAutoReload to resume it.
        nativeAdViewUtility.stopAutoReload();
    }
    public void SetStart()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        nativeAdViewUtility.startAutoReload();
    }
    public void Setdispose()
    {
        // 動画報酬
        GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
        // 動画挿入
        GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        // ネイティブ広告(フルスクリーン)
        GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
        AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
        AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
        // Releases the native ad's resources, then logs the call.
        nativeAdViewUtility.disposeResource();
        addLog("disposeResource");
    }
    public void SetPlayMovieReward()
    {
        // Needs only the reward utility object, unlike the native-ad methods above.
        GameObject gameObjectUtilityObject = GameObject.Find("AdfurikunMovieRewardUtility");
        AdfurikunMovieRewardUtility rewardUtil = gameObjectUtilityObject.GetComponent<AdfurikunMovieRewardUtility>();
        rewardUtil.playMovieReward();
    }

    public void SetPlayMovieInterstitial()
    {
        GameObject gameObjectUtilityObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
        AdfurikunMovieInterstitialUtility interstitialUtil = gameObjectUtilityObject.GetComponent<AdfurikunMovieInterstitialUtility>();
        interstitialUtil.playMovieInterstitial();
    }
    /// <summary>
    /// Log buffer written only by addLog, newest entry first.
    /// </summary>
    string logText = string.Empty;
    /// <summary>
    /// Starts true; MovieNativeAdViewCallback sets it true again on LOAD_ERROR.
    /// </summary>
    bool _loadNative = true;
    bool _playNative = true;
    void OnGUI()
    {
    }

    //------------ 以下必要に応じて
    // 動画報酬判定用コールバック関数
    private void MovieRewardCallback(ArrayList vars)
    {
        // 引数の分解
        int statusInt = (int)vars[0];
        // vars must hold a boxed int at index 0 and strings at 1 and 2: a shorter list throws
        // ArgumentOutOfRangeException and an item of another type throws InvalidCastException.
        // Only the string at index 2 is logged.
        string adnetworkKey = (string)vars[1];
        string adnetworkKeyStr = (string)vars[2];

        // 動画状態取得
        AdfurikunMovieRewardUtility.ADF_MovieStatus status = (AdfurikunMovieRewardUtility.ADF_MovieStatus)statusInt;
        // Status values without a case fall through the switch and are ignored.
        switch (status)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_READY:
                {
                    addLog(":準備完了");
                    break;
                }

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_START:
                {
                    addLog(":再生開始(" + adnetworkKeyStr + ")");
                    break;
                }

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_FINISH:
                {
                    addLog(":再生完了");
                    // On AD_FINISH, an active object named Hint gets OpenHint called on its
                    // HintScript; if none is found, only the completion is logged. A Hint without
                    // HintScript makes GetComponent return null, and the call throws.
                    GameObject Hint = GameObject.Find("Hint");

                    if (Hint != null)
                    {
                        addLog(Hint.name);
                        Hint.GetComponent<HintScript>().OpenHint();
                    }
                    break;
                }

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_FAIL:
                {
                    addLog(":再生失敗");
                    break;
                }

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_CLOSE:
                {
                    addLog(":動画を閉じた");
                    break;
                }
        }
    }

    // 動画挿入判定用コールバック関数
    private void MovieInterstitialCallback(ArrayList vars)
    {
        // 引数の分解
        int statusInt = (int)vars[0];
        // Same argument layout as the reward callback; interstitial statuses only produce log
        // lines.
        string adnetworkKey = (string)vars[1];
        string adnetworkKeyStr = (string)vars[2];

        // 動画状態取得
        AdfurikunMovieInterstitialUtility.ADF_MovieStatus status = (AdfurikunMovieInterstitialUtility.ADF_MovieStatus)statusInt;
        switch (status)
        {
            case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.AD_READY:
                {
                    addLog(":インタースティシャル準備完了");
                    break;
                }

            case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.AD_START:
                {
                    addLog(":インタースティシャル再生開始(" + adnetworkKeyStr + ")");
                    break;
                }

            case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.AD_FINISH:
                {
                    addLog(":インタースティシャル再生完了");
                    break;
                }

            case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.AD_FAIL:
                {
                    addLog(":インタースティシャル再生失敗");
                    break;
                }

            case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.AD_CLOSE:
                {
                    addLog(":インタースティシャル動画を閉じた");
                    break;
                }
        }
    }
    // ネイティブ広告判定用コールバック関数
    private void MovieNativeAdViewCallback(ArrayList vars)
    {
        int statusInt = (int)vars[0];
        string adnetworkKey = (string)vars[1];
        string adnetworkKeyStr = (string)vars[2];

        AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus status = (AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus)statusInt;

        // Only LOAD_FINISH and LOAD_ERROR change state; every other status returns without
        // logging.
        switch (status)
        {
            case AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus.LOAD_FINISH:
                addLog("ネイティブ広告の読み込み成功");
                _readyNative = true;
                break;

            case AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus.LOAD_ERROR:
                // 動画を読み込み失敗、再度読み込みボタンが可能になる
                addLog("ネイティブ広告の読み込み失敗" + adnetworkKeyStr);
                _loadNative = true;
                break;

            default:
                return;
        }
    }
    private void addLog(string str)
    {
        // Prepends a local-time stamp: calling at 14:05:09 with "x" puts <size=18>14:05:09:
        // x</size> and a newline before the previous text.
        logText = "<size=18>" + System.DateTime.Now.ToString("HH:mm:ss: ") + str + "</size>\n" + logText;
    }
}
