/*
 * Runs the main menu: on start it shows the saved coin balance and writes default PlayerPrefs
 * values for keys that later reads rely on. If the saved "Next" flag is set, it opens straight
 * onto vehicle selection. Other scripts signal it through two static flags, PlayBuySound and
 * RefreshAllTxt, which Update checks every frame and clears after acting. Button handlers show or
 * hide panels (some after a delay via Invoke), play clips from ACC, open store pages, quit the
 * app, and credit coins when a rewarded video completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUtill : MonoBehaviour
{

    /// <summary>
    /// Static so any script can ask for the coin labels to be refreshed without holding a reference
    /// to this component; Update handles the request on the next frame and resets the flag.
    /// </summary>
    public static bool RefreshAllTxt = false;

    public AudioSource AS;
    public GameObject VehicalSelection, mainmenu;
    public GameObject shopobj, rewardbtn, BlackScreen;
    public GameObject Setting, Exit;
    public GameObject AllVehcialsADD;
    public GameObject ALLLevelsADD;
    /// <summary>
    /// OnBtnClickSound reads index 0 and OnBuySound reads index 1, so at least two clips must be
    /// assigned in the Inspector before either sound method is called.
    /// </summary>
    public AudioClip[] ACC = new AudioClip[0];
    public Text CoinsText1, CoinsText2, CoinsText3, CoinsText4, CoinsText5;
    /// <summary>
    /// Request flag for the purchase sound; because Update clears it before playing, several
    /// requests in one frame play the clip once.
    /// </summary>
    public static bool PlayBuySound = false;

    public void OnEnable()
    {

    }
    void OnDisable()
    {

    }
    void OnTapdaqConfigLoaded()
    {

    }
    void Start()
    {

        // This runs before the defaults below are written, so on a first launch "PlayerCoins" is
        // still missing and GetInt returns 0, which matches the default stored later.
        refreshTxt();


        // Each HasKey/SetInt pair below writes a default only when the key is absent, so values
        // saved in earlier sessions are kept.
        if (PlayerPrefs.HasKey("GunId"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("GunId",0);
        }

        // A stored "Next" of 1 makes the menu open on vehicle selection instead of the main menu.
        // Resetting it to 0 first means the jump applies to this load only.
        if (PlayerPrefs.GetInt("Next") == 1)
        {
            PlayerPrefs.SetInt("Next",0);
            mainmenu.SetActive(false);
            VehicalSelection.SetActive(true);
            ALLLevelsADD.SetActive(true);
        }


        if (PlayerPrefs.HasKey("ASD119"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("ASD119", 0);
        }

        if (PlayerPrefs.HasKey("Control"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("Control", 0);
        }
        if (PlayerPrefs.HasKey("Sound"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
        if (PlayerPrefs.HasKey("VS"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("VS", 0);
        }
        if (PlayerPrefs.HasKey("MS"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("MS", 0);
        }
        if (PlayerPrefs.HasKey("ML"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("ML", 0);
        }

        // Unlike most keys here, "V0L" is set to 1 in both branches, so it holds 1 after every
        // start whatever was saved before.
        if (PlayerPrefs.HasKey("V0L"))
        {
            PlayerPrefs.SetInt("V0L", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V0L", 1);
        }
        if (PlayerPrefs.HasKey("V1L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V1L", 0);
        }
        if (PlayerPrefs.HasKey("V2L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V2L", 0);
        }
        if (PlayerPrefs.HasKey("V3L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V3L", 0);
        }
        if (PlayerPrefs.HasKey("V4L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V4L", 0);
        }
        if (PlayerPrefs.HasKey("V5L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V5L", 0);
        }
        if (PlayerPrefs.HasKey("V6L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V6L", 0);
        }
        if (PlayerPrefs.HasKey("V7L"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V7L", 0);
        }
        

        if (PlayerPrefs.HasKey("Mission"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("Mission", 0);
        }
        if (PlayerPrefs.HasKey("PlayerCoins"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("PlayerCoins", 0);
        }
        // The first key of each group, "V0L1" through "V6L1", is likewise set to 1 on every start,
        // while the "L2" and "L3" keys get 0 only when they are missing.
        if (PlayerPrefs.HasKey("V0L1"))
        {
            PlayerPrefs.SetInt("V0L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V0L1", 1);
        }
        if (PlayerPrefs.HasKey("V0L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V0L2", 0);
        }
        if (PlayerPrefs.HasKey("V0L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V0L3", 0);
        }
        if (PlayerPrefs.HasKey("V1L1"))
        {
            PlayerPrefs.SetInt("V1L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V1L1", 1);
        }
        if (PlayerPrefs.HasKey("V1L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V1L2", 0);
        }
        if (PlayerPrefs.HasKey("V1L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V1L3", 0);
        }

        if (PlayerPrefs.HasKey("V2L1"))
        {
            PlayerPrefs.SetInt("V2L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V2L1", 1);
        }
        if (PlayerPrefs.HasKey("V2L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V2L2", 0);
        }
        if (PlayerPrefs.HasKey("V2L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V2L3", 0);
        }

        if (PlayerPrefs.HasKey("V3L1"))
        {
            PlayerPrefs.SetInt("V3L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V3L1", 1);
        }
        if (PlayerPrefs.HasKey("V3L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V3L2", 0);
        }
        if (PlayerPrefs.HasKey("V3L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V3L3", 0);
        }

        if (PlayerPrefs.HasKey("V4L1"))
        {
            PlayerPrefs.SetInt("V4L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V4L1", 1);
        }
        if (PlayerPrefs.HasKey("V4L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V4L2", 0);
        }
        if (PlayerPrefs.HasKey("V4L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V4L3", 0);
        }

        if (PlayerPrefs.HasKey("V5L1"))
        {
            PlayerPrefs.SetInt("V5L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V5L1", 1);
        }
        if (PlayerPrefs.HasKey("V5L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V5L2", 0);
        }
        if (PlayerPrefs.HasKey("V5L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V5L3", 0);
        }

        if (PlayerPrefs.HasKey("V6L1"))
        {
            PlayerPrefs.SetInt("V6L1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("V6L1", 1);
        }
        if (PlayerPrefs.HasKey("V6L2"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V6L2", 0);
        }
        if (PlayerPrefs.HasKey("V6L3"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("V6L3", 0);
        }
    }
    void Update()
    {
        if (PlayBuySound)
        {
            PlayBuySound = false;
            OnBuySound();
        }

        // The refresh runs before the flag is cleared, so a request raised during this frame's
        // refresh is also cleared without a second pass.
        if (RefreshAllTxt)
        {
            refreshTxt();
            RefreshAllTxt = false;
        }

    }
    public void refreshTxt()
    {
        // Reads the balance once and writes the same string to five labels, so that each menu
        // panel shows the same value. All five Text references must be assigned.
        int everymenupasscoins = PlayerPrefs.GetInt("PlayerCoins");
        CoinsText1.text = everymenupasscoins.ToString();
		CoinsText2.text = everymenupasscoins.ToString();
		CoinsText3.text = everymenupasscoins.ToString();
		CoinsText4.text = everymenupasscoins.ToString();
		CoinsText5.text = everymenupasscoins.ToString();
    }
    public void DisableGameObject(GameObject Target)
    {
        Target.SetActive(false);
    }

    /// <summary>
    /// Holds the latest EnableGameObject target. Popup reads this field 3.5 s after each call, so a
    /// second call within that window replaces the target, and both pending Popup calls activate
    /// the newer object.
    /// </summary>
    public GameObject Temp;
    public void EnableGameObject(GameObject Target)
    {
        Temp = Target;
        Invoke("Popup",3.5f);
    }
    void Popup()
    {
        Temp.SetActive(true);
    }

    public void OnClickExit()
    {
        Exit.SetActive(true);
    }
    public void OnClickSetting()
    {
        Setting.SetActive(true);
    }
    public void OnClickMoreGames()
    {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
    }
    public void OnClickRatesUs()
    {
		Application.OpenURL("market://details?id=com.example.tpsshooter");
    }
    public void OnClickYes()
    {
        Application.Quit();
    }
    public void OnBtnClickSound()
    {
        // Plays the click clip and then sends a fixed string through the Android bridge, on every
        // button press that is wired to this method.
        AS.clip = ACC[0];
        AS.Play();
		CallAndroidUtil.GetInstance.CallAndroid("chaping");
    }
    public void OnBuySound()
    {
        AS.clip = ACC[1];
        AS.Play();
    }
    public void ShowRewardVideo()
    {

    }
    public void onRewardedVideoCompleted()
    {
        // Adds 200 to the saved balance, so 150 becomes 350. It then refreshes the labels directly
        // rather than through RefreshAllTxt, so they update in this frame.
        int everymenupasscoins = PlayerPrefs.GetInt("PlayerCoins");
        everymenupasscoins = everymenupasscoins + 200;
        PlayerPrefs.SetInt("PlayerCoins", everymenupasscoins);
        refreshTxt();
    }

    
    public void OnClickShop()
    {
        // Opens the shop 3.1 s after the click; ShowShopFromVehicle opens the same object with no
        // delay.
        Invoke("ShopStoreTrue", 3.1f);
    }
    void ShopStoreTrue()
    {
        shopobj.SetActive(true);
    }

    public void ShowShopFromVehicle()
    {
        shopobj.SetActive(true);
    }

    public void OnExitShop()
    {
        // Hides the shop at once. A ShopStoreTrue call still queued from OnClickShop can reopen it
        // if the player exits within the 3.1 s delay.
        shopobj.SetActive(false);
    }

    public void ShowAdds(GameObject obj)
    {
        obj.SetActive(true);
    }
    public void showAddNow(int index)
    {
        if (PlayerPrefs.GetInt("ASD119") == 0)
        {
        }
    }
    public void addCallBackInter()
    {
      
    }

    public void TrytoBuy(int item)
    {
  
    }
}
