/*
 * Drives the menu scene. It switches between the main, mission and level-selection panels, then a
 * paint panel where one of two cars and a body texture are chosen, and after a timed loading
 * screen it loads the "play" scene. Choices are passed on through PlayerPrefs: "Level" and "CarNo"
 * are written here, "SoundCheck" is written and read back, and "MissionCheck" is only read, to
 * unlock level buttons. Ad calls are placed between the panel switches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelSelection : MonoBehaviour {
    public GameObject main, mission, levelsel, SoundOn, SoundOff, loding, Back_B, Next_B;

    public GameObject PaintPanel, Car1, Car2, BackCar, NextCar;
    public Button[] b;
    public Button[] mis;

    public GameObject[] level;

    public Texture[] tex;
	public Material BusMaterial;

    void Awake()
    {
        // Time scale is reset to 1 so that the WaitForSeconds delays in Loadding, which use scaled
        // time, still run out even if an earlier scene left time slowed or stopped.
        Time.timeScale = 1.0f;
        Debug.Log("mission number check" + PlayerPrefs.GetInt("MissionCheck"));
        // The flag is cleared as soon as it is read, so only the first load after it was set opens
        // straight on level selection, and later loads start on the main panel.
        if (PauseGame.IsNextLevelButtonClick)
        {
            PauseGame.IsNextLevelButtonClick = false;
            AdsScript.ShowBottomRightNativeAd();
            AdsScript.ShowTopRightBanner();
           
            levelsel.SetActive(true);
            main.SetActive(false);
        }
        else
        {
            main.SetActive(true);
            levelsel.SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
        Time.timeScale = 1.0f;
        Debug.Log("level sel mission ");
        Debug.Log(PlayerPrefs.GetInt("MissionCheck"));

        AdsScript.ShowBottomRightNativeAd();
        AdsScript.ShowTopRightBanner();
        // With a value other than 1 or 2, such as 0 when the key was never saved, both sound
        // toggles and the volume stay as the scene set them.
        if (PlayerPrefs.GetInt("SoundCheck") == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            AudioListener.volume = 1f;
        }
        else if (PlayerPrefs.GetInt("SoundCheck") == 2)
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
            AudioListener.volume = 0f;
        }
        // Index 0 is skipped, so b[0] keeps its scene setting. Button i is unlocked when i is
        // below "MissionCheck": with 3, b[1] and b[2] become interactable. Buttons are only ever
        // enabled here, never disabled.
        for (int i = 1; i < b.Length; i++)
        {
            if (i < PlayerPrefs.GetInt("MissionCheck"))
            {
				b[i].interactable = true; 
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
    }
    public void ActiveMissionFromMain()
    {
        main.SetActive(false);
        mission.SetActive(true);
    }
    public void ActiveLevelFromMain()
    {
        main.SetActive(false);
        levelsel.SetActive(true);

    }
    public void BackToMissionFromLevel()
    {
        mission.SetActive(true);
        levelsel.SetActive(false);
    }
    public void BackMainFromMission()
    {
        main.SetActive(true);
        mission.SetActive(false);
    }

    public void BackMainFromLevel()
    {
        AdsScript.ShowStartApp();
        main.SetActive(true);
        levelsel.SetActive(false);
        AdsScript.ShowBottomRightNativeAd();
        AdsScript.ShowTopRightBanner();
    }
    /// <summary>
    /// Every entry in level is hidden first and then only level[a] is shown. An a outside the array
    /// throws after all pages are already hidden.
    /// </summary>
    public void MissionLevel(int a)
    {
        for (int i = 0; i < level.Length; i++)
        {
            level[i].SetActive(false);
        }
        level[a].SetActive(true);
        levelsel.SetActive(true); 
    }
    /// <summary>
    /// This and Next_Button page between exactly two entries, level[0] and level[1], and swap which
    /// arrow is visible.
    /// </summary>
    public void  Back_Button()
    {
        level[0].SetActive(true);
        level[1].SetActive(false);
        Back_B.SetActive(false);
        Next_B.SetActive(true);
    }
    public void Next_Button()
    {
        level[0].SetActive(false);
        level[1].SetActive(true);
        Back_B.SetActive(true);
        Next_B.SetActive(false);
    }
    public void SoundOnn()
    {
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
        AudioListener.volume = 1f;
        PlayerPrefs.SetInt("SoundCheck", 1);
    }

    /// <summary>
    /// Saves the chosen level and opens the paint panel on the first car, with "CarNo" reset to 0
    /// so a car picked earlier is not carried over.
    /// </summary>
    public void setlevel(int a)
    {
        PlayerPrefs.SetInt("Level", a);
		Debug.Log ("level sel "+PlayerPrefs.GetInt("Level") );
        PaintPanel.SetActive(true);
        Car1.SetActive(true);
        Car2.SetActive(false);
        PlayerPrefs.SetInt("CarNo", 0);
        levelsel.SetActive(false);
        AdsScript.RemoveBottomRightNativeAd();
    }


    public void NextCarB()
    {
        Car2.SetActive(true);
        PlayerPrefs.SetInt("CarNo", 1);
        Car1.SetActive(false);
        BackCar.SetActive(true);
        NextCar.SetActive(false);
    }
    public void BackCarB()
    {
        Car1.SetActive(true);
        PlayerPrefs.SetInt("CarNo", 0);
        Car2.SetActive(false);
        BackCar.SetActive(false);
        NextCar.SetActive(true);
    }
    public void SoundOf()
    {
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        AudioListener.volume = 0f;
        PlayerPrefs.SetInt("SoundCheck", 2);
    }
    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.example.modern.crazy.car.prado.bus.game");
    }
    public void MoreDev()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void BackToLevel4mPaint()
    {
        levelsel.SetActive(true);
        PaintPanel.SetActive(false);
        Car1.SetActive(false);
        Car2.SetActive(false);
        AdsScript.ShowBottomRightNativeAd();
        AdsScript.ShowStartApp();
    }
    public void PlayGame()
    {
        Car1.SetActive(false);
        Car2.SetActive(false);
        PaintPanel.SetActive(false);
        loding.SetActive(true);
        AdsScript.RemoveTopRightBanner();

        // Loadding runs as a coroutine on this component, so "play" is loaded only after its waits
        // end, about 5 seconds later.
        StartCoroutine(Loadding());
    }

    IEnumerator Loadding()
    {
        Debug.Log("Loading");
        loding.SetActive(true);
        AdsScript.ShowCenterNativeAd();
        yield return new WaitForSeconds(3f);
        AdsScript.ShowAdmob();
        yield return new WaitForSeconds(2f);
        Debug.Log("loading main scene");
        AdsScript.RemoveCenterNativeAd();
        SceneManager.LoadScene("play");
    }

	/// <summary>
	/// Maps the colour name to a texture index: yellow 0, blue 1, red 2, green 3. The match is
	/// case-sensitive, and any other string leaves BusMaterial unchanged.
	/// </summary>
	public void Paint (string color)
			{
				if (color.Equals ("yellow")) {
                    BusMaterial.SetTexture("_MainTex", tex[0]);
				} else if (color.Equals ("blue")) {
                    Debug.Log("in Red");
					BusMaterial.SetTexture("_MainTex", tex[1]);
				} else if (color.Equals ("red")) {
					BusMaterial.SetTexture ("_MainTex", tex [2]);
				} else if (color.Equals ("green")) {
					BusMaterial.SetTexture ("_MainTex", tex [3]);
				}
			}

	
}
