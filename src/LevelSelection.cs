/*
 * Runs a mission-select menu that reads the coin total and mission progress from PlayerPrefs and
 * locks the buttons past that progress. It pages between two five-button panels with LeanTween
 * scale animations. A black screen is faded in before switching to another screen object and faded
 * out on enable. Picking a mission fills the detail texts and stores its index under the "MS" key.
 * Play then loads scene 1 asynchronously and shows percentage progress.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Mission buttons, shared by every method here; indices 0 to 4 belong to Panel1 and 5 to 9 to
    /// Panel2, as the page handlers show.
    /// </summary>
    public GameObject[] Buttons = new GameObject[0];
    public GameObject Current, Next, Back, BlackScreen, loading, Panel1 , Panel2;
    /// <summary>
    /// Parallel to LevelDescriptionTxt and WeaponsSprite: OnClickPlayMission reads all three at the
    /// same index as the mission number.
    /// </summary>
    public string[] LevelNumberTxt = new string[0];
    public string[] LevelDescriptionTxt = new string[0];
    public Text userCoin , levelNumberTxt , objectiveTxt , LoadingTXT;
    public Image weaponImage;
    public Sprite[] WeaponsSprite = new Sprite[0];
    public Sprite selectedLevel;
    public Sprite simpleLvl;

    private int PlayerCoin = 0;
    /// <summary>
    /// Highest unlocked mission index, read once in Start and used to decide which buttons stay
    /// clickable.
    /// </summary>
    private int missionUnlocked;

    /// <summary>
    /// Fades the black overlay out over 0.25 s and deactivates it after the same delay, so a screen
    /// reached through OnClickNext or OnClickBack reveals itself. It also refreshes the coin label
    /// each time the menu is shown.
    /// </summary>
    void OnEnable()
    {
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0, 0.25f);
        Invoke("DisableBlackScreen", 0.25f);
        PlayerCoin = PlayerPrefs.GetInt("PlayerCoins");
        userCoin.text = PlayerCoin.ToString();

        for (int i = 0; i < Buttons.Length; i++)
        {
            LeanTween.scale(Buttons[i], new Vector3(0f, 0f, 0f), 0.2f);

        }
        for (int i = 0; i < Buttons.Length; i++)
        {
            LeanTween.scale(Buttons[i], new Vector3(1f, 1f, 1f), 0.2f);
        }
    }

    void OnDisable()
    {
       
    }

    void OnTapdaqConfigLoaded()
    {
    }

    void DisableBlackScreen()
    {
        BlackScreen.SetActive(false);
    }

    /// <summary>
    /// Runs as a coroutine. The 0.1 s wait delays the lock pass until after other objects have
    /// started.
    /// </summary>
    IEnumerator Start()
    {

        
        PlayerCoin = PlayerPrefs.GetInt("PlayerCoins");

        userCoin.text = PlayerCoin.ToString();

        missionUnlocked = PlayerPrefs.GetInt("Mission");

        yield return new WaitForSeconds(0.1f);

        // Disables clicking on buttons above the unlocked index. With missionUnlocked = 3, buttons
        // 9 down to 4 are disabled.
        for (int i = 9; i > missionUnlocked; i--)
        {
            Buttons[i].GetComponent<Button>().enabled = false;                      
        }

        // Hides child 1 on every unlocked button. With missionUnlocked = 3, this affects buttons 0
        // to 3.
        for (int i = 0; i < missionUnlocked + 1; i++)
        {
            Buttons[i].transform.GetChild(1).gameObject.SetActive(false);
        }

    }

    void Update()
    {
    }

    /// <summary>
    /// Hides this screen and fades the black overlay to opaque before activating the next screen.
    /// That screen's own OnEnable is expected to fade the overlay back out.
    /// </summary>
    public void OnClickNext()
    {
        Current.SetActive(false);
        BlackScreen.SetActive(true);
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.25f);
        Next.SetActive(true);
    }

    public void OnClickBack()
    {
        Current.SetActive(false);
        BlackScreen.SetActive(true);
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.25f);
        Back.SetActive(true);
    }

    /// <summary>
    /// Shrinks all buttons, swaps to the second panel and grows only buttons 5 to 9. OnClickLeft
    /// mirrors this for buttons 0 to 4.
    /// </summary>
    public void OnClickRight()
    {
        Panel1.SetActive(false);

        for (int i = 0; i < Buttons.Length; i++)
        {
            LeanTween.scale(Buttons[i], new Vector3(0f, 0f, 0f), 0.2f);

        }

        Panel2.SetActive(true);

        for (int i = 5; i < 10; i++)
        {
            LeanTween.scale(Buttons[i], new Vector3(1f, 1f, 1f), 0.2f);
        }
    }

    public void OnClickLeft()
    {
        Panel2.SetActive(false);

        for (int i = 0; i < Buttons.Length; i++)
        {
            LeanTween.scale(Buttons[i], new Vector3(0f, 0f, 0f), 0.2f);

        }

        Panel1.SetActive(true);

        for (int i = 0; i < 5; i++)
        {
            LeanTween.scale(Buttons[i], new Vector3(1f, 1f, 1f), 0.2f);
        }
    }

    /// <summary>
    /// Shows the loading panel first, so it is visible while LoadAsynch reports progress for scene
    /// 1.
    /// </summary>
    public void OnClickPlay()
    {
        loading.SetActive(true);
        StartCoroutine(LoadAsynch(1));
    }

    /// <summary>
    /// Polls the load once per frame until it finishes, writing the percentage into LoadingTXT.
    /// </summary>
    IEnumerator LoadAsynch(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);
        while (!operation.isDone)
        {
            // Unity's load progress stops at 0.9 until the scene activates, so dividing by 0.9
            // maps that range to 0 to 1. For example, a raw value of 0.45 becomes 0.5 and is shown
            // as "50".
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            LoadingTXT.text = (progress * 100f).ToString("0");
            Debug.Log(progress);
            yield return null;
        }
    }

    /// <summary>
    /// Receives the mission number as a string from the button. All ten buttons are first reset to
    /// the plain sprite so that only the newly chosen one is highlighted. Any string that matches
    /// no branch leaves just that reset.
    /// </summary>
    public void OnClickPlayMission(string mission)
    {
        for (int i = 0; i < 10; i++)
        {
            Buttons[i].GetComponent<Image>().sprite = simpleLvl;
        }

        // Missions "0" to "11" only update the detail texts, the weapon image and the highlight,
        // and record the index in "MS". They load nothing until OnClickPlay is pressed.
        if (mission == "0")
        {
            levelNumberTxt.text = LevelNumberTxt[0];
            objectiveTxt.text = LevelDescriptionTxt[0];
            weaponImage.sprite = WeaponsSprite[0];
            Buttons[0].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 0);
        }
        else if (mission == "1")
        {
            levelNumberTxt.text = LevelNumberTxt[1];
            objectiveTxt.text = LevelDescriptionTxt[1];
            weaponImage.sprite = WeaponsSprite[1];
            Buttons[1].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 1);
        }
        else if (mission == "2")
        {
            levelNumberTxt.text = LevelNumberTxt[2];
            objectiveTxt.text = LevelDescriptionTxt[2];
            weaponImage.sprite = WeaponsSprite[2];
            Buttons[2].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 2);
        }

        else if (mission == "3")
        {
            levelNumberTxt.text = LevelNumberTxt[3];
            objectiveTxt.text = LevelDescriptionTxt[3];
            weaponImage.sprite = WeaponsSprite[3];
            Buttons[3].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 3);
        }

        else if (mission == "4")
        {
            levelNumberTxt.text = LevelNumberTxt[4];
            objectiveTxt.text = LevelDescriptionTxt[4];
            weaponImage.sprite = WeaponsSprite[4];
            Buttons[4].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 4);
        }

        else if (mission == "5")
        {
            levelNumberTxt.text = LevelNumberTxt[5];
            objectiveTxt.text = LevelDescriptionTxt[5];
            weaponImage.sprite = WeaponsSprite[5];
            Buttons[5].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 5);
        }

        else if (mission == "6")
        {
            levelNumberTxt.text = LevelNumberTxt[6];
            objectiveTxt.text = LevelDescriptionTxt[6];
            weaponImage.sprite = WeaponsSprite[6];
            Buttons[6].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 6);
        }

        else if (mission == "7")
        {
            levelNumberTxt.text = LevelNumberTxt[7];
            objectiveTxt.text = LevelDescriptionTxt[7];
            weaponImage.sprite = WeaponsSprite[7];
            Buttons[7].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 7);
        }

        else if (mission == "8")
        {
            levelNumberTxt.text = LevelNumberTxt[8];
            objectiveTxt.text = LevelDescriptionTxt[8];
            weaponImage.sprite = WeaponsSprite[8];
            Buttons[8].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 8);
        }

        else if (mission == "9")
        {
            levelNumberTxt.text = LevelNumberTxt[9];
            objectiveTxt.text = LevelDescriptionTxt[9];
            weaponImage.sprite = WeaponsSprite[9];
            Buttons[9].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 9);
        }

        else if (mission == "10")
        {
            levelNumberTxt.text = LevelNumberTxt[10];
            objectiveTxt.text = LevelDescriptionTxt[10];
            weaponImage.sprite = WeaponsSprite[10];
            Buttons[10].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 10);
        }

        else if (mission == "11")
        {
            levelNumberTxt.text = LevelNumberTxt[11];
            objectiveTxt.text = LevelDescriptionTxt[11];
            weaponImage.sprite = WeaponsSprite[11];
            Buttons[11].GetComponent<Image>().sprite = selectedLevel;
            PlayerPrefs.SetInt("MS", 11);
        }

        else if (mission == "12")
        {
            // From "12" on, the index is stored and a scene is loaded at once, without going
            // through the detail view.
            PlayerPrefs.SetInt("MS", 12);
            SceneManager.LoadScene(1);
        }
        else if (mission == "13")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 13);
            SceneManager.LoadScene(1);
        }
        else if (mission == "14")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 14);
            SceneManager.LoadScene(1);
        }
        else if (mission == "15")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 15);
            SceneManager.LoadScene(1);
        }
        else if (mission == "16")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 16);
            // Missions "16" to "19" load scene 0 rather than scene 1.
            SceneManager.LoadScene(0);
        }
        else if (mission == "17")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 17);
            SceneManager.LoadScene(0);
        }

        else if (mission == "18")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 18);
            SceneManager.LoadScene(0);
        }
        else if (mission == "19")
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("MS", 19);
            SceneManager.LoadScene(0);
        }

    }
}
