/*
 * Runs pause, fail and complete handling in the play scenes, and the sound and quit controls on
 * the home screen. Each frame, Update toggles pause on Escape and mirrors the "sound" preference
 * into AudioListener.pause and the sound and mute buttons. In "canyon" or "canyon 2" it also
 * checks scoringscript.arrws, and compares scoringscript.score with scoringscript.targets.
 * Reaching the target saves the level to the "level" preference, which levellock reads to hide
 * lock objects. comp and faill flag an outcome, and the next Update shows its panel and clears the
 * flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class homescript : MonoBehaviour {


    public GameObject soundbtn,mutebtn, pausepanel, levelfailed,levelcomplete,quitpanel;
	public Text target;
	/// <summary>
	/// These are set by the checks near the end of Update and consumed at the top of the following
	/// Update, so a panel appears one frame after its condition.
	/// </summary>
	private bool comp,faill;
	/// <summary>
	/// Static and shared with functionscript, which clears it before it reloads or leaves a scene.
	/// </summary>
	public static bool ispause;
	public int unityint,hzint;
	public static int slevel;	
	public static bool pauseb;
	/// <summary>
	/// Tracks each instance, so fail and complete show at most one interstitial per scene load
	/// between them. pause shows one every time.
	/// </summary>
	private bool isadshow;
	// Use this for initialization
	void Start () {
   
		// These statics and Time.timeScale survive scene loads, so every scene is reset to start unpaused.
		ispause = false;
		pauseb = false;
		Time.timeScale = 1;
// Only play scenes show the target. This check compares against the name "Home".
if (Application.loadedLevelName != "Home") {
		target.text = "Target:  "+ scoringscript.targets.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {


	// Escape toggles pause. fail and complete also set ispause, so the first Escape after either
	// outcome calls resume instead of pause.
	if (Input.GetKeyDown (KeyCode.Escape) && ispause == false) {
						pause ();
						ispause = true;
				} else if (Input.GetKeyDown (KeyCode.Escape) && ispause == true) {
						resume ();
						ispause = false;
				}
				
				if (PlayerPrefs.GetInt ("sound") == 0) {
		
			AudioListener.pause = false;
			// The sound and mute buttons are toggled only in the scene at build index 1.
			if(Application.loadedLevel == 1){
			soundbtn.SetActive(true);
			mutebtn.SetActive(false);
			}
				
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause =true;
			if(Application.loadedLevel == 1){
			soundbtn.SetActive(false);
			mutebtn.SetActive(true);
			}
		}
		// This runs before the checks below, so it handles the flags set during the previous
		// frame.
		if (comp == true) {
						complete ();
				}
		
				if (faill == true) {
						fail ();
				}
		if (Application.loadedLevelName == "canyon" || Application.loadedLevelName == "canyon 2") {
						// Only an arrow count of exactly 0 counts as failure. The check repeats
						// every frame, so faill is set again and the failed panel is reactivated
						// each frame.
						if (scoringscript.arrws == 0) {

								faill = true;
								ispause = true;
						}

						// Because >= is used, overshooting the target counts as completion. This
						// check is independent of the arrow check, so both panels can be shown in
						// the same frame.
						if (scoringscript.score >= scoringscript.targets) {
				
								comp = true;
						// Each branch copies the level for values 1 to 23. For any other value,
						// slevel keeps its previous value, which as a static can come from an
						// earlier level.
						if(functionscript.level == 1)
                        {
                            slevel = functionscript.level;
                        }

                        else if (functionscript.level == 2)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 3)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 4)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 5)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 6)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 7)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 8)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 9)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 10)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 11)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 12)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 13)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 14)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 15)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 16)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 17)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 18)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 19)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 20)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 21)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 22)
                        {
                            slevel = functionscript.level;
                        }
                        else if (functionscript.level == 23)
                        {
                            slevel = functionscript.level;
                        }
						// The value is saved only when it is higher, so replaying never lowers
						// progress. For example, with 5 saved, finishing level 3 leaves 5, while
						// finishing level 6 saves 6 and levellock then hides locks[0] through
						// locks[5].
						if (slevel > PlayerPrefs.GetInt ("level")) {
								
				
								PlayerPrefs.SetInt ("level", slevel);
						}
				}
				
		}
        if(Application.loadedLevelName == "Home")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                quitpanel.SetActive(true);
            }
        }
	}
    public void load()
    {
        Application.LoadLevel("canyon");
    }

    public void pause()
    {
        AdsManager.Instance.ShowInterstitial();
        // A time scale of 0 leaves Update running, so Escape can still resume the game.
        pausepanel.SetActive(true);
        // A time scale of 0 also halts physics and WaitForSeconds coroutines, such as the arrow
        // respawn, until resume or the next scene's Start sets it back to 1.
        Time.timeScale = 0;
    }

    public void resume()
    {
        Time.timeScale = 1;
        pausepanel.SetActive(false);
        ispause = false;
    }
    /// <summary>
    /// Called every frame while faill is set, so the failed panel keeps being reactivated. The
    /// interstitial is guarded by isadshow.
    /// </summary>
    public void fail()
    {
        if (!isadshow)
        {
            AdsManager.Instance.ShowInterstitial();
            isadshow = true;
        }
        levelfailed.SetActive(true);
        faill = false;
    }


    public void complete()
    {
        if (!isadshow)
        {
            AdsManager.Instance.ShowInterstitial();
            isadshow = true;
        }
        levelcomplete.SetActive(true);
        // Keeps ispause true after completion, so a later Escape resumes instead of pausing again.
        ispause = true;
        comp = false;
    }
    public void restart()
    {

        // ispause is not cleared here. The reloaded scene's Start resets it.
        Application.LoadLevel(Application.loadedLevel);
     
    }

    public void home()
    {
        
        Application.LoadLevel("home");
    }

    public void levels()
    {
       // The banner is hidden before moving to the level select scene.
       AdsManager.Instance.HideBanner();
        Application.LoadLevel("levels");
    }

    public void quit()
    {
        Application.Quit();
    }
    public void notquit()
    {
        quitpanel.SetActive(false);
    }

    IEnumerator res()
    {
        yield return new WaitForSeconds(0.5f);
        pausepanel.SetActive(false);
        pauseb = false;
    }

    public void more()
    {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Games&hl=en");
    }

    public void share()
    {
    }

    public void g1()
    {
    }
    public void g2()
    {
    }
    public void sound()
    {
        // Stores 1, which Update treats as muted and answers by showing the mute button.
        PlayerPrefs.SetInt("sound", 1);
    }
    public void mute()
    {
        // Stores 0, which Update treats as audible and answers by showing the sound button.
        PlayerPrefs.SetInt("sound", 0);
    }
}
