/*
 * Runs a three-reel slot machine screen in Unity. It builds its whole interface in code and keeps
 * credits, bet, reel positions, reward timers and settings in SecurityPlayerPrefs. Awake sets the
 * world size and the audio sources; Start loads saved state, builds the free-credits popup, the
 * info popup and the game screen, then fetches a promotional banner. A spin runs startSpin, which
 * fixes the outcome through getWin up front, then spinReels, the reel stop handlers onReelBroke
 * and onReelStopped, the adjustReel chain, stopSpin and updateResult; isSpinning blocks new spins
 * and bet changes until it clears. Update drives the hourly, daily and ad countdowns and the
 * win-text animation, and the popups are shown and hidden by sliding them on and off screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using UnityEngine.Advertisements;

/// <summary>
/// All game state lives in these instance fields and is changed only from UI listeners, coroutines
/// and Unity callbacks, which Unity runs on the main thread, so methods read and write fields
/// without synchronisation.
/// </summary>
public class Game : MonoBehaviour
{

	/// <summary>
	/// Bound to native functions linked into the player itself ("__Internal"), the form Unity uses
	/// for statically linked iOS plugin code.
	/// </summary>
	[DllImport ("__Internal")]
	public static extern void _ShowAlertView(string title, string message, string buttonOKText);

	[DllImport ("__Internal")]
	public static extern void _ShowConfirmView(string title, string message, string buttonNoText, string buttonYesText);

    /// <summary>
    /// PROJECT_NAME is not used to build the review prompt in initInfoView; that text spells the
    /// name out literally, so renaming the constant does not change the prompt.
    /// </summary>
    const string PROJECT_NAME = "A AA AAA SLOTS";
    const string PROJECT_ID = "aaa";
    const string PROJECT_VERSION = "1.0";

    /// <summary>
    /// Resources paths loaded with Resources.Load&lt;Font&gt;: NUMBER_FONT is used for every
    /// numeric readout and countdown, COMMON_FONT for labels and button captions.
    /// </summary>
    const string COMMON_FONT = "Fonts/Rambla-Bold";
    const string NUMBER_FONT = "Fonts/Digital-7MonoA";

    const string APPLE_ID = "YOUR_APPLE_APP_ID";
    const string APP_ID = "com.fenvonix.aaa";

    /// <summary>
    /// wwwBannerInfo appends "&amp;platform=" and "&amp;lang=" to this value, so it must already
    /// end inside a query string.
    /// </summary>
    const string CROSS_URL = "http://cross.zensavik.com/cross/?title=aaa";
	const string REVIEW_URL_IOS = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_APPLE_APP_ID&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";
	/// <summary>
	/// onReview opens REVIEW_URL_ANDROID and onCompany opens DEVELOPER_URL_ANDROID through
	/// Application.OpenURL.
	/// </summary>
	const string REVIEW_URL_ANDROID = "market://details?id=com.fenvonix.aaa";
	const string FACEBOOK_URL = "http://www.facebook.com/midalio";
	const string DEVELOPER_URL_IOS = "itms-apps://itunes.com/apps/fenvonix";
	const string DEVELOPER_URL_ANDROID = "market://search?q=pub:Luna Valley";

    /// <summary>
    /// Credits granted by getHourly, getDaily and getAdReward; initFreeView also bakes these values
    /// into the popup labels when it runs.
    /// </summary>
    const int HOURLY_REWARD = 50;
    const int DAILY_REWARD = 250;
    const int AD_REWARD = 20;

    /// <summary>
    /// Several methods still index reels 0, 1 and 2 directly, and getWin builds a three-element
    /// array literal, so changing this count alone does not resize the game.
    /// </summary>
    const int REEL_COUNT = 3;

    /// <summary>
    /// S_ values hold the screen size in pixels; W_ values hold the visible world area in canvas
    /// units, fixed at 1136 high with the width following the aspect ratio, as set in Awake.
    /// </summary>
    private float S_WIDTH, S_HEIGHT;
    private float W_WIDTH, W_HEIGHT;

	private bool isTouch = false;
	private float touchPosX;
	private float touchPosY;
	private float touchPosX0;
	private float touchPosY0;
	private float touchWorldX0;
	private float touchWorldX;
	private bool isMovingX;

    /// <summary>
    /// Clips assigned in the Inspector and played through playSound; reelSound must hold at least
    /// one clip, because Awake reads reelSound[0] and spinReels picks a random index.
    /// </summary>
    public AudioClip buttonSound;

    public AudioClip stopSound;

    public AudioClip winSound;

    public AudioClip loseSound;

    public AudioClip adjustSound;
    public AudioClip creditSound;

    public AudioClip[] reelSound;
    /// <summary>
    /// audioSource plays short effects, while reelSource loops the spinning sound at half volume
    /// and is started and stopped on its own.
    /// </summary>
    private AudioSource audioSource;
    private AudioSource reelSource;

    /// <summary>
    /// Scene objects found by name in Start; freeView and infoView are slid off screen rather than
    /// disabled, and bannerView hosts the banner created at runtime.
    /// </summary>
    private GameObject gameView;
    private GameObject freeView;
    private GameObject infoView;
    private GameObject bannerView;

    /// <summary>
    /// Image of the big-win text, created in stopSpin and destroyed by Update after two seconds of
    /// animation.
    /// </summary>
    private GameObject show;

    /// <summary>
    /// isSound and isReview are loaded from prefs in Start, while isNoAD starts false and gates the
    /// interstitials in onFreeCredits and onSetting.
    /// </summary>
    private bool isSound;
    private bool isNoAD;
    private bool isReview;

    /// <summary>
    /// True from the moment startSpin accepts a spin until stopSpin clears it after a loss, or
    /// onNumberAnimationEnded clears it after a win; while it is true, spin and bet buttons are
    /// ignored.
    /// </summary>
    private bool isSpinning;
	private bool isFreeView;
	private bool isInfoView;
    /// <summary>
    /// Drive the scale animation of show in Update; timerEffect counts seconds from 0 until it
    /// passes 2.
    /// </summary>
    private bool isRunEffect;
    private float timerEffect;
    /// <summary>
    /// Loaded from the saved SpinCount and incremented per spin, so the value 1 in startSpin means
    /// the first spin ever recorded, which always starts a lucky streak.
    /// </summary>
    private int spin_count;
    /// <summary>
    /// Number of remaining spins with raised odds; startSpin sets it and counts it down.
    /// </summary>
    private int lucky_timer;

    /// <summary>
    /// Objects carrying the readouts; the two credit readouts carry a Number component, and the win
    /// and bet readouts are plain Text.
    /// </summary>
    private GameObject creditNumber;
    private GameObject creditNumber_free;
    private GameObject winNumber;
    private GameObject betNumber;

    private GameObject freeCredit;

    /// <summary>
    /// UTC times when each free reward next opens, stored with the invariant culture so they parse
    /// back the same whatever the device locale.
    /// </summary>
    private DateTime hourly;
    private DateTime daily;
    private DateTime ad;
    /// <summary>
    /// UTC tick count of the last timer refresh, shared by all three countdowns; Update compares
    /// its whole-second part with the clock to refresh once per second.
    /// </summary>
    private long ticks;
	private Text hourlyText;
	private Text dailyText;
	private Text adText;
	private Text hourlyGetText;
	private Text dailyGetText;
	private Text adWatchText;
    /// <summary>
    /// Each is true while the matching reward can be collected; updateTimer sets them when the time
    /// passes, and the get methods clear them.
    /// </summary>
    private bool isHourly;
    private bool isDaily;
    private bool isAdAvailable;
    private bool isAdTimed;

    /// <summary>
    /// credit is the balance; bet is 1 to 3 through the bet buttons; win is the payout of the
    /// current spin, already multiplied by the bet.
    /// </summary>
    private int credit;
    private int bet;
    private int win;

    /// <summary>
    /// Outcome category set by getWin: 0 for no pay, 1 for three 1 symbols, 2 to 6 for the symbol
    /// that paid, and 7 for a mix of 3, 4 and 5. Values 1 to 5 pick an achievement and the text
    /// stopSpin shows.
    /// </summary>
    private int win_type;

    /// <summary>
    /// reel holds each reel's symbol strip, reel_index the stop chosen for the spin, reel_item the
    /// symbol at that stop and reel_win a 1 for each reel to highlight. reel_adjust is the offset
    /// passed to startAdjust and subtracted when saving, and reel_status is 1 while a reel still
    /// spins.
    /// </summary>
    private int[][] reel;
    private int[] reel_index;
    private int[] reel_item;
    private int[] reel_win;
    private int[] reel_adjust;
    private int[] reel_status;
    /// <summary>
    /// bannerLink is the second field of the banner reply and is opened when the banner is tapped.
    /// </summary>
    private string bannerLink;
    private bool isBanner;

    [SerializeField]
    string iosGameId;

    [SerializeField]
    string androidGameId;

    [SerializeField]
    bool enableTestMode;


    [DllImport("__Internal")]
    private static extern void _InAppInit();

    [DllImport("__Internal")]
    private static extern void _BuyItem(string strProductId);

    [DllImport("__Internal")]
    private static extern void _RestoreCompletedTransactions();

    /// <summary>
    /// updateResult indexes this array with win_type - 1, so the order must follow win types 1 to
    /// 5: element 0 for three 1 symbols, element 1 for three 2 symbols, and so on.
    /// </summary>
    private string[] achievementID = { 
        GPGSIds.achievement_5000_win,
        GPGSIds.achievement_super_triple_aaa,
        GPGSIds.achievement_triple_aaa,
        GPGSIds.achievement_awesome,
        GPGSIds.achievement_totally_amazing 
    };

    /// <summary>
    /// Prepares the world size, frame rate and audio before Start builds any UI, because every
    /// layout method reads W_WIDTH and W_HEIGHT.
    /// </summary>
    void Awake()
    {
        Physics.gravity = new Vector3(0, 0, 0);

        S_WIDTH = Screen.width;
        S_HEIGHT = Screen.height;

        // An orthographic size of 568 shows 1136 world units vertically, and the width follows the
        // aspect ratio. For example, 750 by 1334 pixels gives 1136 × 0.5622 ≈ 638.7 units, and all
        // layout below is sized from these values.
        Camera.main.orthographicSize = 568;
        W_WIDTH = 1136 * (S_WIDTH / S_HEIGHT);
        W_HEIGHT = 1136;
        Application.targetFrameRate = 60;

        if (S_HEIGHT > 1000)
        {
            Time.fixedDeltaTime = 0.005f;
        }
        else
        {
            Time.fixedDeltaTime = 0.005f;
        }

        // Both sources are added at runtime with playOnAwake off, so nothing sounds until
        // playSound or spinReels starts them.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;

        reelSource = gameObject.AddComponent<AudioSource>();
        reelSource.playOnAwake = false;
        reelSource.volume = 0.5f;
        reelSource.loop = true;
        // Only the starting clip; spinReels swaps in a random entry on every spin.
        reelSource.clip = reelSound[0];

        // Makes Google Play Games the implementation behind Unity's Social API before signing in;
        // HandleAuthenticated only logs the outcome.
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(HandleAuthenticated);
    }

    // Use this for initialization
    void Start()
    {
        // Loads all saved state and then builds the three screens. Settings are stored as strings
        // and read back with Boolean.Parse, and the defaults are the ToString of true and false,
        // which Parse accepts.
        isSound = Boolean.Parse(SecurityPlayerPrefs.GetString("isSound", true.ToString()));
        isReview = Boolean.Parse(SecurityPlayerPrefs.GetString("isReview", false.ToString()));
        isNoAD = false;
        
        // On first launch, the hourly reward opens ten minutes out, the daily reward one hour out
        // and the ad reward at once. The values are written back right away, so later launches
        // keep counting toward the same moments instead of starting over.
        hourly = DateTime.Parse(SecurityPlayerPrefs.GetString("hourly", DateTime.UtcNow.AddMinutes(10).ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        daily = DateTime.Parse(SecurityPlayerPrefs.GetString("daily", DateTime.UtcNow.AddHours(1).ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        ad = DateTime.Parse(SecurityPlayerPrefs.GetString("ad", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        SecurityPlayerPrefs.SetString("hourly", hourly.ToString(CultureInfo.InvariantCulture));
        SecurityPlayerPrefs.SetString("daily", daily.ToString(CultureInfo.InvariantCulture));
        SecurityPlayerPrefs.SetString("ad", ad.ToString(CultureInfo.InvariantCulture));

        // PlayCount defaults to -1, so the first launch stores 0.
        SecurityPlayerPrefs.SetInt("PlayCount", SecurityPlayerPrefs.GetInt("PlayCount", -1) + 1);
        spin_count = SecurityPlayerPrefs.GetInt("SpinCount", 0);
        // A new player starts with 300 credits and a bet of 1.
        credit = SecurityPlayerPrefs.GetInt("Credit", 300);
        bet = SecurityPlayerPrefs.GetInt("Bet", 1);
        win = 0;

        lucky_timer = 0;
        isSpinning = false;
        isRunEffect = false;
        timerEffect = 0;

        // Reel stops are saved as three integers joined by '|', such as "12|4|27"; the Int32.Parse
        // calls below expect exactly that shape.
        string[] reel_position = SecurityPlayerPrefs.GetString("Reel", "0|0|0").Split('|');
        Debug.Log("reel_position: " + reel_position[0] + "," + reel_position[1] + "," +  reel_position[2]);

        win_type = 0;

        // Each strip has 30 stops, with a symbol from 1 to 6 on even indices and a blank 0 on odd
        // ones. Symbol 1 appears only at index 0 of each strip, which startSpin relies on when it
        // narrows the random range.
        reel = new int[REEL_COUNT][];
		reel [0] = new int[]{ 1, 0, 6, 0, 4, 0, 5, 0, 3, 0, 2, 0, 5, 0, 2, 0, 3, 0, 4, 0, 5, 0, 3, 0, 2, 0, 4, 0, 6, 0 };
		reel [1] = new int[]{ 1, 0, 5, 0, 3, 0, 4, 0, 2, 0, 6, 0, 4, 0, 5, 0, 3, 0, 2, 0, 4, 0, 2, 0, 3, 0, 6, 0, 5, 0 };
		reel [2] = new int[]{ 1, 0, 4, 0, 2, 0, 6, 0, 3, 0, 5, 0, 3, 0, 4, 0, 2, 0, 5, 0, 6, 0, 3, 0, 5, 0, 4, 0, 2, 0 };
        reel_index = new int[REEL_COUNT];
        reel_index[0] = Int32.Parse(reel_position[0]);
        reel_index[1] = Int32.Parse(reel_position[1]);
        reel_index[2] = Int32.Parse(reel_position[2]);
        reel_status = new int[REEL_COUNT];
        reel_item = new int[REEL_COUNT];
        reel_win = new int[REEL_COUNT];
        reel_adjust = new int[REEL_COUNT];

        // GameObject.Find returns null when a name is missing or its object is inactive, and the
        // init methods below would then throw on the first transform access.
        gameView = GameObject.Find("GameView");
        freeView = GameObject.Find("FreeView");
		infoView = GameObject.Find ("InfoView");
        bannerView = GameObject.Find("BannerView");

        // Each builder needs W_WIDTH, credit and audioSource, which are set above; initFreeView
        // also stamps ticks, which Update uses from the first frame.
        initFreeView();
		initInfoView ();
        initGameView();

		// The banner fetch runs in the background, and OnApplicationPause repeats it on resume at
		// most once an hour.
		StartCoroutine(wwwBannerInfo());
    }
    
    void HandleAuthenticated(bool success)
    {
        Debug.Log("HandleAuthenticated: " + success);
    
    }

    void HandleAchievement(bool success)
    {
        Debug.Log("AchievementReport: " + (success? "Success": "Fail"));
    }

    /// <summary>
    /// Builds the free-credits popup under freeView: a dimming layer, the popup art, a close button
    /// and the current balance. It then adds three reward buttons (hourly, daily, video ad), each
    /// with a countdown text and a "get" text of which only one is enabled at a time, and finally
    /// parks the view one world width to the left.
    /// </summary>
    private void initFreeView()
    {
        GameObject backgroundbg = new GameObject();
        backgroundbg.AddComponent<Image>().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));

        RectTransform rectBG = backgroundbg.GetComponent<RectTransform>();
        // Offsets of plus and minus half the world size stretch the dimming layer over the whole
        // visible area.
        rectBG.offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        rectBG.offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
        // SetParent with worldPositionStays false keeps local values, so objects below whose
        // localPosition is set before parenting still land at that local position.
        backgroundbg.transform.SetParent(freeView.transform, false);
        backgroundbg.transform.localPosition = new Vector3(0, 0, 0);

        GameObject popup = new GameObject();
        popup.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_freecredits");
        popup.GetComponent<Image>().SetNativeSize();
        popup.transform.SetParent(backgroundbg.transform, false);
        popup.transform.localPosition = Vector3.zero;


        GameObject button = new GameObject();
        button.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
        button.GetComponent<Image>().SetNativeSize();
        button.AddComponent<Button>().image = button.GetComponent<Image>();
        button.GetComponent<Button>().onClick.AddListener(closeFreeCredits);
        button.transform.SetParent(backgroundbg.transform, false);
        // rect.size is the sprite's native size after SetNativeSize, so the close button sits on
        // the popup's right edge, 60 units below its top.
        button.transform.localPosition = new Vector3(popup.GetComponent<RectTransform>().rect.size.x / 2 , popup.GetComponent<RectTransform>().rect.size.y / 2 - 60);

        GameObject creditNumberBG = new GameObject();
        creditNumberBG.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_l");
        creditNumberBG.GetComponent<Image>().SetNativeSize();
        creditNumberBG.transform.SetParent(popup.transform, false);
        creditNumberBG.transform.localPosition = new Vector3(0, 250, 0);


        creditNumber_free = new GameObject();
        creditNumber_free.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        creditNumber_free.GetComponent<Text>().text = string.Empty;
        creditNumber_free.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
        creditNumber_free.GetComponent<Text>().color = Color.red;
        creditNumber_free.GetComponent<Text>().fontSize = 45;
        // The popup's readout gets the starting balance plus the audio source and clip it may
        // play, the same setup initGameView gives creditNumber.
        creditNumber_free.AddComponent<Number>().SetNumber(credit);
        creditNumber_free.GetComponent<Number>().SetAudio(audioSource, creditSound);
        creditNumber_free.AddComponent<Outline>().effectColor = new Color(150.0f / 255.0f, 0.0f, 0.0f);
        creditNumber_free.GetComponent<RectTransform>().offsetMax = new Vector2(105, 50);
        creditNumber_free.GetComponent<RectTransform>().offsetMin = new Vector2(-105, -50);
        creditNumber_free.transform.SetParent(creditNumberBG.transform, false);
        creditNumber_free.transform.localPosition = new Vector3(0, 5, 0);

        GameObject creditCopy = new GameObject();
        creditCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        creditCopy.GetComponent<Text>().text = "CURRENT CREDITS";
        creditCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        creditCopy.GetComponent<Text>().fontSize = 25;
        creditCopy.GetComponent<Text>().color = new Color(100.0f/255.0f, 90.0f/255.0f, 90.0f/255.0f);
        creditCopy.GetComponent<RectTransform>().offsetMax = new Vector2(200 / 2, 50);
        creditCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-200 / 2, -50);
        creditCopy.transform.SetParent(creditNumberBG.transform, false);
        creditCopy.transform.localPosition = new Vector3(0, 42, 0);

        GameObject hourlyCopy = new GameObject();
        hourlyCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        hourlyCopy.GetComponent<Text>().text = "Collect free " + HOURLY_REWARD + " CREDITS every hour!";
        hourlyCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        hourlyCopy.GetComponent<Text>().fontSize = 30;
        hourlyCopy.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        hourlyCopy.GetComponent<RectTransform>().offsetMax = new Vector2(500 / 2, 50);
        hourlyCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-500 / 2, -50);
        hourlyCopy.transform.SetParent(popup.transform, false);
        hourlyCopy.transform.localPosition = new Vector3(0, 140, 0);

        // The names HourlyObject, DailyObject and RewardAds are looked up with GameObject.Find in
        // the get methods and updateTimer, so they must stay unique and unchanged.
        GameObject hourlyObject = new GameObject("HourlyObject");
        hourlyObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        hourlyObject.GetComponent<Image>().SetNativeSize();
        hourlyObject.AddComponent<Button>().image = hourlyObject.GetComponent<Image>();
        hourlyObject.GetComponent<Button>().onClick.AddListener(getHourly);
        hourlyObject.transform.localPosition = new Vector3(0, 60, 0);
        hourlyObject.transform.SetParent(popup.transform, false);

        // Stamped once here and shared by all three countdowns below, so they are computed against
        // the same instant.
        ticks = DateTime.UtcNow.Ticks;
        hourlyText = new GameObject().AddComponent<Text>();
        hourlyText.font = Resources.Load<Font>(NUMBER_FONT);
        // A TimeSpan under one day prints as hh:mm:ss plus an optional fraction, so the first 8
        // characters give hh:mm:ss; for example, 00:42:05.1234567 becomes 00:42:05.
        hourlyText.text = new TimeSpan(hourly.Ticks - ticks).ToString().Substring(0, 8);
        hourlyText.alignment = TextAnchor.MiddleCenter;
        hourlyText.color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        hourlyText.fontSize = 40;        
        hourlyText.gameObject.AddComponent<Outline>().effectColor = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f, 0.3f);
        hourlyText.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        hourlyText.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        hourlyText.gameObject.transform.SetParent(hourlyObject.transform, false);
        hourlyText.gameObject.transform.localPosition = new Vector3(0, 5, 0);

        hourlyGetText = new GameObject().AddComponent<Text>();
        hourlyGetText.font = Resources.Load<Font>(COMMON_FONT);
        hourlyGetText.text = "Get " + HOURLY_REWARD + " Credits";
        hourlyGetText.alignment = TextAnchor.MiddleCenter;
        hourlyGetText.color = Color.white;
        hourlyGetText.fontSize = 35;
        hourlyGetText.gameObject.AddComponent<Outline>().effectColor = Color.black;
        hourlyGetText.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        hourlyGetText.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        hourlyGetText.gameObject.transform.SetParent(hourlyObject.transform, false);
        hourlyGetText.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        // A reward whose time has passed starts collectable, with the countdown hidden and the
        // "Get" text shown. Otherwise, the button is also made non-interactable until updateTimer
        // reopens it.
        if (hourly.Ticks < ticks)
        {
            isHourly = true;
            hourlyText.enabled = false;
            hourlyGetText.enabled = true;
        }
        else
        {
            isHourly = false;
            hourlyText.enabled = true;
            hourlyGetText.enabled = false;
            hourlyObject.GetComponent<Button>().interactable = false;
        }

        GameObject dailyCopy = new GameObject();
        dailyCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        dailyCopy.GetComponent<Text>().text = "Collect free " + DAILY_REWARD + " CREDITS every day!";
        dailyCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        dailyCopy.GetComponent<Text>().fontSize = 30;
        dailyCopy.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        dailyCopy.GetComponent<RectTransform>().offsetMax = new Vector2(500 / 2, 50);
        dailyCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-500 / 2, -50);
        dailyCopy.transform.SetParent(popup.transform, false);
        dailyCopy.transform.localPosition = new Vector3(0, -40, 0);

        GameObject dailyObject = new GameObject("DailyObject");
        dailyObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        dailyObject.GetComponent<Image>().SetNativeSize();
        dailyObject.AddComponent<Button>().image = dailyObject.GetComponent<Image>();
        dailyObject.GetComponent<Button>().onClick.AddListener(getDaily);
        dailyObject.transform.localPosition = new Vector3(0, -120, 0);
        dailyObject.transform.SetParent(popup.transform, false);

        Debug.Log("isDaily: " + isDaily.ToString());

        dailyText = new GameObject().AddComponent<Text>();
        dailyText.font = Resources.Load<Font>(NUMBER_FONT);
        dailyText.text = new TimeSpan(daily.Ticks - ticks).ToString().Substring(0, 8);
        dailyText.alignment = TextAnchor.MiddleCenter;
        dailyText.color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        dailyText.fontSize = 40;
        dailyText.gameObject.AddComponent<Outline>().effectColor = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f, 0.3f);
        dailyText.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        dailyText.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        dailyText.gameObject.transform.SetParent(dailyObject.transform, false);
        dailyText.gameObject.transform.localPosition = new Vector3(0, 5, 0);

        dailyGetText = new GameObject().AddComponent<Text>();
        dailyGetText.font = Resources.Load<Font>(COMMON_FONT);
        dailyGetText.text = "Get " + DAILY_REWARD + " Credits";
        dailyGetText.alignment = TextAnchor.MiddleCenter;
        dailyGetText.color = Color.white;
        dailyGetText.fontSize = 35;
        dailyGetText.gameObject.AddComponent<Outline>().effectColor = Color.black;
        dailyGetText.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        dailyGetText.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        dailyGetText.gameObject.transform.SetParent(dailyObject.transform, false);
        dailyGetText.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        if (daily.Ticks < ticks)
        {
            isDaily = true;
            dailyText.enabled = false;
            dailyGetText.enabled = true;
        }
        else
        {
            isDaily = false;
            dailyText.enabled = true;
            dailyGetText.enabled = false;
            dailyObject.GetComponent<Button>().interactable = false;
        }

        GameObject adCopy = new GameObject();
        adCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        adCopy.GetComponent<Text>().text = "Watch a Video ad\nand get free " + AD_REWARD + " CREDITS!";
        adCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        adCopy.GetComponent<Text>().fontSize = 30;
        adCopy.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        adCopy.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        adCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        adCopy.transform.SetParent(popup.transform, false);
        adCopy.transform.localPosition = new Vector3(0, -230, 0);

        GameObject adsObject = new GameObject("RewardAds");
        adsObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
        adsObject.GetComponent<Image>().SetNativeSize();
        adsObject.AddComponent<Button>().image = adsObject.GetComponent<Image>();
        adsObject.GetComponent<Button>().onClick.AddListener(onRewardAds);
        adsObject.transform.localPosition = new Vector3(0, -320, 0);
        adsObject.transform.SetParent(popup.transform, false);

        adText = new GameObject().AddComponent<Text>();
        adText.font = Resources.Load<Font>(COMMON_FONT);
        // Substring(3, 5) drops the hours and keeps mm:ss, so 00:04:37.5 shows as 04:37;
        // getAdReward sets a five-minute cooldown, so in that case the hours are 00.
        adText.text = "Next Ad in " + new TimeSpan(ad.Ticks - ticks).ToString().Substring(3, 5);
        adText.alignment = TextAnchor.MiddleLeft;
        adText.color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        adText.fontSize = 35;
        adText.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(260 / 2, 50);
        adText.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-260 / 2, -50);
        adText.gameObject.transform.SetParent(adsObject.transform, false);
        adText.gameObject.transform.localPosition = new Vector3(0, 5, 0);

        Debug.Log("ad: " + new TimeSpan(ad.Ticks - ticks).ToString());

        adWatchText = new GameObject().AddComponent<Text>();
        adWatchText.font = Resources.Load<Font>(COMMON_FONT);
        adWatchText.text = "WATCH AD & GET " + AD_REWARD;
        adWatchText.alignment = TextAnchor.MiddleCenter;
        adWatchText.color = Color.white;
        adWatchText.fontSize = 35;
        adWatchText.gameObject.AddComponent<Outline>().effectColor = Color.black;
        adWatchText.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        adWatchText.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        adWatchText.gameObject.transform.SetParent(adsObject.transform, false);
        adWatchText.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        // Unlike the other two buttons, the ad button's interactable flag is set explicitly in
        // both branches.
        if (ad.Ticks < ticks)
        {
            isAdTimed = true;
            adText.enabled = false;
            adWatchText.enabled = true;
            adsObject.GetComponent<Button>().interactable = true;
        }
        else
        {
            isAdTimed = false;
            adText.enabled = true;
            adWatchText.enabled = false;
            adsObject.GetComponent<Button>().interactable = false;
        }

        // Parked one world width to the left instead of being deactivated, so its named children
        // stay findable with GameObject.Find; onFreeCredits moves it back to the origin.
        freeView.transform.localPosition = new Vector3(-W_WIDTH, 0);
        isFreeView = false;
    }

    /// <summary>
    /// Builds the info popup under infoView, with achievement, leaderboard and review buttons, a
    /// row of five stars and a second sound toggle, then parks it one world width to the right.
    /// </summary>
    private void initInfoView()
    {

        GameObject backgroundbg = new GameObject();
        backgroundbg.AddComponent<Image>().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));

        RectTransform rectBG = backgroundbg.GetComponent<RectTransform>();
        rectBG.offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        rectBG.offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		backgroundbg.transform.SetParent(infoView.transform, false);
        backgroundbg.transform.localPosition = new Vector3(0, 0, 0);

        GameObject popup = new GameObject();
        popup.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_empty");
        popup.GetComponent<Image>().SetNativeSize();
        popup.transform.SetParent(backgroundbg.transform, false);
        popup.transform.localPosition = Vector3.zero;


        GameObject closeButton = new GameObject();
        closeButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
        closeButton.GetComponent<Image>().SetNativeSize();
        closeButton.AddComponent<Button>().image = closeButton.GetComponent<Image>();
        closeButton.GetComponent<Button>().onClick.AddListener(closeSetting);
        closeButton.transform.SetParent(backgroundbg.transform, false);
        // This close button sits exactly on the popup's top-right corner, without the 60-unit drop
        // used in the free-credits popup.
        closeButton.transform.localPosition = new Vector3(popup.GetComponent<RectTransform>().rect.size.x / 2 , 
            popup.GetComponent<RectTransform>().rect.size.y / 2);

        GameObject achievementCopy = new GameObject();
        achievementCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        achievementCopy.GetComponent<Text>().text = "Check your Achievements!";
        achievementCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        achievementCopy.GetComponent<Text>().fontSize = 30;
        achievementCopy.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        achievementCopy.GetComponent<RectTransform>().offsetMax = new Vector2(500 / 2, 50);
        achievementCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-500 / 2, -50);
        achievementCopy.transform.SetParent(popup.transform, false);
        achievementCopy.transform.localPosition = new Vector3(0, 275, 0);

        GameObject achievementObject = new GameObject();
        achievementObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        achievementObject.GetComponent<Image>().SetNativeSize();
        achievementObject.AddComponent<Button>().image = achievementObject.GetComponent<Image>();
        achievementObject.GetComponent<Button>().onClick.AddListener(onAchievement);
        achievementObject.transform.localPosition = new Vector3(0, 210, 0);
        achievementObject.transform.SetParent(popup.transform, false);

        GameObject achievementText = new GameObject();
        achievementText.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        achievementText.GetComponent<Text>().text = "Achievements";
        achievementText.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        achievementText.GetComponent<Text>().color = Color.white;
        achievementText.GetComponent<Text>().fontSize = 35;
        achievementText.AddComponent<Outline>().effectColor = Color.black;
        achievementText.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        achievementText.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        achievementText.transform.SetParent(achievementObject.transform, false);
        achievementText.transform.localPosition = new Vector3(0, 0, 0);

        GameObject leaderboardCopy = new GameObject();
        leaderboardCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        leaderboardCopy.GetComponent<Text>().text = "Check your Total Wins and Rank!";
        leaderboardCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        leaderboardCopy.GetComponent<Text>().fontSize = 30;
        leaderboardCopy.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        leaderboardCopy.GetComponent<RectTransform>().offsetMax = new Vector2(500 / 2, 50);
        leaderboardCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-500 / 2, -50);
        leaderboardCopy.transform.SetParent(popup.transform, false);
        leaderboardCopy.transform.localPosition = new Vector3(0, 115, 0);

        GameObject leaderboardObject = new GameObject();
        leaderboardObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        leaderboardObject.GetComponent<Image>().SetNativeSize();
        leaderboardObject.AddComponent<Button>().image = leaderboardObject.GetComponent<Image>();
        leaderboardObject.GetComponent<Button>().onClick.AddListener(onLeaderBoard);
        leaderboardObject.transform.localPosition = new Vector3(0, 50, 0);
        leaderboardObject.transform.SetParent(popup.transform, false);

        GameObject leaderboardText = new GameObject();
        leaderboardText.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        leaderboardText.GetComponent<Text>().text = "Leaderboard";
        leaderboardText.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        leaderboardText.GetComponent<Text>().color = Color.white;
        leaderboardText.GetComponent<Text>().fontSize = 35;
        leaderboardText.AddComponent<Outline>().effectColor = Color.black;
        leaderboardText.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        leaderboardText.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        leaderboardText.transform.SetParent(leaderboardObject.transform, false);
        leaderboardText.transform.localPosition = new Vector3(0, 0, 0);

        GameObject reviewCopy = new GameObject();
        reviewCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        reviewCopy.GetComponent<Text>().text = "Are your enjoying 'A AA AAA SLOTS'? Please rate or review 'A AA AAA SLOTS'!";
        reviewCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        reviewCopy.GetComponent<Text>().fontSize = 30;
        reviewCopy.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f);
        reviewCopy.GetComponent<RectTransform>().offsetMax = new Vector2(500 / 2, 100);
        reviewCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-500 / 2, -100);
        reviewCopy.transform.SetParent(popup.transform, false);
        reviewCopy.transform.localPosition = new Vector3(0, -80, 0);

        // The stars are placed right to left at x = (2 - i) × 50, that is 100, 50, 0, -50 and
        // -100, all 160 units below the popup centre.
        for (int i = 0; i < 5; i++)
        {
            GameObject starObject = new GameObject();
            starObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/star");
            starObject.GetComponent<Image>().SetNativeSize();
            starObject.transform.localPosition = new Vector3((2 - i) * 50, -160, 0);
            starObject.transform.SetParent(popup.transform, false);
        }

        GameObject reviewObject = new GameObject();
        reviewObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
        reviewObject.GetComponent<Image>().SetNativeSize();
        reviewObject.AddComponent<Button>().image = reviewObject.GetComponent<Image>();
        reviewObject.GetComponent<Button>().onClick.AddListener(onReview);
        reviewObject.transform.localPosition = new Vector3(0, -230, 0);
        reviewObject.transform.SetParent(popup.transform, false);

        GameObject reviewText = new GameObject();
        reviewText.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        reviewText.GetComponent<Text>().text = "Write Review";
        reviewText.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        reviewText.GetComponent<Text>().color = Color.white;
        reviewText.GetComponent<Text>().fontSize = 35;
        reviewText.AddComponent<Outline>().effectColor = Color.black;
        reviewText.GetComponent<RectTransform>().offsetMax = new Vector2(400 / 2, 50);
        reviewText.GetComponent<RectTransform>().offsetMin = new Vector2(-400 / 2, -50);
        reviewText.transform.SetParent(reviewObject.transform, false);
        reviewText.transform.localPosition = new Vector3(0, 0, 0);

        // Named soundButton_inner so onChangeSoundSetting can find it and keep its sprite in step
        // with the main soundButton; the sprite path ends in "on" or "off" from isSound.
        GameObject soundInnerButton = new GameObject("soundButton_inner");
        soundInnerButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
        soundInnerButton.GetComponent<Image>().SetNativeSize();
        soundInnerButton.AddComponent<Button>().image = soundInnerButton.GetComponent<Image>();
        soundInnerButton.GetComponent<Button>().onClick.AddListener(onChangeSoundSetting);
        soundInnerButton.transform.localPosition = new Vector3(0, -330, 0);
        soundInnerButton.transform.SetParent(popup.transform, false);

        // Parked to the right, opposite the free-credits popup; onSetting and closeSetting move it
        // in and out.
        infoView.transform.localPosition = new Vector3(W_WIDTH, 0);
		isInfoView = false;

    }

    /// <summary>
    /// Builds the main screen under gameView: the background, settings and sound buttons in the top
    /// corners, and the three masked reels with their covers. It adds the bet, win and credit
    /// readouts and the bottom button row, wiring each button to its handler.
    /// </summary>
    private void initGameView()
    {
        GameObject gameBG = new GameObject();
        gameBG.AddComponent<Image>().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.0f));

        RectTransform rectBG = gameBG.GetComponent<RectTransform>();
        rectBG.offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        rectBG.offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
        gameBG.transform.SetParent(gameView.transform, false);
        gameBG.transform.localPosition = new Vector3(0, 0, 0);

        GameObject background = new GameObject();
        background.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bg");
        background.GetComponent<Image>().SetNativeSize();
        background.transform.SetParent(gameBG.transform, false);
        background.transform.localPosition = new Vector3(0, 0, 0);

        GameObject settingButton = new GameObject();
        Button button = settingButton.AddComponent<Button>();
        Image image = settingButton.AddComponent<Image>();
        image.sprite = Resources.Load<Sprite>("Images/bt_setting");
        image.SetNativeSize();
        button.image = image;
        // The corner buttons are placed from W_WIDTH and W_HEIGHT, 35 units inside the edges, so
        // they follow the device aspect ratio while the rest of the layout uses fixed offsets.
        settingButton.transform.localPosition = new Vector3(W_WIDTH / 2 - 35, W_HEIGHT / 2 - 35, 0);
        settingButton.transform.SetParent(background.transform, false);
        button.onClick.AddListener(onSetting);

        GameObject soundButton = new GameObject("soundButton");
        Button btn_sound = soundButton.AddComponent<Button>();
        Image img_sound = soundButton.AddComponent<Image>();
        img_sound.sprite = Resources.Load<Sprite>("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
        img_sound.SetNativeSize();
        btn_sound.image = img_sound;
        soundButton.transform.localPosition = new Vector3(-W_WIDTH / 2 + 35, W_HEIGHT / 2 - 35, 0);
        soundButton.transform.SetParent(background.transform, false);
        btn_sound.onClick.AddListener(onChangeSoundSetting);


        GameObject reelsPanel = new GameObject();
        reelsPanel.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/box");
        reelsPanel.GetComponent<Image>().SetNativeSize();
        reelsPanel.GetComponent<Image>().color = new Color(41.0f / 255.0f, 47.0f / 255.0f, 0.0f);
        reelsPanel.transform.SetParent(background.transform, false);
        reelsPanel.transform.localPosition = new Vector3(0, -90, 0);


        // The reels sit in masked panels 200 units apart (x = -200, 0, 200); Mask clips each strip
        // to its panel graphic, and Reel receives its index, strip and saved stop.
        for (int i = 0; i < REEL_COUNT; i++)
        {
            GameObject panel = new GameObject("Panel");
            panel.AddComponent<Mask>().showMaskGraphic = true;
            panel.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel");
            panel.GetComponent<Image>().SetNativeSize();
            panel.transform.SetParent(reelsPanel.transform, false);
            panel.transform.localPosition = new Vector3(200 * (i - 1), 0, 0);


            // The name Reel_i is how spinReels, onReelBroke, adjustReel, stopSpin and
            // onNumberAnimationEnded reach each Reel, so it must stay unique.
            GameObject reelObject = new GameObject("Reel_" + i);
            reelObject.AddComponent<Reel>().initReel(i, reel[i], reel_index[i]);
            reelObject.AddComponent<RectTransform>().offsetMax = new Vector2(200 / 2, 200 / 2);
            reelObject.GetComponent<RectTransform>().offsetMin = new Vector2(-200 / 2, -200 / 2);
            reelObject.transform.SetParent(panel.transform, false);
            reelObject.transform.localPosition = new Vector3(0, 0, 0);
        }



        // The covers are added after the reel panels under the same parent, so they render on top;
        // stopSpin finds them as ReelCover_i for the big-win effect.
        for (int i = 0; i < REEL_COUNT; i++)
        {
            GameObject effectObject = new GameObject("ReelCover_" + i);
            effectObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel_cover");
            effectObject.GetComponent<Image>().SetNativeSize();
            effectObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            effectObject.AddComponent<Effect>();
            effectObject.transform.SetParent(reelsPanel.transform, false);
            effectObject.transform.localPosition = new Vector3(200 * (i - 1), 0, 0);
        }

        GameObject lineObject = new GameObject();
        lineObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/line_0");
        lineObject.GetComponent<Image>().SetNativeSize();
        lineObject.transform.SetParent(background.transform, false);
        lineObject.transform.localPosition = new Vector3(0, -90, 0);


        GameObject betBG = new GameObject();
        betBG.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_s");
        betBG.GetComponent<Image>().SetNativeSize();
        betBG.transform.SetParent(background.transform, false);
        betBG.transform.localPosition = new Vector3(240, -295, 0);

        // A half-transparent "8" in the same font, size and rect sits behind the live bet digit,
        // so the readout shows a dim 8 wherever the digit is unlit; the win and credit readouts
        // repeat this with "8,888" and "888,888,888".
        GameObject betCopy1 = new GameObject();
        betCopy1.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        betCopy1.GetComponent<Text>().text = "8";
        betCopy1.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        betCopy1.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f, 0.5f);
        betCopy1.GetComponent<Text>().fontSize = 45;
        betCopy1.GetComponent<RectTransform>().offsetMax = new Vector2(40 / 2, 50);
        betCopy1.GetComponent<RectTransform>().offsetMin = new Vector2(-40 / 2, -50);
        betCopy1.transform.SetParent(betBG.transform, false);
        betCopy1.transform.localPosition = new Vector3(0, 5, 0);

        betNumber = new GameObject();
        betNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        betNumber.GetComponent<Text>().text = string.Empty + bet;
        betNumber.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        betNumber.GetComponent<Text>().color = Color.red;
        betNumber.GetComponent<Text>().fontSize = 45;
        betNumber.AddComponent<Outline>().effectColor = new Color(150.0f / 255.0f, 0.0f, 0.0f);
        betNumber.GetComponent<RectTransform>().offsetMax = new Vector2(40 / 2, 50);
        betNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-40 / 2, -50);
        betNumber.transform.SetParent(betBG.transform, false);
        betNumber.transform.localPosition = new Vector3(0, 5, 0);

        GameObject betCopy = new GameObject();
        betCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        betCopy.GetComponent<Text>().text = "BET";
        betCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        betCopy.GetComponent<Text>().fontSize = 25;
        betCopy.GetComponent<RectTransform>().offsetMax = new Vector2(200 / 2, 50);
        betCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-200 / 2, -50);
        betCopy.transform.SetParent(betBG.transform, false);
        betCopy.transform.localPosition = new Vector3(0, 40, 0);


        GameObject winBG = new GameObject();
        winBG.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_m");
        winBG.GetComponent<Image>().SetNativeSize();
        winBG.transform.SetParent(background.transform, false);
        winBG.transform.localPosition = new Vector3(90, -295, 0);


        Debug.Log("Win: " + win);

        GameObject winCopy1 = new GameObject();
        winCopy1.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        winCopy1.GetComponent<Text>().text = "8,888";
        winCopy1.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
        winCopy1.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f, 0.5f);
        winCopy1.GetComponent<Text>().fontSize = 45;
        winCopy1.GetComponent<RectTransform>().offsetMax = new Vector2(100 / 2, 50);
        winCopy1.GetComponent<RectTransform>().offsetMin = new Vector2(-100 / 2, -50);
        winCopy1.transform.SetParent(winBG.transform, false);
        winCopy1.transform.localPosition = new Vector3(0, 5, 0);

        winNumber = new GameObject();
        winNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        // The format "#,###0" groups thousands and still prints a single 0, so 1234 shows as
        // "1,234" and 0 as "0".
        winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", win);
        winNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
        winNumber.GetComponent<Text>().color = Color.red;
        winNumber.GetComponent<Text>().fontSize = 45;
        winNumber.AddComponent<Outline>().effectColor = new Color(150.0f / 255.0f, 0.0f, 0.0f);
        winNumber.GetComponent<RectTransform>().offsetMax = new Vector2(100 / 2, 50);
        winNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-100 / 2, -50);
        winNumber.transform.SetParent(winBG.transform, false);
        winNumber.transform.localPosition = new Vector3(0, 5, 0);


        GameObject winCopy = new GameObject();
        winCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        winCopy.GetComponent<Text>().text = "WINNINGS";
        winCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        winCopy.GetComponent<Text>().fontSize = 25;
        winCopy.GetComponent<RectTransform>().offsetMax = new Vector2(200 / 2, 50);
        winCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-200 / 2, -50);
        winCopy.transform.SetParent(winBG.transform, false);
        winCopy.transform.localPosition = new Vector3(0, 40, 0);


        GameObject creditBG = new GameObject();
        creditBG.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_l");
        creditBG.GetComponent<Image>().SetNativeSize();
        creditBG.transform.SetParent(background.transform, false);
        creditBG.transform.localPosition = new Vector3(-150, -295, 0);


        Debug.Log("Credit: " + credit);

        GameObject creditCopy1 = new GameObject();
        creditCopy1.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        creditCopy1.GetComponent<Text>().text = "888,888,888";
        creditCopy1.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
        creditCopy1.GetComponent<Text>().color = new Color(100.0f / 255.0f, 90.0f / 255.0f, 90.0f / 255.0f, 0.5f);
        creditCopy1.GetComponent<Text>().fontSize = 45;
        creditCopy1.GetComponent<RectTransform>().offsetMax = new Vector2(210 / 2, 50);
        creditCopy1.GetComponent<RectTransform>().offsetMin = new Vector2(-210 / 2, -50);
        creditCopy1.transform.SetParent(creditBG.transform, false);
        creditCopy1.transform.localPosition = new Vector3(0, 5, 0);

        // Starts empty; the Number component fills it with the balance.
        creditNumber = new GameObject();
        creditNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
        creditNumber.GetComponent<Text>().text = string.Empty;
        creditNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
        creditNumber.GetComponent<Text>().color = Color.red;
        creditNumber.GetComponent<Text>().fontSize = 45;
        creditNumber.AddComponent<Number>().SetNumber(credit);
        creditNumber.GetComponent<Number>().SetAudio(audioSource, creditSound);
        creditNumber.AddComponent<Outline>().effectColor = new Color(150.0f / 255.0f, 0.0f, 0.0f);
        creditNumber.GetComponent<RectTransform>().offsetMax = new Vector2(210 / 2, 50);
        creditNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-210 / 2, -50);
        creditNumber.transform.SetParent(creditBG.transform, false);
        creditNumber.transform.localPosition = new Vector3(0, 5, 0);

        GameObject creditCopy = new GameObject();
        creditCopy.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        creditCopy.GetComponent<Text>().text = "CREDITS";
        creditCopy.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        creditCopy.GetComponent<Text>().fontSize = 25;
        creditCopy.GetComponent<RectTransform>().offsetMax = new Vector2(200 / 2, 50);
        creditCopy.GetComponent<RectTransform>().offsetMin = new Vector2(-200 / 2, -50);
        creditCopy.transform.SetParent(creditBG.transform, false);
        creditCopy.transform.localPosition = new Vector3(0, 40, 0);


        // The pressed sprites use SpriteSwap transitions. The spin button calls startSpin
        // directly, while BET MAX first sets the bet and then spins.
        GameObject spinButton = new GameObject();
        Button btn_spin = spinButton.AddComponent<Button>();
        Image img_spin = spinButton.AddComponent<Image>();
        img_spin.sprite = Resources.Load<Sprite>("Images/bt_spin");
        img_spin.SetNativeSize();
        btn_spin.image = img_spin;
        btn_spin.transition = Selectable.Transition.SpriteSwap;
        SpriteState spriteState_on = new SpriteState();
        spriteState_on.pressedSprite = Resources.Load<Sprite>("Images/bt_spin_on");
        btn_spin.spriteState = spriteState_on;
        spinButton.transform.localPosition = new Vector3(220, -400, 0);
        spinButton.transform.SetParent(background.transform, false);
        btn_spin.onClick.AddListener(startSpin);

        GameObject betMaxButton = new GameObject();
        Button btn_betmax = betMaxButton.AddComponent<Button>();
        Image img_betmax = betMaxButton.AddComponent<Image>();
        img_betmax.sprite = Resources.Load<Sprite>("Images/bt_betmax");
        img_betmax.SetNativeSize();
        btn_betmax.image = img_betmax;
        btn_betmax.transition = Selectable.Transition.SpriteSwap;
        SpriteState spriteState_betmax_on = new SpriteState();
        spriteState_betmax_on.pressedSprite = Resources.Load<Sprite>("Images/bt_betmax_on");
        btn_betmax.spriteState = spriteState_betmax_on;
        betMaxButton.transform.localPosition = new Vector3(100, -400, 0);
        betMaxButton.transform.SetParent(background.transform, false);
        btn_betmax.onClick.AddListener(onMaxBet);

        GameObject betOneButton = new GameObject();
        Button btn_betone = betOneButton.AddComponent<Button>();
        Image img_betone = betOneButton.AddComponent<Image>();
        img_betone.sprite = Resources.Load<Sprite>("Images/bt_betone");
        img_betone.SetNativeSize();
        btn_betone.image = img_betone;
        btn_betone.transition = Selectable.Transition.SpriteSwap;
        SpriteState spriteState_betone_on = new SpriteState();
        spriteState_betone_on.pressedSprite = Resources.Load<Sprite>("Images/bt_betone_on");
        btn_betone.spriteState = spriteState_betone_on;
        betOneButton.transform.localPosition = new Vector3(-10, -400, 0);
        betOneButton.transform.SetParent(background.transform, false);
        btn_betone.onClick.AddListener(onBetOne);

		GameObject leaderboardButton = new GameObject();
		Button btn_leaderboard = leaderboardButton.AddComponent<Button>();
		Image img_leaderboard = leaderboardButton.AddComponent<Image>();
		img_leaderboard.sprite = Resources.Load<Sprite>("Images/bt_leader");
		img_leaderboard.SetNativeSize();
		btn_leaderboard.image = img_leaderboard;
		btn_leaderboard.transition = Selectable.Transition.SpriteSwap;
		SpriteState spriteState_leader_on = new SpriteState();
		spriteState_leader_on.pressedSprite = Resources.Load<Sprite>("Images/bt_leader_on");
		btn_leaderboard.spriteState = spriteState_leader_on;
		leaderboardButton.transform.localPosition = new Vector3(-120, -400, 0);
		leaderboardButton.transform.SetParent(background.transform, false);
		btn_leaderboard.onClick.AddListener(onLeaderBoard);

        // Kept in a field because updateTimer and Update resume and pause its Blink as rewards
        // open and close.
        freeCredit = new GameObject();
        Button btn_freecredit = freeCredit.AddComponent<Button>();
        Image img_freecredit = freeCredit.AddComponent<Image>();
        img_freecredit.sprite = Resources.Load<Sprite>("Images/bt_free");
        img_freecredit.SetNativeSize();
        btn_freecredit.image = img_freecredit;
        btn_freecredit.transition = Selectable.Transition.SpriteSwap;
        SpriteState spriteState_freecredit_on = new SpriteState();
        spriteState_freecredit_on.pressedSprite = Resources.Load<Sprite>("Images/bt_free_on");
        btn_freecredit.spriteState = spriteState_freecredit_on;
        freeCredit.transform.localPosition = new Vector3(-230, -400, 0);
        freeCredit.transform.SetParent(background.transform, false);
        freeCredit.AddComponent<Blink>();
        freeCredit.GetComponent<Blink>().startBlink("Images/bt_free_fire");
        btn_freecredit.onClick.AddListener(onFreeCredits);
    }

    /// <summary>
    /// Accepts a spin, takes the bet, fixes the outcome and starts the reel animation.
    /// </summary>
    void startSpin()
    {
        // A spin needs a positive balance that covers the bet; the isSpinning check then blocks a
        // second spin while reels and payout are still running.
        if (credit < bet || credit <= 0)
        {
            return;
        }

        if (isSpinning)
        {
            return;
        }

        playSound(buttonSound);

        // The bet is taken and the readout set without animation before the outcome is chosen; the
        // payout is added back only later, in updateResult.
        isSpinning = true;
        credit -= bet;
        spin_count++;
        win = 0;

        creditNumber.GetComponent<Number>().SetNumber(credit);
        winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", win);

        // A lucky streak starts on the first recorded spin, or when the balance is below ten bets
        // (for example, credit 25 at bet 3), or by chance. The chance is 5 in 1000 per spin under
        // 1000 credits, 4 in 1000 from 1000 to 4999, and 3 in 1000 from 5000 up.
        if (lucky_timer <= 0)
        {
            if (spin_count == 1 || credit < bet*10 
                || (credit < 1000 && UnityEngine.Random.Range(0, 1000) < 5)
                || (credit >= 1000 && credit < 5000 && UnityEngine.Random.Range(0, 1000) < 4)
                || (credit >= 5000 && UnityEngine.Random.Range(0, 1000) < 3) )
            {
                // Range(5, 10) gives 5 to 9, and the decrement below already counts this spin, so
                // a streak raises the odds for 5 to 9 spins in all.
                lucky_timer = UnityEngine.Random.Range(5, 10);
            }
        }

        // lucky is the percent chance, per reel, of drawing the stop from the full strip: 30
        // normally and 60 during a streak.
        int lucky = 30;

        if (lucky_timer > 0)
        {
            lucky += 30;
            lucky_timer -=1;
        }

        Debug.Log("Lucky: " + lucky);

        reel_index[0] = UnityEngine.Random.Range(0, reel[0].Length);
        reel_index[1] = UnityEngine.Random.Range(0, reel[1].Length);
        reel_index[2] = UnityEngine.Random.Range(0, reel[2].Length);

        // Otherwise, Range(2, Length - 1) picks 2 to 28, which leaves out index 0, the only place
        // symbol 1 sits. A reel can show 1 only through the lucky branch, with a chance of lucky%
        // × 1/30: about 1% normally and 2% in a streak.
        if(UnityEngine.Random.Range(0, 100) < lucky)
            reel_index[0] = UnityEngine.Random.Range(0, reel[0].Length);
        else
            reel_index[0] = UnityEngine.Random.Range(2, reel[0].Length-1);

        if (UnityEngine.Random.Range(0, 100) < lucky)
            reel_index[1] = UnityEngine.Random.Range(0, reel[1].Length);
        else
            reel_index[1] = UnityEngine.Random.Range(2, reel[1].Length - 1);

        if (UnityEngine.Random.Range(0, 100) < lucky)
            reel_index[2] = UnityEngine.Random.Range(0, reel[2].Length);
        else
            reel_index[2] = UnityEngine.Random.Range(2, reel[2].Length - 1);


        for (int i = 0; i < REEL_COUNT; i++)
        {
            // Reads the symbol at each chosen stop; for example, stop 0 on any strip gives symbol
            // 1, and any odd stop gives a blank.
            reel_item[i] = reel[i][reel_index[i]];
        }

        // getWin stores win, win_type and reel_win in fields, which stopSpin and updateResult read
        // once the animation ends.
        getWin(reel_item, bet);

        Debug.Log("Result: (" + reel_item[0] + "," + reel_item[1] + "," + reel_item[2] + ") Win Type : (" + reel_win[0] + ","+reel_win[1] + ","+reel_win[2] +")" +
            " Adjust: ("+reel_adjust[0] + ","+reel_adjust[1] + ","+reel_adjust[2] + ")" + " Win: "+ win);

        spinReels();
    }

    /// <summary>
    /// Computes the payout of the three visible symbols, with 1 acting as a wild. It writes win,
    /// win_type and reel_win, and the two helper overloads below price the non-wild reels.
    /// </summary>
    void getWin(int[] reel_item, int bet)
    {
        int result = 0;
        win_type = 0;
        // All three reels start highlighted; cases paid by 6 clear the reels that did not
        // contribute, and a zero result clears them all.
        reel_win = new int[] { 1, 1, 1 };
        if (reel_item[0] == 1 && reel_item[1] == 1 && reel_item[2] == 1)
        {
            // Three 1 symbols pay a fixed jackpot by bet: 5000 at bet 3, 2500 at bet 2 and 1000 at
            // any other bet.
            if (bet == 3)
                result = 5000;
            else if (bet == 2)
                result = 2500;
            else
                result = 1000;
            win_type = 1;
        }
        else if (reel_item[0] == 1 && reel_item[1] == 1)
        {
            // With two 1 symbols, the third symbol alone sets the pay through the two-argument
            // overload, which multiplies by 9. For example, (1, 1, 3) at bet 2 pays 40 × 9 × 2 =
            // 720, and a blank third stop pays nothing.
            result = getWin(reel_item[2], 2) * bet;
        }
        else if (reel_item[1] == 1 && reel_item[2] == 1)
        {
            result = getWin(reel_item[0], 0) * bet;
        }
        else if (reel_item[2] == 1 && reel_item[0] == 1)
        {
            result = getWin(reel_item[1], 1) * bet;
        }
        else if (reel_item[0] == 1)
        {
            // With one 1 symbol, the other two reels are priced as a pair through the
            // three-argument overload, which multiplies by 3. The array gives their reel indices
            // so that a lone 6 can clear the other reel's highlight; for example, (1, 6, 0) at bet
            // 1 pays 2 × 3 = 6 and highlights reels 0 and 1.
            result = getWin(reel_item[1], reel_item[2], new int[]{1, 2}) * bet;
        }
        else if (reel_item[1] == 1)
        {
            result = getWin(reel_item[2], reel_item[0], new int[]{2, 0}) * bet;
        }
        else if (reel_item[2] == 1)
        {
            result = getWin(reel_item[0], reel_item[1], new int[]{0, 1}) * bet;
        }
        else if (reel_item[0] == 2 && reel_item[1] == 2 && reel_item[2] == 2)
        {
            // Without a wild, triples pay 80, 40, 25, 10 and 10 times the bet for symbols 2 to 6.
            // They are checked before the mixed rule, so a triple of 3, 4 or 5 pays its own rate.
            result = 80 * bet;
            win_type = 2;
        }
        else if (reel_item[0] == 3 && reel_item[1] == 3 && reel_item[2] == 3)
        {
            result = 40 * bet;
            win_type = 3;
        }
        else if (reel_item[0] == 4 && reel_item[1] == 4 && reel_item[2] == 4)
        {
            result = 25 * bet;
            win_type = 4;
        }
        else if (reel_item[0] == 5 && reel_item[1] == 5 && reel_item[2] == 5)
        {
            result = 10 * bet;
            win_type = 5;
        }
        else if (reel_item[0] == 6 && reel_item[1] == 6 && reel_item[2] == 6)
        {
            result = 10 * bet;
            win_type = 6;
        }
        else if ((reel_item[0] == 3 || reel_item[0] == 4 || reel_item[0] == 5)
          && (reel_item[1] == 3 || reel_item[1] == 4 || reel_item[1] == 5)
          && (reel_item[2] == 3 || reel_item[2] == 4 || reel_item[2] == 5))
        {
            // Any other combination of 3, 4 and 5, such as (3, 5, 4), pays 5 × bet with win_type
            // 7.
            result = 5 * bet;
            win_type = 7;
        }
        else if ((reel_item[0] == 6 && reel_item[1] == 6) || (reel_item[1] == 6 && reel_item[2] == 6) || (reel_item[2] == 6 && reel_item[0] == 6))
        {
            // Two 6 symbols pay 5 × bet and one 6 pays 2 × bet, and only the reels showing 6 keep
            // their highlight. These cases come last, so a blank or a 2 on another reel does not
            // stop them paying.
            result = 5 * bet;
            for (int i = 0; i < REEL_COUNT; i++)
            {
                reel_win[i] = reel_item[i] == 6 ? 1 : 0;
            }
            win_type = 6;
        }
        else if (reel_item[0] == 6 || reel_item[1] == 6 || reel_item[2] == 6)
        {
            result = 2 * bet;
            for (int i = 0; i < REEL_COUNT; i++)
            {
                reel_win[i] = reel_item[i] == 6 ? 1 : 0;
            }
            win_type = 6;
        }

        // With no pay, every highlight is cleared, so stopSpin runs no reel effect.
        if (result == 0)
        {
            reel_win = new int[REEL_COUNT]; 
        }

        win = result;
    }

    /// <summary>
    /// Base pay for the one non-wild symbol when two reels show 1: 80, 40, 25, 10 and 10 for
    /// symbols 2 to 6, or 0 for a blank, multiplied by 9. It also records win_type for that symbol;
    /// for example, a = 4 returns 225 before the bet.
    /// </summary>
    int getWin(int a, int p)
    {
        int result = 0;
        if (a == 2)
        {
            result = 80;
            win_type = 2;
        }
        else if (a == 3)
        {
            result = 40;
            win_type = 3;
        }
        else if (a == 4)
        {
            result = 25;
            win_type = 4;
        }
        else if (a == 5)
        {
            result = 10;
            win_type = 5;
        }
        else if (a == 6)
        {
            result = 10;
            win_type = 6;
        }
        return result * 9;
    }

    /// <summary>
    /// Base pay for the two non-wild reels when one reel shows 1, multiplied by 3. A matching pair
    /// pays its symbol's rate, a 3/4/5 mix pays 5, and a single 6 pays 2. p holds the reel indices
    /// of a and b in that order, so when only a is 6, reel p[1] loses its highlight, and when only
    /// b is 6, reel p[0] does; for example, a = 4 and b = 4 give 25 × 3 = 75 before the bet.
    /// </summary>
    int getWin(int a, int b, int[] p)
    {
        int result = 0;
        if (a == 2 && b == 2)
        {
            result = 80;
            win_type = 2;
        }
        else if (a == 3 && b == 3)
        {
            result = 40;
            win_type = 3;
        }
        else if (a == 4 && b == 4)
        {
            result = 25;
            win_type = 4;
        }
        else if (a == 5 && b == 5)
        {
            result = 10;
            win_type = 5;
        }
        else if (a == 6 && b == 6)
        {
            result = 10;
            win_type = 6;
        }
        else if ((a == 3 || a == 4 || a == 5) && (b == 3 || b == 4 || b == 5))
        {
            result = 5;
            win_type = 7;
        }
        else if (a == 6)
        {
            result = 2;
            reel_win[p[1]] = 0;
            win_type = 6;
        }
        else if (b == 6)
        {
            result = 2;
            reel_win[p[0]] = 0;
            win_type = 6;
        }
        
        return result * 3;
    }

    /// <summary>
    /// Starts the reel animation toward the stops already chosen in startSpin.
    /// </summary>
    void spinReels()
    {
        if (isSound)
        {
            // A random loop clip is picked for each spin; with sound off, the loop is not started
            // at all.
            reelSource.clip = reelSound[UnityEngine.Random.Range(0, reelSound.Length)];
            reelSource.Play();
        }

        for (int i = 0; i < REEL_COUNT; i++)
        {
            GameObject reel = GameObject.Find("Reel_" + i);
            // Each reel starts with an argument of 0.2 × its index (0, 0.2 and 0.4) and is marked
            // spinning in reel_status.
            reel.GetComponent<Reel>().spinReel(0.2f * i);
            reel_status[i] = 1;


        }
        // Only reel 0 gets a stop here, with an argument of 10 to 19 times 0.03 (0.30 to 0.57);
        // the other reels are stopped one after another from onReelBroke.
        GameObject.Find("Reel_0").GetComponent<Reel>().stopReel((UnityEngine.Random.Range(10, 20) * 0.03f), reel_index[0]);
    }

    /// <summary>
    /// Receives a packed value of step × 10 + reel tag (for example, 31 is step 3 on reel 1) and
    /// tells the next reel to stop, so reels stop in order 0, 1, 2; a report from reel 2 starts
    /// nothing.
    /// </summary>
    void onReelBroke(int value)
    {
        int step = value / 10;
        int tag = value % 10;
        if (tag < REEL_COUNT-1)
        {
            // rand is 2 to 4, and the next reel's stop argument is (rand + step) × 0.03.
            int rand = UnityEngine.Random.Range(2, 5);

            // When reel 1 reports with rand 2 and the first two symbols already form one of the
            // listed pairs of 1, 2 and 3, 20 to 29 is added. For example, value 31 with symbols
            // (1, 1, …) and an extra 25 gives (27 + 3) × 0.03 = 0.9 instead of 0.15, so the last
            // reel stops much later.
            if (tag == 1 && rand == 2)
            {
                if ((reel_item[0] == 1 && (reel_item[1] == 1 || reel_item[1] == 2 || reel_item[1] == 3))
                    || (reel_item[0] == 2 && (reel_item[1] == 1 || reel_item[1] == 2))
                    || (reel_item[0] == 3 && (reel_item[1] == 1 || reel_item[1] == 3)))
                {
                    rand += UnityEngine.Random.Range(20, 30);
                }
            }

            GameObject reel = GameObject.Find("Reel_" + (tag + 1));
            reel.GetComponent<Reel>().stopReel((rand+step) * 0.03f, reel_index[tag + 1]);
        }
    }

    /// <summary>
    /// Marks one reel stopped and plays the stop sound; once reel_status holds no 1, it stops the
    /// loop sound and starts the adjust chain at reel 0.
    /// </summary>
    void onReelStopped(int tag)
    {
        playSound(stopSound);
        reel_status[tag] = 0;
        int result = 0;
        for (int i = 0; i < REEL_COUNT; i++)
        {
            if (reel_status[i] == 1)
            {
                result = 1;
            }
        }

        if (result == 0)
        {
            if (isSound)
            {
                reelSource.Stop();
            }
            StartCoroutine(adjustReel(0));
        }
    }

    /// <summary>
    /// Walks the reels in order. A reel with a non-zero reel_adjust gets startAdjust, and the chain
    /// pauses until onReelAdjusted resumes it with the next tag; a reel without adjustment waits
    /// 0.1 seconds and moves on. Past the last reel it calls stopSpin, so an adjusted reel must
    /// lead to onReelAdjusted for the spin to finish.
    /// </summary>
    IEnumerator adjustReel(int tag)
    {
        if (tag < REEL_COUNT)
        {
            if (reel_adjust[tag] != 0)
            {
                // The adjust sound plays at half volume for each reel that is corrected.
                playSound(adjustSound, 0.5f);
                GameObject reel = GameObject.Find("Reel_" + tag);
                reel.GetComponent<Reel>().startAdjust(reel_adjust[tag]);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                // Each step starts a new coroutine instead of looping; with no adjustments, the
                // chain takes about 0.3 seconds before stopSpin.
                StartCoroutine(adjustReel(tag + 1));
            }
        }
        else
        {
            stopSpin();
        }
    }

    /// <summary>
    /// Resumes the adjust chain with the reel after the given tag.
    /// </summary>
    private void onReelAdjusted(int tag)
    {
        StartCoroutine(adjustReel(tag + 1));
    }

    /// <summary>
    /// Ends a spin: it plays the win or lose sound, credits the payout, then on a win starts the
    /// reel highlights, the cover effect and the win text.
    /// </summary>
    void stopSpin()
    {
        if (win > 0)
        {
            playSound(winSound);
        }
        else
        {
            playSound(loseSound);
        }

        // updateResult runs before the effects, so the balance animation starts and state is saved
        // as soon as the reels settle.
        updateResult();  
        
        if (win > 0)
        {
            for (int i = 0; i < REEL_COUNT; i++)
            {
                if (reel_win[i] > 0)
                {
                    GameObject reel = GameObject.Find("Reel_" + i);
                    reel.GetComponent<Reel>().runEffect();
                }
            }

            // The cover effect runs when the payout is at least ten times the bet. With integer
            // division, two 6 symbols at bet 3 pay 15, and 15 / 3 = 5 does not trigger it, while
            // three 5 symbols pay 10 × bet and do.
            if(win / bet >=10)
            {
                for(int j = 0; j < REEL_COUNT; j++)
                {
                    GameObject.Find("ReelCover_" + j).GetComponent<Effect>().runEffect("Images/reel_cover_on");
                }
            }

            // Only win types 1 to 5 show a text: 1 the super text, 2 the triple text and 3 to 5
            // the awesome text; types 6 and 7 show none.
            if (win_type == 1)
            {
                show = new GameObject();
                show.AddComponent <Image> ().sprite = Resources.Load<Sprite> ("Images/txt_super");
                show.GetComponent <Image> ().SetNativeSize ();
                show.transform.SetParent (gameView.transform, false);
                // show starts at zero scale under gameView, and timerEffect is reset, so Update
                // plays the full two-second pop from the start.
                show.transform.localScale = Vector3.zero;
                timerEffect = 0;
                isRunEffect = true;
            }
            else if (win_type == 2)
            {
                show = new GameObject ();
                show.AddComponent <Image> ().sprite = Resources.Load <Sprite> ("Images/txt_triple_aaa");
                show.GetComponent <Image> ().SetNativeSize ();
                show.transform.SetParent (gameView.transform, false);
                show.transform.localScale = Vector3.zero;
                timerEffect = 0;
                isRunEffect = true;
            }
            else if (win_type == 3 || win_type == 4 || win_type == 5)
            {
                show = new GameObject();
                show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_awesome");
                show.GetComponent<Image>().SetNativeSize();
                show.transform.SetParent(gameView.transform, false);
                show.transform.localScale = Vector3.zero;
                timerEffect = 0;
                isRunEffect = true;
            }

        }
        else
        {
            // Only a losing spin unlocks input here; a winning spin stays locked until
            // onNumberAnimationEnded.
            isSpinning = false;
        }
    }

    /// <summary>
    /// Clears the spin lock after a win and stops each reel's highlight. When isSpinning is already
    /// false it does nothing, so a call after a losing spin leaves the reels alone.
    /// </summary>
    void onNumberAnimationEnded()
    {
        if (isSpinning)
        {
            isSpinning = false;
            for (int i = 0; i < REEL_COUNT; i++)
            {
                GameObject reel = GameObject.Find("Reel_" + i);
                reel.GetComponent<Reel>().stopEffect();
            }
        }
    }

    void updateResult()
    {
        // The bet was already taken in startSpin, so the net change of a spin is win - bet, and a
        // losing spin adds 0 here.
        credit += win;
        creditNumber.GetComponent<Number>().SetNumberWithAnimation(credit);
        winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", win);

        SecurityPlayerPrefs.SetInt("Credit", credit);
        SecurityPlayerPrefs.SetInt("Bet", bet);
        // WinAll adds up every payout across sessions and becomes the leaderboard score. SpinCount
        // is incremented here while startSpin counts in spin_count, and both start from the same
        // saved value.
        SecurityPlayerPrefs.SetInt("WinAll", SecurityPlayerPrefs.GetInt("WinAll", 0) + win);
        SecurityPlayerPrefs.SetInt("SpinCount", SecurityPlayerPrefs.GetInt("SpinCount", 0) + 1);
        // Saves reel_index minus reel_adjust, in the '|' form that Start parses, as the stop each
        // reel finally rests on.
        SecurityPlayerPrefs.SetString("Reel", "" + (reel_index[0] - reel_adjust[0]) + "|" + (reel_index[1] - reel_adjust[1]) + "|" + (reel_index[2] - reel_adjust[2]));
        
        int winAll = SecurityPlayerPrefs.GetInt("WinAll", win);
        
		if (win > 0) {
            // Win types 1 to 5 report achievementID[win_type - 1] at 100 percent; types 6 and 7
            // exceed the array length and report no achievement.
            if (win_type <= achievementID.Length)
            {
                Social.ReportProgress(achievementID[win_type - 1], 100.0, (bool success) =>
                {
                    return;
                });
            }
            {
                // The stored total goes to the leaderboard on every winning spin, and the callback
                // only logs.
                Social.ReportScore(winAll, GPGSIds.leaderboard_winnings_total, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("ReporotScore: Success");
                    }
                    else
                    {
                        Debug.Log("ReporotScore: Fail");
					}
					return;
				} );
			}
		}
    }

    /// <summary>
    /// Sets the bet to 3, or to the balance if it is lower (credit 2 gives bet 2), shows it and
    /// spins at once; a zero balance or a running spin makes the press do nothing.
    /// </summary>
    void onMaxBet()
    {
        if (isSpinning)
        {
            return;
        }
        if (credit <= 0)
        {
            return;
        }
        playSound(buttonSound);
        bet = Mathf.Min(3, credit);
        betNumber.GetComponent<Text>().text = string.Empty + bet;
        startSpin();
    }

    void onBetOne()
    {
        if (isSpinning)
        {
            return;
        }
        playSound(buttonSound);
        // Cycles the bet 1 → 2 → 3 → 1 without spinning; a loaded bet outside 1 to 3 comes back
        // into range on the first press, for example 5 gives 1 + 5 % 3 = 3.
        bet = 1 + bet % 3;
        betNumber.GetComponent<Text>().text = string.Empty + bet;
    }

    void onCompany()
    {
        playSound(buttonSound);
        Application.OpenURL(DEVELOPER_URL_ANDROID);
    }

    void onNoAd()
    {
        playSound(buttonSound);
        Debug.Log("onNoAD");
    }

    /// <summary>
    /// Takes a purchase result string: the two failure markers only log, and any other value turns
    /// ads off and saves isNoAD as a string.
    /// </summary>
    public void ResultBuyItem(string strResult)
    {
        if (strResult.Equals("faileIAP"))
        {
			Debug.Log ("IAP failed.");
        }
        else if (strResult.Equals("cancelIAP"))
        {
			Debug.Log ("IAP cancled.");
        }
        else
        {
            isNoAD = true;
            SecurityPlayerPrefs.SetString("isNoAD", isNoAD.ToString());
        }
    }

    void onRestore()
    {
        playSound(buttonSound);
    }

	/// <summary>
	/// Only the exact product identifier string restores the no-ads state; any other value is
	/// logged as a failed restore.
	/// </summary>
	public void ResultRestoreItem(string strRestoreItemId)
    {
        if (strRestoreItemId == "com.midalio.aaa.iap.noad")
        {
			Debug.Log ("Restore completed.");
            isNoAD = true;
            SecurityPlayerPrefs.SetString("isNoAD", isNoAD.ToString());
        }
        else
        {
			Debug.Log ("Restore failed.");
        }
    }

    /// <summary>
    /// Requests banner info tagged with the platform ("ios" on iPhone, otherwise "android") and the
    /// code from Language(), expecting a reply of the form imageURL|link. A reply with fewer than
    /// two fields, or with an empty first field, shows nothing.
    /// </summary>
    IEnumerator wwwBannerInfo()
    {
        String url = CROSS_URL + "&platform=" + (Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android") + "&lang=" + Language();
        Debug.Log("url:" + url);

        using WWW www = new WWW(url);
        yield return www;

        string bannerInfo = www.text;

        string[] bannerInfoArray = bannerInfo.Split(new Char[] { '|' });

        if (bannerInfoArray.Length >= 2 && bannerInfoArray[0].Length > 0)
        {
            string imageURL = bannerInfoArray[0];
            bannerLink = bannerInfoArray[1];
            string[] urlArray = imageURL.Split(new Char[] { '/' });
            // The cache key is the last '/' segment of the image URL, so two images with the same
            // file name share one file under temporaryCachePath.
            string fileName = urlArray[urlArray.Length - 1];
            string filePath = Application.temporaryCachePath + "/" + fileName;

            if (System.IO.File.Exists(filePath))
            {
                Debug.Log("filePath: " + filePath);
                byte[] fileData = System.IO.File.ReadAllBytes(filePath);

                // The 2 × 2 size is only a placeholder; LoadImage replaces the texture's size and
                // contents with the decoded file.
                Texture2D texture = new Texture2D(2, 2, TextureFormat.RGB24, false);
                texture.LoadImage(fileData);
                showBanner(texture);
            }
            else
            {
                StartCoroutine(wwwBannerImage(imageURL));
            }
        }
    }

    /// <summary>
    /// Downloads the banner image, caches it and shows it; on any download error the coroutine ends
    /// quietly and no banner appears.
    /// </summary>
    IEnumerator wwwBannerImage(string imageUrl)
    {
        using WWW www = new WWW(imageUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
            yield break;

        Texture2D texture = www.texture;

        string[] urlArray = imageUrl.Split(new Char[] { '/' });
        string fileName = urlArray[urlArray.Length - 1];
        // The encoding is chosen from the last three characters of the file name, lowercased:
        // "png" re-encodes as PNG, and anything else, such as "jpg" or the "peg" of ".jpeg", as
        // JPG.
        string suffix = fileName.Substring(fileName.Length - 3).ToLower();

        string filePath = Application.temporaryCachePath + "/" + fileName;
        byte[] bytes = suffix.Equals("png") ? texture.EncodeToPNG() : texture.EncodeToJPG();
        // The file is written before the banner shows, so the next request for the same name loads
        // from the cache in wwwBannerInfo.
        System.IO.File.WriteAllBytes(filePath, bytes);

        showBanner(texture);
    }

    /// <summary>
    /// Shows the banner as a tappable image over a 30 percent black layer and adds a close button.
    /// </summary>
    void showBanner(Texture2D texture)
    {
        isBanner = true;

        GameObject backgroundbg = new GameObject("BlackScreen");
        backgroundbg.AddComponent<Image>().color = new Color(0.0f, 0.0f, 0.0f, 0.3f);
        backgroundbg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        backgroundbg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
        backgroundbg.transform.localPosition = new Vector3(0, 0, 0);
        backgroundbg.transform.SetParent(bannerView.transform, false);

        GameObject bannerObject = new GameObject("Banner");
        Button button = bannerObject.AddComponent<Button>();
        Image image = bannerObject.AddComponent<Image>();
        image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector3(0.5f, 0.5f));
        image.SetNativeSize();
        button.image = image;
        bannerObject.transform.localPosition = new Vector3(0, 0, 0);
        bannerObject.transform.SetParent(bannerView.transform, false);
        button.onClick.AddListener(onBannerClick);

        // The banner shrinks only when it exceeds the world area once a 10 percent margin is
        // added. For example, an 800 × 600 image on a 638.7 × 1136 world gives max(880 / 638.7,
        // 660 / 1136) ≈ 1.378, so the scale is about 0.726.
        if (texture.width * 1.1f > W_WIDTH || texture.height * 1.1f > W_HEIGHT)
        {
            float scale = 1.0f / Mathf.Max(texture.width * 1.1f / W_WIDTH, texture.height * 1.1f / W_HEIGHT);
            bannerObject.transform.localScale = new Vector3(scale, scale, 1.0f);
        }

        GameObject closeObject = new GameObject("BannerClose");
        button = closeObject.AddComponent<Button>();
        image = closeObject.AddComponent<Image>();
        image.sprite = Resources.Load<Sprite>("Images/bt_close");
        image.SetNativeSize();
        button.image = image;
        // The close button is a child of the banner, placed 10 units inside its top-right corner
        // in unscaled texture units, so it scales along with the banner.
        closeObject.transform.localPosition = new Vector3(texture.width / 2 - 10, texture.height / 2 - 10, 0);
        closeObject.transform.SetParent(bannerObject.transform, false);
        button.onClick.AddListener(closeBanner);
        // Stamps the display time, which OnApplicationPause uses to allow the next fetch only
        // after an hour.
        SecurityPlayerPrefs.SetString("banner", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Removes the dim layer and the banner by their names; the close button goes with the banner
    /// as its child.
    /// </summary>
    void closeBanner()
    {
        GameObject backgroundbg = GameObject.Find("BlackScreen");
        Destroy(backgroundbg);
        GameObject banner = GameObject.Find("Banner");
        Destroy(banner);
        isBanner = false;
    }

    /// <summary>
    /// Opens the link from the banner reply, then closes the banner the same way the close button
    /// does.
    /// </summary>
    void onBannerClick()
    {
        Application.OpenURL(bannerLink);
        closeBanner();
    }

    /// <summary>
    /// Nothing plays while isSound is false. A positive delay plays through audioSource.clip with
    /// PlayDelayed, which replaces that source's clip and does not use volume; otherwise,
    /// PlayOneShot mixes the clip at the given volume over whatever is already playing.
    /// </summary>
    void playSound(AudioClip clip, float volume = 1.0f, float delay = 0)
    {
        if (isSound)
        {
            if (delay > 0)
            {
                audioSource.clip = clip;
                audioSource.PlayDelayed(delay);
            }
            else
            {
                audioSource.PlayOneShot(clip, volume);
            }
        }
    }

    /// <summary>
    /// Only the result "Review" records that the player agreed, saves the setting and opens the
    /// review page; any other result is ignored.
    /// </summary>
    void ResultConfirmView(String strResult)
    {
        if (strResult.Equals("Review"))
        {
            isReview = true;
            SecurityPlayerPrefs.SetString("isReview", isReview.ToString());
            onReview();
        }
    }

    /// <summary>
    /// Refreshes the popup's balance and slides the popup to the centre. Unless ads are off, it
    /// also shows an interstitial when the GoogleMobileAdsScript on this object is active and
    /// enabled.
    /// </summary>
    private void onFreeCredits()
    {
        Debug.Log("onFreeCredits");
        playSound(buttonSound);
        creditNumber_free.GetComponent<Number>().SetNumber(credit);
        isFreeView = true;
        freeView.transform.localPosition = Vector3.zero;
        if (!isNoAD)
        {
            GoogleMobileAdsScript admobScript = gameObject.GetComponent<GoogleMobileAdsScript>();
            if (admobScript.isActiveAndEnabled)
            {
                admobScript.ShowInterstitial();
            }
        }
    }

    /// <summary>
    /// Moves the popup back to its parking spot one world width to the left, matching initFreeView.
    /// </summary>
    void closeFreeCredits()
    {
        playSound(buttonSound);
		isFreeView = false;
        freeView.transform.localPosition = new Vector3(-W_WIDTH, 0);
    }

    /// <summary>
    /// Slides the info popup to the centre and, unless ads are off, shows an interstitial under the
    /// same conditions as onFreeCredits.
    /// </summary>
    void onSetting()
    {
        Debug.Log("onSetting");
        playSound(buttonSound);
		isInfoView = true;
		infoView.transform.localPosition = Vector3.zero;
        if (!isNoAD)
        {
            GoogleMobileAdsScript admobScript = gameObject.GetComponent<GoogleMobileAdsScript>();
            if(admobScript.isActiveAndEnabled)
            {
                admobScript.ShowInterstitial();
            }
        }
    }

    /// <summary>
    /// Parks the info popup one world width to the right again, matching initInfoView.
    /// </summary>
    void closeSetting()
    {
        playSound(buttonSound);
        isInfoView = false;
        infoView.transform.localPosition = new Vector3(W_WIDTH, 0);
    }

    void showAlert(string title, string body, string[] button)
    {
    }

    void closeAlert()
    {
    }

    /// <summary>
    /// Acts only while the hourly reward is open. It plays the credit sound after 0.1 seconds and
    /// the button sound at once, then moves the next opening to an hour from now. It adds 50
    /// credits to both readouts, saves the time and the balance, and locks the button.
    /// </summary>
    void getHourly()
    {
        if (isHourly)
        {
            playSound(creditSound, 1, 0.1f);
            playSound(buttonSound);

            hourly = DateTime.UtcNow.AddHours(1);
            SecurityPlayerPrefs.SetString("hourly", hourly.ToString(CultureInfo.InvariantCulture));

            credit += HOURLY_REWARD;
            // Both credit readouts are set without animation, so the popup and the main screen
            // agree at once.
            creditNumber.GetComponent<Number>().SetNumber(credit);
            creditNumber_free.GetComponent<Number>().SetNumber(credit);

            SecurityPlayerPrefs.SetInt("Credit", credit);

            isHourly = false;
            hourlyText.enabled = true;
            hourlyGetText.enabled = false;
            GameObject.Find("HourlyObject").GetComponent<Button>().interactable= false;
            // Called directly so the new countdown appears at once instead of on the next second
            // change in Update.
            updateTimer();
        }
    }

    /// <summary>
    /// Follows the same flow as getHourly, with a one-day cooldown and 250 credits.
    /// </summary>
    void getDaily()
    {
        if (isDaily)
        {
            playSound(creditSound, 1, 0.1f);
            playSound(buttonSound);

            daily = DateTime.UtcNow.AddDays(1);
            SecurityPlayerPrefs.SetString("daily", daily.ToString(CultureInfo.InvariantCulture));

            credit += DAILY_REWARD;
            creditNumber.GetComponent<Number>().SetNumber(credit);
            creditNumber_free.GetComponent<Number>().SetNumber(credit);

            SecurityPlayerPrefs.SetInt("Credit", credit);

            isDaily = false;
            dailyText.enabled = true;
            dailyGetText.enabled = false;
            GameObject.Find("DailyObject").GetComponent<Button>().interactable = false;
            updateTimer();
        }
    }

    /// <summary>
    /// Called only from HandleShowResult after a finished video. It grants 20 credits and starts a
    /// five-minute cooldown, and plays no button sound because no button press precedes it.
    /// </summary>
    void getAdReward()
    {
        if (isAdTimed)
        {
            playSound(creditSound, 1, 0.1f);

            ad = DateTime.UtcNow.AddMinutes(5);
            SecurityPlayerPrefs.SetString("ad", ad.ToString(CultureInfo.InvariantCulture));

            credit += AD_REWARD;
            creditNumber.GetComponent<Number>().SetNumber(credit);
            creditNumber_free.GetComponent<Number>().SetNumber(credit);

            SecurityPlayerPrefs.SetInt("Credit", credit);

            isAdTimed = false;
            adText.enabled = true;
            adWatchText.enabled = false;
            GameObject.Find("RewardAds").GetComponent<Button>().interactable = false;
            updateTimer();
        }
    }

    void onRewardAds()
    {
        playSound(buttonSound);

        // The rewarded placement is shown only when it is ready; otherwise the press plays just
        // the button sound. The reward arrives through HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log("Advertisement.IsReady");
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view pays; skipped and failed views just log.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                getAdReward();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Starts sign-in when the player is not signed in, but opens the leaderboard UI right away
    /// without waiting for the result.
    /// </summary>
    void onLeaderBoard()
    {
        Debug.Log("onLeaderBoard");
        playSound(buttonSound);

        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(HandleAuthenticated);
        }

		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_winnings_total);
    }

    /// <summary>
    /// Follows the same pattern as onLeaderBoard: sign-in is started if needed, and the
    /// achievements UI opens at once.
    /// </summary>
    void onAchievement()
    {
        Debug.Log("onAchievement");
        playSound(buttonSound);

        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(HandleAuthenticated);
        }
        Social.ShowAchievementsUI();
    }

    void onReview()
    {
            playSound(buttonSound);
            Application.OpenURL(REVIEW_URL_ANDROID);
    }

    /// <summary>
    /// Flips isSound, updates both sound-button sprites by name and saves the setting.
    /// </summary>
    void onChangeSoundSetting()
    {
        isSound = !isSound;
        GameObject soundButton = GameObject.Find("soundButton");
        soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
        soundButton = GameObject.Find("soundButton_inner");
        soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
        SecurityPlayerPrefs.SetString("isSound", isSound.ToString());
        // This runs after the flip, so the click is heard only when sound is turned on; the reel
        // loop source is then played or stopped to match.
        playSound(buttonSound);

        if (isSound)
        {
            reelSource.Play();
        }
        else
        {
            reelSource.Stop();
        }
    }

    /// <summary>
    /// For each reward not yet open, either opens it once its time has passed, or rewrites its
    /// countdown. Opening swaps the texts, enables the button and resumes the free-credits blink.
    /// Rewards that are already open are skipped, so only collecting one restarts its countdown.
    /// </summary>
    void updateTimer()
    {
        ticks = DateTime.UtcNow.Ticks;

        if (!isHourly)
        {
            if ((hourly.Ticks - ticks) < 0)
            {
                hourlyText.enabled = false;
                hourlyGetText.enabled = true;
                isHourly = true;
                GameObject.Find("HourlyObject").GetComponent<Button>().interactable = true;
                freeCredit.GetComponent<Blink>().resumeBlink();
            }
            else
            {
                TimeSpan ts = new TimeSpan(hourly.Ticks - ticks);
                hourlyText.text = ts.ToString().Substring(0, 8);
            }
        }

        if (!isDaily)
        {
            if ((daily.Ticks - ticks) < 0)
            {
                dailyText.enabled = false;
                dailyGetText.enabled = true;
                isDaily = true;
                GameObject.Find("DailyObject").GetComponent<Button>().interactable = true;
                freeCredit.GetComponent<Blink>().resumeBlink();
            }
            else
            {
                TimeSpan ts = new TimeSpan(daily.Ticks - ticks);
                dailyText.text = ts.ToString().Substring(0, 8);
            }
        }

        if (!isAdTimed)
        {
            if ((ad.Ticks - ticks) < 0)
            {
                adText.enabled = false;
                adWatchText.enabled = true;
                GameObject.Find("RewardAds").GetComponent<Button>().interactable = true;
                freeCredit.GetComponent<Blink>().resumeBlink();
                isAdTimed = true;
            }
            else
            {
                TimeSpan ts = new TimeSpan(ad.Ticks - ticks);
                adText.text = "Next ad in " + ts.ToString().Substring(3, 5);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes the timers when any reward is still counting down. ticks and the clock are
        // compared in whole seconds, so the texts update when the second changes rather than on
        // every frame.
        if (!isHourly || !isDaily || !isAdTimed) {
            if (ticks/TimeSpan.TicksPerSecond < DateTime.UtcNow.Ticks/TimeSpan.TicksPerSecond)
            {
                updateTimer();

            }
        }

        // With nothing to collect, the free-credits button stops blinking; updateTimer resumes it
        // when any reward opens.
        if (!isHourly && !isDaily && !isAdTimed)
        {
            freeCredit.GetComponent<Blink>().pauseBlink();
        }

        // Animates the win text over two seconds with scale = min(1, 2 × (1 - |t - 1|)). It grows
        // from 0 to 1 by t = 0.5, holds until t = 1.5 and shrinks back to 0 at t = 2, after which
        // show is destroyed.
        if (isRunEffect)
        {
            if (timerEffect > 2)
            {
                DestroyImmediate(show);
                isRunEffect = false;
            }
            else
            {
                timerEffect += Time.deltaTime;
                var scale = Mathf.Min(1, 2 * (1 - Mathf.Abs(timerEffect - 1)));
                show.transform.localScale = Vector3.one * scale;
            }
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            // On resume, a new banner is fetched only when the last stamp is over an hour old. A
            // missing stamp is created as the current time, so the first resume after install does
            // not fetch.
            string date = SecurityPlayerPrefs.GetString("banner", string.Empty);
            if (date.CompareTo(string.Empty) == 0)
            {
                date = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
                SecurityPlayerPrefs.SetString("banner", date);
            }

            DateTime banner = DateTime.Parse(date, CultureInfo.InvariantCulture);
            if (banner.AddHours(1).CompareTo(DateTime.UtcNow) < 0)
            {
                StartCoroutine(wwwBannerInfo());
            }
        }
    }

    /// <summary>
    /// Maps the device language to the two-letter code sent with the banner request. Chinese and
    /// Simplified Chinese both give "zh", Traditional Chinese gives "tw", and any language not
    /// listed gives "en".
    /// </summary>
    string Language()
    {
        SystemLanguage myLan = Application.systemLanguage;

        if (myLan == SystemLanguage.ChineseSimplified || myLan == SystemLanguage.Chinese)
        {
            return "zh";
        }
        else if (myLan == SystemLanguage.Korean)
        {
            return "ko";
        }
        else if (myLan == SystemLanguage.Japanese)
        {
            return "ja";
        }
        else if (myLan == SystemLanguage.ChineseTraditional)
        {
            return "tw";
        }
        else if (myLan == SystemLanguage.Vietnamese)
        {
            return "vi";
        }
        else if (myLan == SystemLanguage.Thai)
        {
            return "th";
        }
        else if (myLan == SystemLanguage.Indonesian)
        {
            return "id";
        }
        else if (myLan == SystemLanguage.Arabic)
        {
            return "ar";
        }
        else if (myLan == SystemLanguage.French)
        {
            return "fr";
        }
        else if (myLan == SystemLanguage.German)
        {
            return "de";
        }
        else if (myLan == SystemLanguage.Portuguese)
        {
            return "pt";
        }
        else if (myLan == SystemLanguage.Russian)
        {
            return "ru";
        }
        else if (myLan == SystemLanguage.Spanish)
        {
            return "es";
        }
        else if (myLan == SystemLanguage.Italian)
        {
            return "it";
        }
        else if (myLan == SystemLanguage.Turkish)
        {
            return "tr";
        }
        else
        {
            return "en";
        }
    }
}
