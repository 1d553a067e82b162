// The main menu's jobs (scene 0), each run as a player runs it from the start.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts scene 0 through Game.Start with PlayerPrefs pairs seeded first. It then drives
/// the scene with Game.Do commands such as "call Class Method args" and "wait seconds", run in
/// order, and searches the text Game.Do returns for logged sounds, ad requests and opened URLs.
/// </summary>
public class MenuTests
{
    [Fact]
    public void Start_writes_the_defaults_and_shows_the_coins_in_every_text()
    {
        // PlayerCoins is seeded at 350, so every coin label must show the stored count and not a
        // default.
        Game.Start(0, ("PlayerCoins", 350));
        // None of these keys is seeded, so Start must write GunId as 0, create V6L3 and set V3L1
        // to 1.
        Assert.Equal(0, PlayerPrefs.GetInt("GunId"));
        Assert.True(PlayerPrefs.HasKey("V6L3"));
        Assert.Equal(1, PlayerPrefs.GetInt("V3L1"));
        foreach (string text in new[] { "Coins1", "Coins2", "Coins3", "Coins4", "Coins5" }) Assert.Equal("350", Game.Text(text));
        Assert.True(Game.Shown("MainMenu"));
    }

    [Fact]
    public void Start_after_next_from_a_mission_opens_vehicle_selection_once()
    {
        // With Next seeded at 1, Start opens vehicle selection and AllLevelsAd instead of the main
        // menu. It also writes Next back to 0, so a later start falls back to the main menu.
        Game.Start(0, ("Next", 1));
        Assert.True(Game.Shown("VehicalSelection"));
        Assert.True(Game.Shown("AllLevelsAd"));
        Assert.False(Game.Shown("MainMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("Next"));
    }

    [Fact]
    public void Start_keeps_saved_progress_and_reads_missing_coins_as_0()
    {
        // V0L is seeded as 0 but read back as 1, so Start sets it while keeping the stored
        // Mission, V2L and Control. No PlayerCoins key is given, so the coin text reads "0".
        Game.Start(0, ("Mission", 4), ("V2L", 1), ("V0L", 0), ("Control", 2));
        Assert.Equal(4, PlayerPrefs.GetInt("Mission"));
        Assert.Equal(1, PlayerPrefs.GetInt("V2L"));
        Assert.Equal(2, PlayerPrefs.GetInt("Control"));
        Assert.Equal(1, PlayerPrefs.GetInt("V0L"));
        Assert.Equal("0", Game.Text("Coins1"));
    }

    [Fact]
    public void Menu_buttons_open_panels_play_sounds_and_quit()
    {
        Game.Start(0);
        // DisableGameObject takes the target object's name as its argument, and all three calls
        // run in one Do before the check.
        Game.Do("call MainUtill OnClickSetting", "call MainUtill OnClickExit", "call MainUtill DisableGameObject RewardButton");
        Assert.True(Game.Shown("Setting") && Game.Shown("Exit") && !Game.Shown("RewardButton"));

        // The shop is still hidden after 3 s but shown by 3.2 s, so its delay lies between those
        // two times.
        Game.Do("call MainUtill OnClickShop", "wait 3");
        Assert.False(Game.Shown("Shop"));
        Game.Do("wait 0.2");
        Assert.True(Game.Shown("Shop"));
        // OnExitShop hides the shop at once, and ShowShopFromVehicle shows it with no wait.
        Game.Do("call MainUtill OnExitShop");
        Assert.False(Game.Shown("Shop"));
        Game.Do("call MainUtill ShowShopFromVehicle");
        Assert.True(Game.Shown("Shop"));

        // For EnableGameObject the target is hidden at 3.4 s and shown at 3.6 s.
        Game.Do("call MainUtill EnableGameObject AllVehiclesAd", "wait 3.4");
        Assert.False(Game.Shown("AllVehiclesAd"));
        Game.Do("wait 0.2");
        Assert.True(Game.Shown("AllVehiclesAd"));

        // One click call logs both the click sound and an ad request named chaping.
        string output = Game.Do("call MainUtill OnBtnClickSound");
        Assert.Contains("Sound: click", output);
        Assert.Contains("Ad request: chaping", output);
        // The static flags take effect during the following 0.1 s wait, not when they are
        // assigned. By then the buy sound has played and Coins4 has been refreshed from the new
        // stored count of 75.
        MainUtill.PlayBuySound = true;
        PlayerPrefs.SetInt("PlayerCoins", 75);
        MainUtill.RefreshAllTxt = true;
        Assert.Contains("Sound: buy", Game.Do("wait 0.1"));
        Assert.Equal("75", Game.Text("Coins4"));

        // Each of the two calls logs one Open URL line, one for a developer page and one for a
        // market details page.
        output = Game.Do("call MainUtill OnClickMoreGames", "call MainUtill OnClickRatesUs");
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Sample+Developer", output);
        Assert.Contains("Open URL: market://details?id=com.example.tpsshooter", output);
        // OnClickYes requests an application quit, read back through Application.quitRequested.
        Game.Do("call MainUtill OnClickYes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Popup_shows_only_the_latest_target()
    {
        Game.Start(0);
        // Four seconds pass after AllVehiclesAd is requested, more than the 3.6 s it needed in the
        // menu-button test, yet it stays hidden. Only the later AllLevelsAd request is shown.
        Game.Do("call MainUtill EnableGameObject AllVehiclesAd", "wait 1", "call MainUtill EnableGameObject AllLevelsAd", "wait 3");
        Assert.False(Game.Shown("AllVehiclesAd"));
        Assert.True(Game.Shown("AllLevelsAd"));
    }

    [Fact]
    public void Watched_video_adds_200_coins()
    {
        Game.Start(0, ("PlayerCoins", 350));
        // The rewarded-video callback adds 200 coins, so 350 + 200 = 550, both saved and shown.
        Game.Do("call MainUtill onRewardedVideoCompleted");
        Assert.Equal(550, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal("550", Game.Text("Coins1"));
    }

    [Fact]
    public void Settings_are_restored_at_start_then_ticked_and_saved()
    {
        // Control=1 ticks steering and not UI. Sound=1 gives a volume of 0 with the SoundOn object
        // active.
        Game.Start(0, ("Control", 1), ("Sound", 1));
        Assert.True(Game.Obj("SteeringTick").activeSelf);
        Assert.False(Game.Obj("UITick").activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Game.Obj("SoundOn").activeSelf);

        // Tilt moves the tick and saves Control as 2. OnClickSoundon restores volume 1 and saves
        // Sound as 0.
        Game.Do("call MainUtill OnClickTiltButton", "call MainUtill OnClickSoundon");
        Assert.True(Game.Obj("TiltTick").activeSelf);
        Assert.False(Game.Obj("SteeringTick").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Control"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void Panels_fade_switch_and_show_store_tabs()
    {
        // Start logs no error. By 0.3 s the Guns object is off and BlackScreen is inactive with
        // alpha 0.
        Assert.DoesNotContain("Error", Game.Start(0));
        Game.Do("wait 0.3");
        Assert.False(Game.Obj("Guns").activeSelf);
        Assert.False(Game.Obj("BlackScreen").activeSelf);
        Assert.Equal(0, Game.Get<Image>("BlackScreen").color.a);

        // MainMenu's Next requests the chaping ad and shows the loading scene within 1 s. Vehicle
        // selection appears between 3.15 and 3.25 s. The main menu stays visible alongside it
        // until about 3.35 s, with Gun0 as the first vehicle.
        Assert.Contains("Ad request: chaping", Game.Do("call MainMenu OnClickNext", "wait 1"));
        Assert.True(Game.Shown("AnimatedLoadingScene"));
        Game.Do("wait 2.15");
        Assert.False(Game.Shown("VehicalSelection"));
        Game.Do("wait 0.1");
        Assert.True(Game.Shown("VehicalSelection") && Game.Shown("MainMenu"));
        Game.Do("wait 0.1");
        Assert.False(Game.Shown("MainMenu"));
        Assert.True(Game.Shown("Gun0"));

        // Starting the scene again gives the store checks a fresh menu state.
        Game.Start(0);
        // OnclickInApp switches to the in-app tab and swaps the Pressed and NotPressed sprites
        // between the two tab buttons.
        Game.Do("call MainMenu OnclickInApp");
        Assert.True(Game.Obj("InappStore").activeSelf);
        Assert.False(Game.Obj("CoinsStore").activeSelf);
        Assert.Equal("Pressed", Game.Get<Image>("InappBtn").sprite.name);
        Assert.Equal("NotPressed", Game.Get<Image>("CoinBtn").sprite.name);
        // MainMenu's link methods use a different developer id and package than MainUtill's.
        string output = Game.Do("call MainMenu OnClickMoreGames", "call MainMenu OnClickRatesUs");
        Assert.Contains("id=Example+Developer", output);
        Assert.Contains("com.example.busgame", output);

        // Back shows BlackScreen and hides the menu at once. The menu returns between 2.9 and 3.1
        // s later.
        Game.Do("call MainMenu OnClickBack");
        Assert.True(Game.Shown("BlackScreen") && !Game.Shown("MainMenu"));
        Game.Do("wait 2.9");
        Assert.False(Game.Shown("MainMenu"));
        Game.Do("wait 0.2");
        Assert.True(Game.Shown("MainMenu"));
    }

    [Fact]
    public void Vehicle_browsing_shows_each_vehicle_and_previews_its_skins()
    {
        Game.Start(0);
        Game.ToVehicles();
        var vs = Game.Get<VehicalSelection>("VehicalSelection");
        // Moving right goes from index 0 to 1. Gun1 is locked at 5000, its second skin thumbnail
        // is set, and the speed bar fill falls between 0.54 and 0.57.
        Game.Do("call VehicalSelection OnClickRight", "wait 2");
        Assert.True(Game.Shown("Gun1"));
        Assert.False(Game.Shown("Gun0"));
        Assert.True(Game.Shown("Lock") && Game.Shown("UnlockBtn"));
        Assert.Equal("5000", Game.Text("Price"));
        Assert.Equal("Gun1Skin2", Game.Get<Image>("Skin2").sprite.name);
        Assert.InRange(Game.Get<Image>("Speed").fillAmount, 0.54f, 0.57f);

        // Picking the second skin puts Gun1Skin1 on weaponMats[1] and changes the price to that
        // skin's 12000.
        Game.Do("call VehicalSelection ClickSecondImage");
        Assert.Equal("Gun1Skin1", vs.weaponMats[1].mainTexture.name);
        Assert.Equal("12000", Game.Text("Price"));
        // Leaving Gun1 puts its material back to Skin0, so an unbought skin preview is not kept.
        // Gun0 shows no lock.
        Game.Do("call VehicalSelection OnClickLeft");
        Assert.Equal("Gun1Skin0", vs.weaponMats[1].mainTexture.name);
        Assert.True(Game.Shown("Gun0"));
        Assert.False(Game.Shown("Lock"));
    }

    [Fact]
    public void Vehicle_navigation_stops_at_the_first_and_last_vehicle()
    {
        Game.Start(0);
        Game.ToVehicles();
        // Left at index 0 stays on Gun0. Seven presses right from 0 stop at Gun6, whose price is
        // 30000, and Next saves VS as 6.
        Game.Do("call VehicalSelection OnClickLeft");
        Assert.True(Game.Shown("Gun0"));
        for (int i = 0; i < 7; i++) Game.Do("call VehicalSelection OnClickRight");
        Assert.True(Game.Shown("Gun6"));
        Assert.Equal("30000", Game.Text("Price"));
        Game.Do("call VehicalSelection OnClickNext");
        Assert.Equal(6, PlayerPrefs.GetInt("VS"));
    }

    [Fact]
    public void Buying_a_vehicle_takes_its_price()
    {
        // Buying Gun1 takes 30000 − 5000 = 25000 and sets V1L to 1. The buy sound plays and Coins2
        // is refreshed within 0.1 s, and the lock and unlock button hide.
        Game.Start(0, ("PlayerCoins", 30000));
        Game.ToVehicles();
        Game.Do("call VehicalSelection OnClickRight");
        Assert.Contains("Sound: buy", Game.Do("call VehicalSelection OnclickBuy", "wait 0.1"));
        Assert.Equal(25000, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("V1L"));
        Assert.Equal("25000", Game.Text("Coins2"));
        Assert.False(Game.Shown("Lock") || Game.Shown("UnlockBtn"));
    }

    [Fact]
    public void Buying_a_skin_takes_its_price_and_opens_its_own_lock()
    {
        Game.Start(0, ("PlayerCoins", 30000));
        Game.ToVehicles();
        // For vehicle 0 the third image is tied to V0L3 and SkinLock2. BuySkin2 buys the selected
        // skin for 20000 here, leaving 30000 − 20000 = 10000.
        Game.Do("call VehicalSelection ClickThirdImage");
        Assert.True(Game.Shown("SkinBuyBtn"));
        Assert.Contains("Sound: buy", Game.Do("call VehicalSelection BuySkin2", "wait 0.1"));
        Assert.Equal(10000, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal("10000", Game.Text("Coins2"));
        Assert.Equal(1, PlayerPrefs.GetInt("V0L3"));
        Game.Do("call VehicalSelection ClickThirdImage");
        Assert.False(Game.Shown("SkinLock2"));
        Assert.True(Game.Shown("SkinLock1"));

        // With 10000 left, the second skin (V0L2, SkinLock1) costs more. The Insufficient panel
        // replaces Guns, and coins and V0L2 stay unchanged.
        Game.Do("call VehicalSelection ClickSecondImage", "call VehicalSelection BuySkin2");
        Assert.True(Game.Shown("Insufficient"));
        Assert.False(Game.Shown("Guns"));
        Assert.Equal(10000, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("V0L2"));
        Assert.True(Game.Shown("SkinLock1"));
    }

    [Fact]
    public void Too_few_coins_for_a_vehicle_changes_nothing()
    {
        // 4999 is one coin short of Gun1's 5000 price.
        Game.Start(0, ("PlayerCoins", 4999));
        Game.ToVehicles();
        Game.Do("call VehicalSelection OnClickRight", "call VehicalSelection OnclickBuy");
        Assert.True(Game.Shown("Insufficient"));
        Assert.Equal(4999, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("V1L"));
    }

    [Fact]
    public void Choosing_a_vehicle_saves_it_and_opens_level_selection()
    {
        Game.Start(0);
        Game.ToVehicles();
        // Next saves index 1 as both VS and GunId. The unbought second-skin preview is dropped
        // back to Skin0, and level selection opens after the loading scene, within 3.3 s.
        Game.Do("call VehicalSelection OnClickRight", "call VehicalSelection ClickSecondImage", "call VehicalSelection OnClickNext");
        Assert.Equal("Gun1Skin0", Game.Get<VehicalSelection>("VehicalSelection").weaponMats[1].mainTexture.name);
        Assert.Equal(1, PlayerPrefs.GetInt("VS"));
        Assert.Equal(1, PlayerPrefs.GetInt("GunId"));
        Assert.True(Game.Shown("AnimatedLoadingScene"));
        Assert.False(Game.Shown("VehicalSelection"));
        Game.Do("wait 3.3");
        Assert.True(Game.Shown("LevelSelection"));

        Game.Start(0);
        Game.ToVehicles();
        // Back from vehicle selection returns to the main menu after the same loading time.
        Game.Do("call VehicalSelection OnClickBack", "wait 3.3");
        Assert.True(Game.Shown("MainMenu"));
        Assert.False(Game.Shown("VehicalSelection"));
    }

    [Fact]
    public void Level_selection_unlocks_picks_pages_and_plays()
    {
        // Mission=2 opens levels 0 to 2. Level2's button is enabled with its second child hidden,
        // while Level3's is disabled with its second child shown.
        Game.Start(0, ("Mission", 2), ("PlayerCoins", 40));
        Game.ToLevels();
        Assert.Equal("40", Game.Text("Coins3"));
        Assert.False(Game.Get<Button>("Level3").enabled);
        Assert.True(Game.Get<Button>("Level2").enabled);
        Assert.False(Game.Obj("Level2").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Game.Obj("Level3").transform.GetChild(1).gameObject.activeSelf);

        // Index 1 is shown as "Level 2", with the Weapon1 sprite and the LevelSelected highlight,
        // and is saved as MS=1.
        Game.Do("call LevelSelection OnClickPlayMission 1");
        Assert.Equal("Level 2", Game.Text("LevelNumber"));
        Assert.Equal("Weapon1", Game.Get<Image>("Weapon").sprite.name);
        Assert.Equal("LevelSelected", Game.Get<Image>("Level1").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("MS"));

        // One page right shows Level7 and hides Level0, and left brings Level0 back.
        Game.Do("call LevelSelection OnClickRight");
        Assert.True(Game.Shown("Level7") && !Game.Shown("Level0"));
        Game.Do("call LevelSelection OnClickLeft");
        Assert.True(Game.Shown("Level0"));

        // Loading text reads 67 after 0.1 s, and the Gameplay scene is active 0.1 s after that.
        Game.Do("call LevelSelection OnClickPlay", "wait 0.1");
        Assert.Equal("67", Game.Text("LoadingText"));
        Game.Do("wait 0.1");
        Assert.Equal("Gameplay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Level_selection_next_and_back()
    {
        Game.Start(0);
        Game.ToLevels();
        // LevelSelection's Back returns to vehicle selection, and its Next goes to the main menu.
        Game.Do("call LevelSelection OnClickBack");
        Assert.True(Game.Shown("VehicalSelection") && !Game.Shown("LevelSelection"));
        Game.Do("call VehicalSelection OnClickNext", "wait 3.3", "call LevelSelection OnClickNext");
        Assert.True(Game.Shown("MainMenu") && !Game.Shown("LevelSelection"));
    }

    [Fact]
    public void Loading_text_follows_its_counter()
    {
        Game.Start(0);
        // After 1.5 s the counter is between 45 and 55, and the label shows it followed by one
        // space.
        Game.Do("call MainMenu OnClickNext", "wait 1.5");
        int counter = Game.Get<LoadingTextCounter>("AnimatedLoadingScene").counter;
        Assert.InRange(counter, 45, 55);
        Assert.Equal(counter + " ", Game.Text("Counter"));
    }

    [Fact]
    public void Open_a_link()
    {
        Game.Start(0);
        // openThisLink takes the URL as its argument and logs it unchanged.
        Assert.Contains("Open URL: https://example.com/page", Game.Do("call MainUtill openThisLink https://example.com/page"));
    }
}
