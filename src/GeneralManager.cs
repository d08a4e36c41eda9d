/*
 * Holds the game's shared state in static fields and plays all of its sounds. Awake keeps this
 * object across scene loads and keeps the screen on. It then reads settings, collectable flags,
 * per-level correct and wrong counters and the selected clock from PlayerPrefs, and finds each
 * named AudioSource in the scene. Other scripts call the static play methods and CollectableUnlock
 * without holding a reference. Those calls only work after Awake has run, because the AudioSource
 * fields and AquariumCollectables stay null until then.
 */
using UnityEngine;

public class GeneralManager : MonoBehaviour
{
    /// <summary>
    /// Each flag is 0 until CollectableUnlock sets it to 1. Each one is loaded from the PlayerPrefs
    /// key with the matching uppercase name, for example otMorskiKonjic from "MORSKI_KONJIC".
    /// </summary>
    public static int otDelfin, otKit, otAjkula, otMeduza, otKornjaca, otMorskiKonjic, otOktopus, otKraba, otZvezda, otKamenLevo, otKamenDesno, otTraveLevo, otTraveDesno, otAlge;
    /// <summary>
    /// Holds 14 copies of the flags above, with index 0 to 13 in the order the flags are declared.
    /// Because these are int copies, assigning a flag field alone leaves the array stale, so
    /// CollectableUnlock writes both.
    /// </summary>
    public static int[] AquariumCollectables;

    /// <summary>
    /// Loaded from keys such as "SetTime3Wrong" for level 3. The shown code only reads these
    /// counters and never writes them.
    /// </summary>
    public static int scoreSetTimelvl1Correct, scoreSetTimelvl1Wrong, scoreSetTimelvl2Correct, scoreSetTimelvl2Wrong, scoreSetTimelvl3Correct, scoreSetTimelvl3Wrong, scoreSetTimelvl4Correct, scoreSetTimelvl4Wrong, scoreSetTimelvl5Correct, scoreSetTimelvl5Wrong;
    public static int scoreStopClocklvl1Correct, scoreStopClocklvl1Wrong, scoreStopClocklvl2Correct, scoreStopClocklvl2Wrong, scoreStopClocklvl3Correct, scoreStopClocklvl3Wrong, scoreStopClocklvl4Correct, scoreStopClocklvl4Wrong, scoreStopClocklvl5Correct, scoreStopClocklvl5Wrong;

    /// <summary>
    /// mainScenePart, loadScene and loadBackScene are not read from PlayerPrefs, so they start at 0
    /// on each launch. Loading reads loadScene and loadBackScene to choose its graphic and its
    /// target scene.
    /// </summary>
    public static int mainScenePart, levelSettings, clockSettings, sound, music, loadScene, loadBackScene;

    private static AudioSource BackgroundMusic, Click, ClockOne, ClockTwo, ClockDouble, ClockFour, CorrectAnswer, IncorrectAnswer, Loading, Swipe, SwipeOut;
    private static AudioSource AjkulaS, DelfinS, KitS, KornjacaS, KrabaS, MeduzaS, MorskaZvezdaS, MorskiKonjicS, OktopusS;

    /// <summary>
    /// Reset to false on every launch, because Awake assigns it and nothing here saves it.
    /// </summary>
    public static bool appStartShown;

    /// <summary>
    /// The initializer only matters before Awake runs, because Awake replaces it with the saved
    /// "SelectedClock" value, which defaults to 1.
    /// </summary>
    public static int selectedClock = 1;

