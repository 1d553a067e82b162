/*
 * Drives menu panel transitions. Next shows a loading overlay, then fades in a black screen,
 * enables the next panel and hides the current one. Back hides the current panel at once and
 * enables the previous one after a delay. An enabled panel fades its black screen out over 0.25
 * seconds and then deactivates it, and the Guns object stays hidden until the panel is disabled.
 * Two store buttons switch between the coin and in-app views and swap their sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanalController : MonoBehaviour
{
    public GameObject Current ,Next , Back , BlackScreen;

    public GameObject CoinsStore,InappStore;
    public GameObject CoinBtn , InappBtn , rewardbtn;

    public Sprite Pressed,NotPressed;

    public GameObject Guns;

    public GameObject AnimatedLoadingScene;

    void OnEnable()
    {
        if(Guns != null)
        {
            Guns.SetActive(false);
        }

        // Invoke uses scaled time, so with a time scale of 0 DisableBlackScreen and the other
        // delayed calls would never run.
        Time.timeScale = 1;

        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0, 0.25f);

        // The delay matches the 0.25-second fade, so the black screen is turned off only once it
        // is fully transparent.
        Invoke("DisableBlackScreen", 0.25f);
    }

    void DisableBigBanner()
    {
       
    }

    public void showbanner()
    {
    }

    void DisableBlackScreen()
    {
        BlackScreen.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        
       
        Invoke("showbanner",1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   public void OnClickNext()
    {
        AnimatedLoadingScene.SetActive(true);
        // The 3.2-second wait leaves the loading overlay on screen before NextPanel runs.
        Invoke("NextPanel", 3.2f);

        CallAndroidUtil.GetInstance.CallAndroid("chaping");


    }

    public void NextPanel()
    {
        BlackScreen.SetActive(true);
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.25f);

        Next.SetActive(true);
       

        // Next is enabled first and Current is turned off 0.1 seconds later, behind the black
        // screen as it fades in.
        Invoke("DisableCurrent", 0.1f);
    }

    public void DisableCurrent()
    {
        Current.SetActive(false);
    }

    public void OnClickBack()
    {


        Current.SetActive(false);
        BlackScreen.SetActive(true);
        CallAndroidUtil.GetInstance.CallAndroid("chaping");
        LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.25f);


        // Back appears 3 seconds after Current has already been hidden.
        Invoke("BackTrue", 3);
    }
    private void BackTrue()
    {
        Back.SetActive(true);

    }
    public void OnClickExit()
    {

    }   

    public void OnSetting()
    {
          
    }

    public void OnclickInApp()
    {
        CoinsStore.SetActive(false);
        InappStore.SetActive(true);

        // The Pressed sprite marks the active tab, and the other button gets NotPressed.
        InappBtn.GetComponent<Button>().image.sprite = Pressed;
        CoinBtn.GetComponent<Button>().image.sprite = NotPressed;
    }
    public void OnclickCoinsStore()
    {
        CoinsStore.SetActive(true);
        InappStore.SetActive(false);

        InappBtn.GetComponent<Button>().image.sprite = NotPressed;
        CoinBtn.GetComponent<Button>().image.sprite = Pressed;
    }

    void OnDisable()
    {
        // Restores Guns, which OnEnable hid.
        if (Guns != null)
        {
            Guns.SetActive(true);
        }
    }

    public void OnClickMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    public void OnClickRatesUs()
    {
        Application.OpenURL("market://details?id=com.example.busgame");

    }

    void OnTapdaqConfigLoaded() { }
}
