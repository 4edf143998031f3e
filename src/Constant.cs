/*
 * Keeps game settings, player progress and ad configuration in Unity PlayerPrefs through static
 * get/set pairs, so any scene can read them without holding a Constant instance. Each pair shares
 * one public key string. Each getter passes a fallback that applies while nothing has been stored
 * under that key. Each setter calls PlayerPrefs.Save right after writing, so every change is
 * flushed at once. A few values live only in static fields and are never persisted. Android
 * vibration is reached through a Java bridge.
 */
using UnityEngine;

public class Constant : MonoBehaviour
{
    public static int getAdmobPercent()
    {
        // Reads back 100 until setAdmobPercent has stored another value.
        return PlayerPrefs.GetInt(ADMOB_PERCENT, 100);
    }

    public static void setAdmobPercent(int value)
    {
        PlayerPrefs.SetInt(ADMOB_PERCENT, value);
        PlayerPrefs.Save();
    }
    public static int canShowAdmob()
    {
        // The flag is an int, not a bool: it reads 1 while unset, and callers compare it with
        // whatever setShowAdmob last wrote.
        return PlayerPrefs.GetInt(CAN_SHO_ADMOB, 1);
    }

    public static void setShowAdmob(int value)
    {
        PlayerPrefs.SetInt(CAN_SHO_ADMOB, value);
        PlayerPrefs.Save();
    }

    public static float getGrenadeTime()
    {
        // Falls back to 90 while no grenade time has been stored.
        return PlayerPrefs.GetFloat(GRENADE_TIME, 90);
    }

