/*
 * Runs a vehicle selection screen. Left and right buttons step an index through the Busues
 * objects, showing one vehicle at a time with its stat gauges, three weapon sprites, price and
 * lock icons, and the player can buy the vehicle or its second and third skin with coins kept in
 * PlayerPrefs. Ownership is stored as integer keys built from the index: "V{n}L" for the vehicle
 * and "V{n}L2" or "V{n}L3" for its skins, where 0 means not bought. Texture and sprite arrays hold
 * three entries per vehicle, found at BusNumber * 3 plus the skin. Skin previews write straight
 * into the shared weaponMats, so ResetTextures must run before the index moves. Next and Back hide
 * this panel, show a loading object, and open another panel 3.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicalSelection : MonoBehaviour
{
    /// <summary>
    /// Current is the panel hidden by Next and Back. Next and Back are the panels shown after the
    /// loading delay. insufficent is shown when a purchase lacks coins.
    /// </summary>
    public GameObject Current, Next, Back, BlackScreen, insufficent;
    /// <summary>
    /// Index of the shown vehicle. It starts at 0 and changes only in OnClickLeft and OnClickRight.
    /// Right stops at 6 and left stops at 0. It indexes Busues, the stat arrays, VehicalPrices and
    /// weaponMats directly, and the texture and sprite arrays after being multiplied by three.
    /// </summary>
    int BusNumber;
    public Text userCoin;
    public Image Speed, Acceleration, Hand, Power;
    /// <summary>
    /// One material per vehicle. Its mainTexture is overwritten to preview a skin, so the preview
    /// stays until something writes the first texture back.
    /// </summary>
    public Material[] weaponMats;

    /// <summary>
    /// Gauge targets per vehicle, as Image fill amounts from 0 to 1. Each array needs an entry for
    /// every index the buttons can reach.
    /// </summary>
    public float[] SpeedArr;
    public float[] ACCArr;
    public float[] HandArr;
    public float[] PowerArr;
    /// <summary>
    /// Price of each vehicle, compared against the stored coin count in OnclickBuy.
    /// </summary>
    public int[] VehicalPrices;
    public GameObject skinLock1, skinLock2;
    /// <summary>
    /// Scratch PlayerPrefs key. It is rebuilt before each read or write, so its old value never
    /// matters.
    /// </summary>
    string ss = string.Empty;

    /// <summary>
    /// Three sprites and three textures per vehicle in a row. For example, vehicle 2 uses entries
    /// 6, 7 and 8, and the first of these is its base skin.
    /// </summary>
    public Sprite[] WeaponImages;
    public Texture[] WeaponTexture;
    public Image[] WeaponPlaces;
    public GameObject buyImage;
    public Text priceTxt;
    public GameObject[] Busues;
    public GameObject Guns;

    /// <summary>
    /// Skin prices are set in Start and shared by every vehicle: 12000 for the second skin and
    /// 20000 for the third.
    /// </summary>
    int firstSKinPrice, secondSkinPrice;
    public GameObject Lock, UnlockBtn, SkinBuyBtn;
    int playercoins;
    private bool Greater, lesser, Inc, Dec;
    /// <summary>
    /// The last previewed skin: 0, 1 or 2. Only the Click*Image methods set it, and it is not reset
    /// when the vehicle changes. OnClickNext and BuySkin2 read it.
    /// </summary>
    int skinIndex;


    /// <summary>
    /// Holds the base index BusNumber * 3. Each method overwrites it before use.
    /// </summary>
    int temp;

    public GameObject AnimatedLoadingScene;

    private void OnEnable()
    {
        // Fades the overlay to transparent over 0.25 s. The same delay on DisableBlackScreen
        // deactivates the overlay once the fade has finished.
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0, 0.25f);
        Invoke("DisableBlackScreen", 0.25f);
        Invoke("DisableBigBanner", 1f);
        
    }

    void DisableBigBanner()
    {
    }

    void OnDisable()
    {
        // The vehicle model is visible only while this panel is enabled. showVehical turns it back
        // on.
        Busues[BusNumber].SetActive(false);
    }
    void DisableBlackScreen()
    {
        BlackScreen.SetActive(false);
    }
    public void showVehical()
    {
        Busues[BusNumber].SetActive(true);
    }

    void OnTapdaqConfigLoaded()
    {
    }

    // Use this for initialization
    void Start()
    {
        firstSKinPrice = 12000;
        secondSkinPrice = 20000;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a skin never bought shows its lock
        // icon.
        ss = "V" + BusNumber + "L" + 2;
        if (PlayerPrefs.GetInt(ss) == 0)
        {
            skinLock1.SetActive(true);
        }
        else
        {
            skinLock1.SetActive(false);
        }

        ss = "V" + BusNumber + "L" + 3;
        if (PlayerPrefs.GetInt(ss) == 0)
        {
            skinLock2.SetActive(true);
        }
        else
        {
            skinLock2.SetActive(false);
        }

        print(Busues.Length);
        // Gives every vehicle's material its first texture at start-up. This needs weaponMats to
        // have at least Busues.Length entries and WeaponTexture to reach index 3 * (Busues.Length
        // - 1).
        for (int i = 0; i < Busues.Length; i++)
        {
            temp = i * 3;
            weaponMats[i].mainTexture = WeaponTexture[temp];
        }
        // The coin count is read from PlayerPrefs again before each purchase, so this copy only
        // feeds the label here.
        playercoins = PlayerPrefs.GetInt("PlayerCoins");
        userCoin.text = playercoins.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Each gauge moves 0.01 per frame toward its target and stops inside a band from the
        // target to the target plus 0.015. Take a target of 0.6: from 0.3 the gauge rises until it
        // is at least 0.6, and from 0.9 it falls until it is at most 0.615. Because the step is
        // smaller than the band, the gauge cannot overshoot and jitter. The speed is tied to the
        // frame rate.
        if (Speed.fillAmount > SpeedArr[BusNumber] && Speed.fillAmount > SpeedArr[BusNumber] + 0.015f)
        {
            Speed.fillAmount -= 0.01f;
        }
        else if (Speed.fillAmount < SpeedArr[BusNumber] && Speed.fillAmount < SpeedArr[BusNumber] + 0.015f)
        {
            Speed.fillAmount += 0.01f;
        }

        if (Acceleration.fillAmount > ACCArr[BusNumber] && Acceleration.fillAmount > ACCArr[BusNumber] + 0.015f)
        {
            Acceleration.fillAmount -= 0.01f;
        }
        else if (Acceleration.fillAmount < ACCArr[BusNumber] && Acceleration.fillAmount < ACCArr[BusNumber] + 0.015f)
        {
            Acceleration.fillAmount += 0.01f;
        }

        if (Hand.fillAmount > HandArr[BusNumber] && Hand.fillAmount > HandArr[BusNumber] + 0.015f)
        {
            Hand.fillAmount -= 0.01f;
        }
        else if (Hand.fillAmount < HandArr[BusNumber] && Hand.fillAmount < HandArr[BusNumber] + 0.015f)
        {
            Hand.fillAmount += 0.01f;
        }

        if (Power.fillAmount > PowerArr[BusNumber] && Power.fillAmount > PowerArr[BusNumber] + 0.015f)
        {
            Power.fillAmount -= 0.01f;
        }
        else if (Power.fillAmount < PowerArr[BusNumber] && Power.fillAmount < PowerArr[BusNumber] + 0.015f)
        {
            Power.fillAmount += 0.01f;
        }
    }

    public void OnClickNext()
    {
        // Both keys receive the same vehicle index for the next screens to read.
        PlayerPrefs.SetInt("VS", BusNumber);
        PlayerPrefs.SetInt("GunId", BusNumber);
        // A previewed skin that is not owned goes back to the vehicle's first skin.
        if (skinIndex > 0 && PlayerPrefs.GetInt("V" + BusNumber + "L" + (skinIndex + 1)) == 0)
        {
            ResetTextures();
        }
        // Current hides at once while AnimatedLoadingScene covers the 3.2 s wait before NextPanel
        // runs.
        AnimatedLoadingScene.SetActive(true);
        CallAndroidUtil.GetInstance.CallAndroid("chaping");
        Current.SetActive(false);
        Invoke("NextPanel", 3.2f);
    }

    public void NextPanel()
    {
        // Fades the overlay back to opaque. Unlike BackPanel, nothing here schedules
        // DisableBlackScreen, so the overlay stays active after Next appears.
        BlackScreen.SetActive(true);
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.25f);
        Next.SetActive(true);

    }

    /// <summary>
    /// Clikc on Back ChoiceSelection
    /// </summary>
    /// 

    public void OnClickBack()
    {
        // Same delayed handoff as OnClickNext, but it saves no selection and makes no Android
        // call.
        AnimatedLoadingScene.SetActive(true);
        Current.SetActive(false);
        Invoke("BackPanel", 3.2f);
    }
    void CallBigBanner()
    {
    }
    public void BackPanel()
    {
        BlackScreen.SetActive(true);
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.25f);
        Back.SetActive(true);
        // Deactivates the overlay once its 0.25 s fade is over.
        Invoke("DisableBlackScreen", 0.25f);
        
    }

    public void OnClickLeft()
    {
        // Runs before the index changes, so the vehicle being left loses any previewed skin.
        // Called afterwards, it would reset the incoming vehicle instead.
        ResetTextures();
        // At index 0 there is nothing to the left, so only the vehicle's lock UI and price are
        // refreshed.
        if (BusNumber == 0)
        {
            UnlockBtn.SetActive(false);
            Lock.SetActive(false);
            buyImage.SetActive(false);
            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();
        }
        else if (BusNumber == 1)
        {
            // Moving onto vehicle 0 always clears Lock, UnlockBtn and buyImage. Its "V0L" key is
            // never read, so vehicle 0 counts as owned.
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            Lock.SetActive(false);
            UnlockBtn.SetActive(false);
            buyImage.SetActive(false);
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 2)
        {
            // Each branch from 2 to 7 follows the same steps. It hides the current model, moves
            // back one, shows the new model, and shows Lock, buyImage and UnlockBtn only if the
            // vehicle key is 0. It then sets the price and the two skin lock icons from their own
            // keys.
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                buyImage.SetActive(true);
                UnlockBtn.SetActive(true);
                
            }
            else
            {
                Lock.SetActive(false);
                buyImage.SetActive(false);
                UnlockBtn.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 3)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 4)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }
             
        }

        else if (BusNumber == 5)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 6)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 7)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber -= 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }
        }

        // Refills the three weapon slots for the vehicle now shown. For example, index 3 uses
        // sprites 9, 10 and 11.
        temp = BusNumber * 3;
        WeaponPlaces[0].sprite = WeaponImages[temp];
        WeaponPlaces[1].sprite = WeaponImages[temp + 1];
        WeaponPlaces[2].sprite = WeaponImages[temp + 2];
    }

    public void OnClickRight()
    {
        ResetTextures();
        // Branches exist for indexes 0 to 5, so right stops at 6. At index 6 no branch matches and
        // only the weapon sprites below are refreshed.
        if (BusNumber == 0)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber += 1;
            Busues[BusNumber].SetActive(true);
            // Every vehicle reached by moving right reads its "V{n}L" key, so any vehicle not
            // bought shows the lock, the unlock button and the price together.
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 1)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber += 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 2)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber += 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 3)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber += 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 4)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber += 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        else if (BusNumber == 5)
        {
            Busues[BusNumber].SetActive(false);
            BusNumber += 1;
            Busues[BusNumber].SetActive(true);
            ss = "V" + BusNumber + "L";
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                Lock.SetActive(true);
                UnlockBtn.SetActive(true);
                buyImage.SetActive(true);
            }
            else
            {
                Lock.SetActive(false);
                UnlockBtn.SetActive(false);
                buyImage.SetActive(false);
            }
            priceTxt.text = VehicalPrices[BusNumber].ToString();

            ss = "V" + BusNumber + "L" + 2;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock1.SetActive(true);
            }
            else
            {
                skinLock1.SetActive(false);
            }

            ss = "V" + BusNumber + "L" + 3;
            if (PlayerPrefs.GetInt(ss) == 0)
            {
                skinLock2.SetActive(true);
            }
            else
            {
                skinLock2.SetActive(false);
            }

        }

        // Same slot refill as in OnClickLeft, based on the index after the move.
        temp = BusNumber * 3;
        WeaponPlaces[0].sprite = WeaponImages[temp];
        WeaponPlaces[1].sprite = WeaponImages[temp + 1];
        WeaponPlaces[2].sprite = WeaponImages[temp + 2];
    }

    public void ClickFirstImage()
    {
        // Puts the base skin back on the current vehicle and hides the skin purchase button,
        // because the base skin has no separate price.
        temp = BusNumber * 3;
        weaponMats[BusNumber].mainTexture = WeaponTexture[temp];
        skinIndex = 0;
        SkinBuyBtn.SetActive(false);

        ss = "V" + BusNumber + "L";
        // With the base skin picked, the lock and price come from the vehicle's own key and price.
        if (PlayerPrefs.GetInt(ss) == 0)
        {
            buyImage.SetActive(true);
            priceTxt.text = VehicalPrices[BusNumber].ToString();
            Lock.SetActive(true);
            
        }
        else
        {
            buyImage.SetActive(false);
            Lock.SetActive(false);
        }
        
    }

    public void ClickSecondImage()
    {
        // The skin is previewed on the material even when it is locked. OnClickNext puts the base
        // skin back if "V{n}L2" is still 0.
        temp = BusNumber * 3;
        temp = temp + 1;
        weaponMats[BusNumber].mainTexture = WeaponTexture[temp];
        skinIndex = 1;

        ss = "V" + BusNumber + "L" + 2;
        // Here Lock and buyImage follow only the skin key, and the price shown is the skin price,
        // not the vehicle price.
        if (PlayerPrefs.GetInt(ss) == 0)
        {
            buyImage.SetActive(true);
            priceTxt.text = firstSKinPrice.ToString();
            SkinBuyBtn.SetActive(true);
            skinLock1.SetActive(true);
            
            Lock.SetActive(true);
        }
        else
        {
            buyImage.SetActive(false);
            skinLock1.SetActive(false);
            SkinBuyBtn.SetActive(false);
           
            Lock.SetActive(false);
        }

    }

    public void ClickThirdImage()
    {
        // Third skin, at BusNumber * 3 + 2, is tied to the key "V{n}L3" and priced at
        // secondSkinPrice.
        temp = BusNumber * 3;
        temp = temp + 2;
        weaponMats[BusNumber].mainTexture = WeaponTexture[temp];
        skinIndex = 2;

        ss = "V" + BusNumber + "L" + 3;
        if (PlayerPrefs.GetInt(ss) == 0)
        {
            buyImage.SetActive(true);
            priceTxt.text = secondSkinPrice.ToString();
            SkinBuyBtn.SetActive(true);
            skinLock2.SetActive(true);
           
            Lock.SetActive(true);
        }
        else
        {
            buyImage.SetActive(false);
            skinLock2.SetActive(false);
            SkinBuyBtn.SetActive(false);
          
            Lock.SetActive(false);
        }

    }

    public void ResetTextures()
    {
        // Only the current vehicle's material is written, and the loop counter is never used. The
        // result is the same as one assignment of texture BusNumber * 3.
        for (int i = 0; i < 7; i++)
        {
            temp = BusNumber * 3;
            weaponMats[BusNumber].mainTexture = WeaponTexture[temp];
        }
    }



    public void BuySkin2()
    {
        // Reads the stored balance again, so coins spent or earned elsewhere are taken into
        // account.
        playercoins = PlayerPrefs.GetInt("PlayerCoins");
        // Only skinIndex 1 buys the second skin. Any other value, including 0, goes down the
        // third-skin path.
        if (skinIndex == 1)
        {
            // Example: with 15000 coins, the second skin costs 12000, leaving 3000 stored and
            // setting "V{n}L2" to 1. With 10000 coins, the insufficient-coins branch runs instead.
            if (playercoins >= firstSKinPrice)
            {
                ss = "V" + BusNumber + "L" + 2;
                playercoins = playercoins - firstSKinPrice;
                PlayerPrefs.SetInt("PlayerCoins", playercoins);
                MainUtill.PlayBuySound = true;
                userCoin.text = playercoins.ToString();

                buyImage.SetActive(false);
                skinLock1.SetActive(false);
                SkinBuyBtn.SetActive(false);
                
                Lock.SetActive(false);
                PlayerPrefs.SetInt(ss, 1);
            }
            else
            {
                // If coins are short, nothing is written. The weapon view is hidden and the
                // insufficient-coins panel is shown.
                Guns.SetActive(false);
                insufficent.SetActive(true);
            }
        }
        else
        {
            if (playercoins >= secondSkinPrice)
            {
                // The key is built from the current index, so the third skin is owned per vehicle.
                ss = "V" + BusNumber + "L" + 3;
                playercoins = playercoins - secondSkinPrice;
                PlayerPrefs.SetInt("PlayerCoins", playercoins);
                MainUtill.PlayBuySound = true;
                userCoin.text = playercoins.ToString();

                buyImage.SetActive(false);
                skinLock2.SetActive(false);
                SkinBuyBtn.SetActive(false);
                
                Lock.SetActive(false);
                PlayerPrefs.SetInt(ss, 1);
            }
            else
            {
                Guns.SetActive(false);
                insufficent.SetActive(true);
            }
        }

    }

    public void OnclickBuy()
    {
        // Example: with 25000 coins and a price of 20000, 5000 is stored and "V{n}L" becomes 1.
        // With fewer than 20000 coins, only the insufficient-coins panel opens.
        playercoins = PlayerPrefs.GetInt("PlayerCoins");
        print(BusNumber);
        if (playercoins >= VehicalPrices[BusNumber])
        {
            playercoins = playercoins - VehicalPrices[BusNumber];
            PlayerPrefs.SetInt("PlayerCoins", playercoins);
            MainUtill.PlayBuySound = true;
            string key = "V" + BusNumber + "L";
            // Once set, moving to this vehicle again finds a non-zero key and hides its lock,
            // unlock button and price image.
            PlayerPrefs.SetInt(key, 1);
            userCoin.text = playercoins.ToString();
            Lock.SetActive(false);
            UnlockBtn.SetActive(false);
            
           
        }
        else
        {
            Guns.SetActive(false);
            insufficent.SetActive(true);
        }
    }
}
