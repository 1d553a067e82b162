/*
 * Runs one mission scene. Start reads the mission index from PlayerPrefs key MS and either begins
 * the mission 0 parachute drop or places the player at that mission's spawn point and activates
 * the mission. Other code signals progress through the static landingFlag, missionCompleteFlag and
 * missionFailedFlag. Update polls these flags and turns them into a single complete or failed
 * outcome. Each outcome shows its panel after a delay and freezes time, and the button handlers
 * restore the time scale before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameplaymanager : MonoBehaviour
{
    public MissionManager[] allMissions = new MissionManager[0];
    public GameObject Playerobj;
   

    public GameObject[] Playerpositions = new GameObject[0];
    public GameObject CircleParticles;
    public GameObject mainCamera;
    public GameObject parachuteDrop;
    public GameObject shootingUI;
    public GameObject parachuteUI;
    public static bool missionFailedFlag;
    public static bool missionCompleteFlag = false;
    public static bool landingFlag;
    /// <summary>
    /// One guard covers both outcomes, so only the first of complete or failed is handled in a
    /// scene.
    /// </summary>
    bool missionIsComplete;
    bool missionIsFailed;
    int SelectedLVl;
    public GameObject lvl1, lvl2,lvl3;
    public GameObject pausePanal, failPanal, completePanal, gameplaypanal;
    public GameObject loadingPanal, objective;
    public Text objectiveTxt, LoadingTXT;
    public GameObject Joystickhand;
    public GameObject ParaChutehand;
    public GameObject Scopebtn;
    public string[] missionCompletetxt = new string[0];
    public int currentMission;
    public int gunSelected;
    public ControlFreak2.TouchButton ChangeWeapon;



    private void OnEnable()
    {
    }





    void Start()
    {

        CoverShooter.Crosshair.GameComplete = false;
        // Statics keep their values across scene loads, so flags left over from a previous mission
        // are cleared here.
        landingFlag = false;
        missionCompleteFlag = false;
        missionFailedFlag = false;
        // The MS value also indexes Playerpositions and allMissions, so both arrays need an entry
        // for every stored mission number.
        currentMission = PlayerPrefs.GetInt("MS");
        gunSelected = PlayerPrefs.GetInt("VS");
        if(currentMission == 5||PlayerPrefs.GetInt("GunId") == 6)
            {
            Scopebtn.SetActive(true);
            }
        // In mission 0 the player and camera stay as the scene sets them until MissionAfterLand
        // runs.
        if (currentMission==0)
        {
            CircleParticles.SetActive(true);
            objectiveTxt.text = "Successfully Land Near Enemy Base";
            shootingUI.SetActive(false);
            lvl1.SetActive(true);
            // The tutorial hands chain through Invoke: the joystick hand hides at 2 s, and the
            // parachute hand shows at 5 s and hides at 8 s, all in scaled time.
            Invoke("disableTutorial", 2);
            Joystickhand.SetActive(true);
           

        }
        else
        {

            parachuteUI.SetActive(false);

           
                Playerobj.SetActive(true);
                mainCamera.SetActive(true);
                // Missions 1 to 5 use lvl2; mission 6 and above use lvl3.
                if (currentMission < 6)
                {
                    lvl2.SetActive(true);
                    lvl3.SetActive(false);
                }
                else
                {
                    lvl2.SetActive(false);
                    lvl3.SetActive(true);
                }
                Playerobj.transform.position = Playerpositions[currentMission].transform.position;
                allMissions[currentMission].gameObject.SetActive(true);
                // The objective panel hides after 5 s, but only on this branch; mission 0 never
                // hides it here.
                Invoke("disableObj", 5);
            
        }
        showbanner();
    }
  public void disableObj()
    {
        objective.SetActive(false);
    }
    public void showbanner()
    {
    }

    void Update()
    {

        if (missionCompleteFlag == true && !missionIsComplete)
        {
            missionIsComplete = true;
            MissionCompleteFun();
        }
        // Failure is checked after completion, so a frame that raises both flags counts as
        // complete. missionFailedFlag is cleared here, while missionCompleteFlag is left set.
        if (missionFailedFlag == true && !missionIsComplete)
        {
            missionFailedFlag = false;
            missionIsComplete = true;
            MissionFailedFun();
        }


        // Clearing the flag before the call makes each raise run MissionAfterLand once.
        if(landingFlag)
        {
            landingFlag = false;
            MissionAfterLand();
        }
    }

    IEnumerator LoadAsynch(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);
        while (!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // scales it to 0–100; for example, 0.45 shows 50.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingTXT.text = (progress * 100).ToString("0");
            Debug.Log(progress);
            yield return null;
        }
    }
    public void MissionAfterLand()
    {
        lvl1.SetActive(false);
        // After landing, the player and mission 0 are activated at spawn 0, and the shooting UI
        // replaces the parachute UI.
        allMissions[0].gameObject.SetActive(true);
        CircleParticles.SetActive(false);
        shootingUI.SetActive(true);
        parachuteUI.SetActive(false);
        
        Playerobj.SetActive(true);
        mainCamera.SetActive(true);

        Playerobj.transform.position = Playerpositions[0].transform.position;
    }

    public void disableTutorial()
    {
        Joystickhand.SetActive(false);
        Invoke("ShowParachuteTutorial", 3);
      
    }
    public void ShowParachuteTutorial()
    {
        ParaChutehand.SetActive(true);
        Invoke("DisableParachuteTutorial", 3);

    }
    public void DisableParachuteTutorial()
    {
        ParaChutehand.SetActive(false);
    }

    public void MissionCompleteFun()
    {
        int a = PlayerPrefs.GetInt("PlayerCoins");
        a = a + 250;
        PlayerPrefs.SetInt("PlayerCoins", a);
      
       
        // The unlock only moves forward: finishing mission 2 sets Mission to 3 unless it is
        // already higher.
        if (currentMission + 1 > PlayerPrefs.GetInt("Mission"))
        {
            PlayerPrefs.SetInt("Mission", currentMission + 1);
        }
        CoverShooter.Crosshair.GameComplete = true;
        // The delayed call still fires because time is frozen only inside showponal.
        Invoke("showponal", 3);
    }
    public void showponal()
    {
        // With timeScale at 0, pending Invoke calls stop until a button sets it back to 1.
        Time.timeScale = 0;
        completePanal.SetActive(true);
       

        CallAndroidUtil.GetInstance.CallAndroid("chaping");
    }
   
    public void MissionFailedFun()
    {
       
        CoverShooter.Crosshair.GameComplete = true;
        // Failure waits 5 s before its panel, while completion waits 3 s.
        Invoke("showponalFilled", 5);
    }
    public void showponalFilled()
    {
        Time.timeScale = 0;
        failPanal.SetActive(true);
        CallAndroidUtil.GetInstance.CallAndroid("chaping");
    }
   

    public void OnClickPause()
    {
        Time.timeScale = 0;
        pausePanal.SetActive(true);
        CallAndroidUtil.GetInstance.CallAndroid("chaping");
    }
    public void OnclickRestart()
    {
        Time.timeScale = 1;
        loadingPanal.SetActive(true);
        Invoke("LoadingSceneReset", 1.5f);
    }
    void LoadingSceneReset()
    {
        // Restart loads build index 1 directly, without the progress text used for the main menu.
        SceneManager.LoadScene(1);
    }
    public void OnClickResume()
    {
        Time.timeScale = 1;
        pausePanal.SetActive(false);
        Invoke("showbanner", 0.5f);
    }
    public void OnClickMainMenu()
    {
        Time.timeScale = 1;
        loadingPanal.SetActive(true);
        StartCoroutine(LoadAsynch(0));
    }
    public void OnClickNext()
    {
        Time.timeScale = 1;
        // MS is rewritten only when Mission has not reached currentMission+1; Next is then stored
        // as 1 before build index 0 loads.
        if (PlayerPrefs.GetInt("Mission") < currentMission + 1)
        {
            PlayerPrefs.SetInt("MS", currentMission);
        }
        PlayerPrefs.SetInt("Next", 1);
        loadingPanal.SetActive(true);
        Invoke("LoadingSceneNext", 1.5f);
    }
    public void LoadingSceneNext()
    {
        SceneManager.LoadScene(0);
    }
}