    public static void setGrenadeTime(float value)
    {
        PlayerPrefs.SetFloat(GRENADE_TIME, value);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// These two statics are not persisted: they last only while the app runs and are shared by
    /// every user of the class.
    /// </summary>
    public static float countTimeShowAd = 0.0f;
    public static int PAUSE_TIME = 0;

    /// <summary>
    /// The key names are static but not readonly or const, so reassigning one moves every getter
    /// and setter that uses it to a different PlayerPrefs entry.
    /// </summary>
    public static string SECTION_STATUS = "section_status";
    public static string LEVEL_STATUS = "level_status";
    public static string LAST_SELECTED_SECTION = "last_section";
    public static string LAST_SELECTED_LEVEL = "last_level";
    public static string FIRST_PLAY = "first_play";
    public static string FIRST_SELECT_MODE = "first_select_mode";
    public static string SURVIVAL_OPEN = "survival_open";
    public static string MUSIC_ON = "music";
    public static string SOUND_ON = "sound";
    public static string USE_ACC = "use_acc";
    public static string ACC_SEN = "acc_sen";
    public static string TOUCH_SEN = "touch_sen";
    /// <summary>
    /// Base player stats are fixed in code and never read from or written to PlayerPrefs.
    /// </summary>
    public static int PLAYER_BASE_HEALTH = 5000;
    public static int PLAYER_BASE_ATTACK = 200;
    public static int PLAYER_BASE_DEF = 50;
    public static string STAR_LEVEL = "star_level";
    public static string KILL_COUNT = "kill_count";
    public static string HEADSHOT_COUNT = "headShot_count";
    public static string TOTAL_SCORE = "total_score";
    public static string PLAYER_LEVEL = "player_level";
    public static string TOTAL_PLAY_TIME = "total_play_time";
    public static string BEST_SURVIVAL_SCORE = "best_survival_score";
    public static string GRENADE_TIME = "grenade_time";
    public static string ADMOB_FULL_ID = "admob_full_id";
    public static string ADMOB_BANNER_ID = "admob_banner_id";
    public static string ADMOB_REWARD_ID = "admob_reward_id";
    public static string KEY_AD_DELAY_TIME = "key_ad_delay_time";
    public static string CAN_SHO_ADMOB = "can_show_admob";
    public static string ADMOB_PERCENT = "admob_percent";
    public enum CURRENT_SCREEN
    {
        MAIN_MENU,
        LEVEL_SELECT,
        GAME_PLAY
    }

    /// <summary>
    /// Music and sound are stored as ints and both read 1 while unset.
    /// </summary>
    public static int isMusicOn()
    {
        return PlayerPrefs.GetInt(MUSIC_ON, 1);
    }
    public static void setMusicOnOff(int value)
    {
        PlayerPrefs.SetInt(MUSIC_ON, value);
        PlayerPrefs.Save();
    }
    public static int isSoundOn()
    {
        return PlayerPrefs.GetInt(SOUND_ON, 1);
    }
    public static void setSoundOnOff(int value)
    {
        PlayerPrefs.SetInt(SOUND_ON, value); PlayerPrefs.Save();
    }
    public static int firstSelectMode()
    {
        // Reads 0 until setFirstSelectMode stores something else.
        return PlayerPrefs.GetInt(FIRST_SELECT_MODE, 0);
    }
    public static void setFirstSelectMode(int value)
    {
        PlayerPrefs.SetInt(FIRST_SELECT_MODE, value);
        PlayerPrefs.Save();
    }

    public static int isUseAccSensivity()
    {
        // Reads 0 while unset.
        return PlayerPrefs.GetInt(USE_ACC, 0);
    }
    public static void setUseAccSensivity(int value)
    {
        PlayerPrefs.SetInt(USE_ACC, value);
        PlayerPrefs.Save();
    }

    public static float getTouchSensivity()
    {
        float res = PlayerPrefs.GetFloat(TOUCH_SEN, 0.5f);
        // Only an exact zero is replaced. A stored 0 comes back as 0.01, 0.5 is used when nothing
        // is stored, and negative values pass through unchanged.
        if (res == 0) res = 0.01f;
        return res;
    }
    public static void setTouchSensivity(float amount)
    {
        PlayerPrefs.SetFloat(TOUCH_SEN, amount);
        PlayerPrefs.Save();
    }
    public static float getAccSensivity()
    {
        float res = PlayerPrefs.GetFloat(ACC_SEN, 0.5f);
        // Uses the same rule as getTouchSensivity: a stored 0 reads as 0.01.
        if (res == 0) res = 0.01f;
        return res;
    }
    public static void setAccSensivity(float amount)
    {
        PlayerPrefs.SetFloat(ACC_SEN, amount);
        PlayerPrefs.Save();
    }
    public static int getBestSurvivalScore()
    {
        return PlayerPrefs.GetInt(BEST_SURVIVAL_SCORE, 0);
    }

    public static void setBestSurvivalScore(int score)
    {
        // The stored best only ever rises. A score equal to or below the current best is ignored.
        // Because an empty key reads as 0, a first score of 0 or below is never written.
        if (score > getBestSurvivalScore())
        {
            PlayerPrefs.SetInt(BEST_SURVIVAL_SCORE, score);
            PlayerPrefs.Save();
        }
    }
    public static int getLastSelectedLevel()
    {
        // Last level reads 1 while unset, but last section reads 0, so the two fallbacks differ.
        return PlayerPrefs.GetInt(LAST_SELECTED_LEVEL, 1);
    }

    public static void setLastSelectedLevel(int level)
    {
        PlayerPrefs.SetInt(LAST_SELECTED_LEVEL, level);
        PlayerPrefs.Save();
    }

    public static int getLastSelectedSection()
    {
        return PlayerPrefs.GetInt(LAST_SELECTED_SECTION, 0);
    }

    public static void setLastSelectedSection(int level)
    {
        PlayerPrefs.SetInt(LAST_SELECTED_SECTION, level);
        PlayerPrefs.Save();
    }

    public static int getSectionStatus(int sectionID)
    {
        // The key is built by appending the id to the base name, so section 3 uses
        // "section_status3". Each section therefore has its own entry, reading 0 until it is set.
        return PlayerPrefs.GetInt(SECTION_STATUS + sectionID, 0);
    }

    public static void setSectionStatus(int sectionID, int status)
    {
        PlayerPrefs.SetInt(SECTION_STATUS + sectionID, status);
        PlayerPrefs.Save();
    }

    public static int getLevelStatus(int level)
    {
        // Reads -1 for a level that has never been stored, so callers can tell an untouched level
        // from one stored as 0. setLevelStatus writes its star argument under the same key.
        return PlayerPrefs.GetInt(LEVEL_STATUS + level, -1);
    }

    public static void setLevelStatus(int level, int star)
    {
        PlayerPrefs.SetInt(LEVEL_STATUS + level, star);
        PlayerPrefs.Save();
    }

    public static int getPlayerTotalScore()
    {
        return PlayerPrefs.GetInt(TOTAL_SCORE, 0);
    }

    public static void addPlayerTotalScore(int amount)
    {
        // Read, add, then write. A negative amount lowers the total, and nothing limits the int
        // sum.
        PlayerPrefs.SetInt(TOTAL_SCORE, PlayerPrefs.GetInt(TOTAL_SCORE, 0) + amount);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Returns the 1-based position of the first EXP_TABLE entry greater than the saved total
    /// score. With a table of {100, 300, 600} and a score of 250, the first larger entry is 300 at
    /// index 1, so the level is 2. A score at or past the last entry gives the top level, one more
    /// than the table's length.
    /// </summary>
    public static int getPlayerLevel()
    {
        int lvl = Constant.EXP_TABLE.Length + 1;
        for (int i = 0; i < Constant.EXP_TABLE.Length; i++)
        {
            // The total score is read from PlayerPrefs again on each pass. With the shown table, a
            // score of 0 gives level 1. A score of exactly 1000 is not below 1000, so the loop
            // moves on and gives level 2. A score of 15000 or more finishes the loop and keeps
            // level 6.
            if (getPlayerTotalScore() < Constant.EXP_TABLE[i])
            {
                lvl = i + 1;
                break;
            }
        }
        return lvl;
    }

    public static int getTotalPlayTime()
    {
        return PlayerPrefs.GetInt(TOTAL_PLAY_TIME, 0);
    }

    public static void increasePlayTime()
    {
        // Adds exactly one per call, whatever unit the caller counts in.
        PlayerPrefs.SetInt(TOTAL_PLAY_TIME, PlayerPrefs.GetInt(TOTAL_PLAY_TIME, 0) + 1);
        PlayerPrefs.Save();
    }

    public static int getTotalHeadShotCount()
    {
        return PlayerPrefs.GetInt(HEADSHOT_COUNT, 0);
    }

    public static void addHeadShotCount(int amount)
    {
        // Adds to the stored head shot count through the getter. The amount is not checked, so
        // negative values subtract.
        PlayerPrefs.SetInt(HEADSHOT_COUNT, getTotalHeadShotCount() + amount);
        PlayerPrefs.Save();
    }

    public static int getKillCount()
    {
        return PlayerPrefs.GetInt(KILL_COUNT, 0);
    }

    public static void addKillCount(int amount)
    {
        // Uses the same read-add-write pattern as addHeadShotCount.
        PlayerPrefs.SetInt(KILL_COUNT, getKillCount() + amount);
        PlayerPrefs.Save();
    }

    public static int isSurvivalUnlocked()
    {
        return PlayerPrefs.GetInt(SURVIVAL_OPEN, 0);
    }

    public static void unlockSurvival()
    {
        // Only ever writes 1. Nothing in this class sets the flag back to 0.
        PlayerPrefs.SetInt(SURVIVAL_OPEN, 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// This initializer runs no later than the first read of any static field of Constant, key
    /// names included. The Android activity is looked up only on Android; elsewhere the vibrator
    /// stays null and Vibrate does nothing.
    /// </summary>
    private static readonly AndroidJavaObject Vibrator = Application.platform != RuntimePlatform.Android ? null :
    new AndroidJavaClass("com.unity3d.player.UnityPlayer")
        .GetStatic<AndroidJavaObject>("currentActivity")
        .Call<AndroidJavaObject>("getSystemService", "vibrator");

    private static void KyVibrator()
    {
        if (Application.isEditor)
        {
            Handheld.Vibrate();
        }
    }
    public static void Vibrate(long milliseconds)
    {
        // Passes the duration to the Android vibrator's vibrate(long). When Vibrator is null, the
        // null-conditional call does nothing.
        Vibrator?.Call("vibrate", milliseconds);
    }

    public static void Vibrate(long[] pattern, int repeat)
    {
        // The pattern and repeat index go to vibrate(long[], int) unchanged; this method does not
        // check them.
        Vibrator?.Call("vibrate", pattern, repeat);
    }
    // Ascending total-score thresholds of the player levels.
    public static int[] EXP_TABLE = { 1000, 3000, 6000, 10000, 15000 };
    /// <summary>
    /// Holds the default enum value, MAIN_MENU, until something assigns it. It is not persisted.
    /// </summary>
    public static Constant.CURRENT_SCREEN currentScreen;
    public static int getCountTimeShowAd()
    {
        // The ad delay is stored as an int and reads 30 while unset. It is kept separately from
        // the float field countTimeShowAd.
        return PlayerPrefs.GetInt(KEY_AD_DELAY_TIME, 30);
    }

    public static void setCountTimeShowAd(int time)
    {
        PlayerPrefs.SetInt(KEY_AD_DELAY_TIME, time);
        PlayerPrefs.Save();
    }
    public static void setAdmobFullID(string fullID)
    {
        PlayerPrefs.SetString(ADMOB_FULL_ID, fullID);
        PlayerPrefs.Save();
    }
    public static string getAdmobFullID()
    {
        // Returns the stored interstitial unit ID, or the fallback text written in the code if
        // none has been saved. The banner and reward getters below follow the same rule.
        return PlayerPrefs.GetString(ADMOB_FULL_ID, "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
    }

    public static void setBannerID(string id)
    {
        PlayerPrefs.SetString(ADMOB_BANNER_ID, id);
        PlayerPrefs.Save();
    }
    public static string getBannerID()
    {
        return PlayerPrefs.GetString(ADMOB_BANNER_ID, "YOUR_ADMOB_BANNER_UNIT_ID");
    }

    public static void setRewardID(string id)
    {
        PlayerPrefs.SetString(ADMOB_REWARD_ID, id);
        PlayerPrefs.Save();
    }
    public static string getRewardID()
    {
        return PlayerPrefs.GetString(ADMOB_REWARD_ID, "YOUR_ADMOB_REWARDED_UNIT_ID");
    }
}