    private void Awake()
    {
        // Without this, the static fields would still hold their values, but this object and its
        // Awake setup would be tied to the first scene.
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        appStartShown = false;

        // Level settings
        levelSettings = PlayerPrefs.GetInt("LevelSettings", 1);
        clockSettings = PlayerPrefs.GetInt("ClockSettings", 1);
        // The settings default to 1, so on a first launch with nothing saved, music and sound are
        // on and the play methods below are not muted.
        music = PlayerPrefs.GetInt("MUSIC", 1);
        sound = PlayerPrefs.GetInt("SOUND", 1);
        // Collectables
        otDelfin = PlayerPrefs.GetInt("DELFIN", 0);
        otKit = PlayerPrefs.GetInt("KIT", 0);
        otAjkula = PlayerPrefs.GetInt("AJKULA", 0);
        otMeduza = PlayerPrefs.GetInt("MEDUZA", 0);
        otKornjaca = PlayerPrefs.GetInt("KORNJACA", 0);
        otMorskiKonjic = PlayerPrefs.GetInt("MORSKI_KONJIC", 0);
        otOktopus = PlayerPrefs.GetInt("OKTOPUS", 0);
        otKraba = PlayerPrefs.GetInt("KRABA", 0);
        otZvezda = PlayerPrefs.GetInt("ZVEZDA", 0);
        otKamenLevo = PlayerPrefs.GetInt("KAMEN_LEVO", 0);
        otKamenDesno = PlayerPrefs.GetInt("KAMEN_DESNO", 0);
        otTraveLevo = PlayerPrefs.GetInt("TRAVE_LEVO", 0);
        otTraveDesno = PlayerPrefs.GetInt("TRAVE_DESNO", 0);
        otAlge = PlayerPrefs.GetInt("ALGE", 0);
        // Set The Time States
        scoreSetTimelvl1Correct = PlayerPrefs.GetInt("SetTime1Correct", 0);
        scoreSetTimelvl1Wrong = PlayerPrefs.GetInt("SetTime1Wrong", 0);
        scoreSetTimelvl2Correct = PlayerPrefs.GetInt("SetTime2Correct", 0);
        scoreSetTimelvl2Wrong = PlayerPrefs.GetInt("SetTime2Wrong", 0);
        scoreSetTimelvl3Correct = PlayerPrefs.GetInt("SetTime3Correct", 0);
        scoreSetTimelvl3Wrong = PlayerPrefs.GetInt("SetTime3Wrong", 0);
        scoreSetTimelvl4Correct = PlayerPrefs.GetInt("SetTime4Correct", 0);
        scoreSetTimelvl4Wrong = PlayerPrefs.GetInt("SetTime4Wrong", 0);
        scoreSetTimelvl5Correct = PlayerPrefs.GetInt("SetTime5Correct", 0);
        scoreSetTimelvl5Wrong = PlayerPrefs.GetInt("SetTime5Wrong", 0);
        // Stop The Clock States
        scoreStopClocklvl1Correct = PlayerPrefs.GetInt("StopClock1Correct", 0);
        scoreStopClocklvl1Wrong = PlayerPrefs.GetInt("StopClock1Wrong", 0);
        scoreStopClocklvl2Correct = PlayerPrefs.GetInt("StopClock2Correct", 0);
        scoreStopClocklvl2Wrong = PlayerPrefs.GetInt("StopClock2Wrong", 0);
        scoreStopClocklvl3Correct = PlayerPrefs.GetInt("StopClock3Correct", 0);
        scoreStopClocklvl3Wrong = PlayerPrefs.GetInt("StopClock3Wrong", 0);
        scoreStopClocklvl4Correct = PlayerPrefs.GetInt("StopClock4Correct", 0);
        scoreStopClocklvl4Wrong = PlayerPrefs.GetInt("StopClock4Wrong", 0);
        scoreStopClocklvl5Correct = PlayerPrefs.GetInt("StopClock5Correct", 0);
        scoreStopClocklvl5Wrong = PlayerPrefs.GetInt("StopClock5Wrong", 0);
        // Select The Clock
        selectedClock = PlayerPrefs.GetInt("SelectedClock", 1);

        // GameObject.Find returns null when no active object has that name, and then GetComponent
        // throws. Each named object must therefore exist and be active in the scene where this
        // component wakes.
        BackgroundMusic = GameObject.Find("BackgroundSound").GetComponent<AudioSource>();
        Click = GameObject.Find("Click").GetComponent<AudioSource>();
        ClockOne = GameObject.Find("ClockOne").GetComponent<AudioSource>();
        ClockTwo = GameObject.Find("ClockTwo").GetComponent<AudioSource>();
        ClockDouble = GameObject.Find("ClockDouble").GetComponent<AudioSource>();
        CorrectAnswer = GameObject.Find("CorrectAnswer").GetComponent<AudioSource>();
        IncorrectAnswer = GameObject.Find("IncorrectAnswer").GetComponent<AudioSource>();
        Loading = GameObject.Find("Loading").GetComponent<AudioSource>();
        Swipe = GameObject.Find("Swipe").GetComponent<AudioSource>();
        SwipeOut = GameObject.Find("SwipeOut").GetComponent<AudioSource>();

        AjkulaS = GameObject.Find("SoundAjkula").GetComponent<AudioSource>();
        DelfinS = GameObject.Find("SoundDelfin").GetComponent<AudioSource>();
        KitS = GameObject.Find("SoundKit").GetComponent<AudioSource>();
        KornjacaS = GameObject.Find("SoundKornjaca").GetComponent<AudioSource>();
        KrabaS = GameObject.Find("SoundKraba").GetComponent<AudioSource>();
        MeduzaS = GameObject.Find("SoundMeduza").GetComponent<AudioSource>();
        MorskaZvezdaS = GameObject.Find("SoundMorskaZvezda").GetComponent<AudioSource>();
        MorskiKonjicS = GameObject.Find("SoundMorskiKonjic").GetComponent<AudioSource>();
        OktopusS = GameObject.Find("SoundOktopus").GetComponent<AudioSource>();

        // Inicijalizuj Aquarium Collectables niz
        AquariumCollectables = new int[14];

        // Copies the loaded flags into the array by index. For example, a saved "AJKULA" value of
        // 1 gives otAjkula = 1 and AquariumCollectables[2] = 1.
        AquariumCollectables[0] = otDelfin;
        AquariumCollectables[1] = otKit;
        AquariumCollectables[2] = otAjkula;
        AquariumCollectables[3] = otMeduza;
        AquariumCollectables[4] = otKornjaca;
        AquariumCollectables[5] = otMorskiKonjic;
        AquariumCollectables[6] = otOktopus;
        AquariumCollectables[7] = otKraba;
        AquariumCollectables[8] = otZvezda;
        AquariumCollectables[9] = otKamenLevo;
        AquariumCollectables[10] = otKamenDesno;
        AquariumCollectables[11] = otTraveLevo;
        AquariumCollectables[12] = otTraveDesno;
        AquariumCollectables[13] = otAlge;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each play method has the same two guards. It is skipped while the clip is already playing,
    /// so repeated calls do not restart the sound, and it is skipped when sound is anything but 1,
    /// so sound = 0 mutes it.
    /// </summary>
    public static void AjkulaPlay()
    {
        if (!AjkulaS.isPlaying && sound == 1) { AjkulaS.Play(); }
    }
    public static void DelfinPlay()
    {
        if (!DelfinS.isPlaying && sound == 1) { DelfinS.Play(); }
    }
    public static void KitPlay()
    {
        if (!KitS.isPlaying && sound == 1) { KitS.Play(); }
    }
    public static void KornjacaPlay()
    {
        if (!KornjacaS.isPlaying && sound == 1) { KornjacaS.Play(); }
    }
    public static void KrabaPlay()
    {
        if (!KrabaS.isPlaying && sound == 1) { KrabaS.Play(); }
    }
    public static void MeduzaPlay()
    {
        if (!MeduzaS.isPlaying && sound == 1) { MeduzaS.Play(); }
    }
    public static void MorskaZvezdaPlay()
    {
        if (!MorskaZvezdaS.isPlaying && sound == 1) { MorskaZvezdaS.Play(); }
    }
    public static void MorskiKonjicPlay()
    {
        if (!MorskiKonjicS.isPlaying && sound == 1) { MorskiKonjicS.Play(); }
    }
    public static void OktopusPlay()
    {
        if (!OktopusS.isPlaying && sound == 1) { OktopusS.Play(); }
    }

    public static void BackgroundMusicPlay() {
        // Gated by music instead of sound, so background music can be off while effects still
        // play.
        if (!BackgroundMusic.isPlaying && music == 1) { BackgroundMusic.Play(); }
    }
    public static void BackgroundMusicStop()
    {
        // Stops the music regardless of the music flag, and does nothing if it is not playing.
        BackgroundMusic.Stop();
    }
    public static void ClickPlay()
    {
        if (!Click.isPlaying && sound == 1) { Click.Play(); }
    }
    public static void ClockOnePlay()
    {
        if (!ClockOne.isPlaying && sound == 1) { ClockOne.Play(); }
    }
    public static void ClockTwoPlay()
    {
        if (!ClockTwo.isPlaying && sound == 1) { ClockTwo.Play(); }
    }
    public static void ClockDoublePlay()
    {
        if (!ClockDouble.isPlaying && sound == 1) { ClockDouble.Play(); }
    }
    public static void CorrectAnswerPlay()
    {
        if (!CorrectAnswer.isPlaying && sound == 1) { CorrectAnswer.Play(); }
    }
    public static void IncorrectAnswerPlay()
    {
        if (!IncorrectAnswer.isPlaying && sound == 1) { IncorrectAnswer.Play(); }
    }
    public static void LoadingPlay()
    {
        if (!Loading.isPlaying && sound == 1) { Loading.Play(); }
    }
    public static void SwipePlay()
    {
        if (!Swipe.isPlaying && sound == 1) { Swipe.Play(); }
    }
    public static void SwipeOutPlay()
    {
        if (!SwipeOut.isPlaying && sound == 1) { SwipeOut.Play(); }
    }


    // Use collectable ID to unlock collectable
    public static void CollectableUnlock(int col)
    {
        // The id is the array index: 0 to 13 in the same order as AquariumCollectables. Any other
        // value matches no case and changes nothing, but Save below still runs.
        switch (col)
        {
            case 0:
                otDelfin = 1;
                // For col = 0, otDelfin becomes 1, the "DELFIN" key is set to 1, and
                // AquariumCollectables[0] becomes 1. The next Awake then reads the flag back as
                // unlocked.
                PlayerPrefs.SetInt("DELFIN", 1);
                AquariumCollectables[0] = otDelfin;
                break;
            case 1:
                otKit = 1;
                PlayerPrefs.SetInt("KIT", 1);
                AquariumCollectables[1] = otKit;
                break;
            case 2:
                otAjkula = 1;
                PlayerPrefs.SetInt("AJKULA", 1);
                AquariumCollectables[2] = otAjkula;
                break;
            case 3:
                otMeduza = 1;
                PlayerPrefs.SetInt("MEDUZA", 1);
                AquariumCollectables[3] = otMeduza;
                break;
            case 4:
                otKornjaca = 1;
                PlayerPrefs.SetInt("KORNJACA", 1);
                AquariumCollectables[4] = otKornjaca;
                break;
            case 5:
                otMorskiKonjic = 1;
                PlayerPrefs.SetInt("MORSKI_KONJIC", 1);
                AquariumCollectables[5] = otMorskiKonjic;
                break;
            case 6:
                otOktopus = 1;
                PlayerPrefs.SetInt("OKTOPUS", 1);
                AquariumCollectables[6] = otOktopus;
                break;
            case 7:
                otKraba = 1;
                PlayerPrefs.SetInt("KRABA", 1);
                AquariumCollectables[7] = otKraba;
                break;
            case 8:
                otZvezda = 1;
                PlayerPrefs.SetInt("ZVEZDA", 1);
                AquariumCollectables[8] = otZvezda;
                break;
            case 9:
                otKamenLevo = 1;
                PlayerPrefs.SetInt("KAMEN_LEVO", 1);
                AquariumCollectables[9] = otKamenLevo;
                break;
            case 10:
                otKamenDesno = 1;
                PlayerPrefs.SetInt("KAMEN_DESNO", 1);
                AquariumCollectables[10] = otKamenDesno;
                break;
            case 11:
                otTraveLevo = 1;
                PlayerPrefs.SetInt("TRAVE_LEVO", 1);
                AquariumCollectables[11] = otTraveLevo;
                break;
            case 12:
                otTraveDesno = 1;
                PlayerPrefs.SetInt("TRAVE_DESNO", 1);
                AquariumCollectables[12] = otTraveDesno;
                break;
            case 13:
                otAlge = 1;
                PlayerPrefs.SetInt("ALGE", 1);
                AquariumCollectables[13] = otAlge;
                break;
        }
        // Writes PlayerPrefs to storage right away, so an unlock survives the app closing before
        // Unity's own save on quit.
        PlayerPrefs.Save();
    }
}
