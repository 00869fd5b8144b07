/*
 * Button handlers for the menus. They load scenes, and each level button sets the static level
 * number and scoringscript.targets before the play scene is entered. Because level and targets are
 * statics, they outlive the scene load, and homescript reads them in the play scene to show the
 * target and to judge completion. Update mirrors the "sound" preference into AudioListener.pause
 * and, only on the "levels" scene, sends Escape back to "home". Each loadN also shows an
 * interstitial through AdsManager and turns on lpanel.
 */
using UnityEngine;

public class functionscript : MonoBehaviour {

/// <summary>
/// Holds the number from 1 to 24 set by the last loadN call. homescript saves it to the "level"
/// preference once the score reaches the target.
/// </summary>
public static int level;
    public GameObject lpanel;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // A sound value of 0 means audible and 1 means muted. PlayerPrefs.GetInt returns 0 for a
        // missing key, so a first run starts with sound on.
        if (PlayerPrefs.GetInt("sound") == 0)
        {

            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
        }
        if(Application.loadedLevelName == "levels")
        {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
             Application.LoadLevel("home");
        }
        }
	}
    /// <summary>
    /// Loads "canyon" without setting level or targets, so both keep whatever values an earlier
    /// call left.
    /// </summary>
    public void load()
    {
        Application.LoadLevel("canyon");
    }


    public void restart()
    {

        // Reloads the current scene by build index. ispause is cleared here because statics are
        // not reset by the load.
        Application.LoadLevel(Application.loadedLevel);
        homescript.ispause = false;
    }

    public void home()
    {
        homescript.ispause = false;
        // Loads by build index 0, while homescript.home loads by the name "home".
        Application.LoadLevel(0);
        lpanel.SetActive(true);
    }

    public void resume()
    {
        
    }

    public void levels()
    {
        
        
        Application.LoadLevel("levels");
    }


    /// <summary>
    /// load1 to load24 share this pattern: level N, one of the two play scenes, and a score target.
    /// The targets rise with N, from 300 for level 1 to 3000 for level 24.
    /// </summary>
    public void load1()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 1;
        // The value set here is what the play scene's homescript shows in its Target text and
        // compares scoringscript.score against.
        scoringscript.targets = 300;
        lpanel.SetActive(true);

    }
    public void load2()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 2;
        scoringscript.targets = 400;
        lpanel.SetActive(true);
    }
    public void load3()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 3;
        scoringscript.targets = 500;
        lpanel.SetActive(true);
    }
    public void load4()
    {
        AdsManager.Instance.ShowInterstitial();
        // Levels 4, 5, 9 and 11 use "canyon 2". All other levels use "canyon".
        Application.LoadLevel("canyon 2");
        level = 4;
        scoringscript.targets = 520;
        lpanel.SetActive(true);
    }
    public void load5()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon 2");
        level = 5;
        scoringscript.targets = 630;
        lpanel.SetActive(true);
    }
    public void load6()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 6;
        scoringscript.targets = 740;
        lpanel.SetActive(true);
    }
    public void load7()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 7;
        scoringscript.targets = 790;
        lpanel.SetActive(true);
    }
    public void load8()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 8;
        scoringscript.targets = 830;
        lpanel.SetActive(true);
    }
    public void load9()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon 2");
        level = 9;
        scoringscript.targets = 850;
        lpanel.SetActive(true);
    }
    public void load10()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        // For example, level 10 plays "canyon" and needs a score of 900.
        level = 10;
        scoringscript.targets = 900;
        lpanel.SetActive(true);
    }
    public void load11()
        
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon 2");
        level = 11;
        scoringscript.targets = 950;
        lpanel.SetActive(true);
    }
    public void load12()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 12;
        scoringscript.targets = 990;
        lpanel.SetActive(true);
    }
    public void load13()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 13;
        scoringscript.targets = 1000;
        lpanel.SetActive(true);
    }
    public void load14()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 14;
        scoringscript.targets = 1030;
        lpanel.SetActive(true);
    }
    public void load15()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 15;
        scoringscript.targets = 1090;
        lpanel.SetActive(true);
    }
    public void load16()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 16;
        scoringscript.targets = 1250;
        lpanel.SetActive(true);
    }
    public void load17()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 17;
        scoringscript.targets = 1350;
        lpanel.SetActive(true);
    }
    public void load18()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 18;
        scoringscript.targets = 1500;
        lpanel.SetActive(true);
    }
    public void load19()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 19;
        scoringscript.targets = 1700;
        lpanel.SetActive(true);
    }
    public void load20()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 20;
        scoringscript.targets = 2000;
        lpanel.SetActive(true);
    }
    public void load21()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 21;
        scoringscript.targets = 2300;
        lpanel.SetActive(true);
    }
    public void load22()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 22;
        scoringscript.targets = 2400;
        lpanel.SetActive(true);
    }
    public void load23()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 23;
        scoringscript.targets = 2500;
        lpanel.SetActive(true);
    }
    public void load24()
    {
        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel("canyon");
        level = 24;
        // This is the highest level. homescript copies level into slevel only for values 1 to 23.
        scoringscript.targets = 3000;
        lpanel.SetActive(true);
    }
}
