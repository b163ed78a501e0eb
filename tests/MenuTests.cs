/*
 * Checks the menu and settings scripts through Engine. Tests open the TukTukMenu scene or add one
 * script, call button handlers directly, and send Escape with Engine.Press followed by a frame.
 * They then read panel states, PlayerPrefs, the loaded scene and what Said and Engine.log
 * recorded, with GSSInAppPurchases.pays deciding whether a purchase goes through.
 */
using UnityEngine;

public class MenuTests : Play
{
    [Fact]
    public void Menu_opens_its_panels_shows_the_exit_ads_over_the_main_menu_and_plays()
    {
        MenuManager menu = Open<MenuManager>("TukTukMenu");
        Assert.True(menu.main_env.activeSelf && Said("showBanner"));
        menu.SettingsClicked();
        menu.AboutUsClicked();
        menu.MainMenu.SetActive(false);
        // Escape with both panels open and the main menu hidden must neither close them nor show
        // the exit ad.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(menu.Settings.activeSelf && menu.AboutUs.activeSelf && !Said("showExitAd"));
        menu.BackClicked();
        Assert.False(menu.Settings.activeSelf || menu.AboutUs.activeSelf);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        // With the panels closed, Escape shows the main menu, the exit ad and ad 0.
        Assert.True(menu.MainMenu.activeSelf && Said("showExitAd") && Said("showAd(0)"));
        menu.LevelSelectionClicked();
        Engine.Frame();
        // Level selection shows ad 5 and loads TaxiSelection.
        Assert.True(Said("showAd(5)"));
        Assert.Equal("TaxiSelection", Scene);
    }

    [Fact]
    public void Sound_choices_are_kept_and_applied_when_a_scene_starts()
    {
        SoundManager sound = Open<SoundManager>("TukTukMenu");
        sound.MusicClicked();
        sound.SFXClicked();
        Assert.False(sound.Music.activeSelf || sound.SFX.activeSelf || sound.CarSounds.activeSelf);
        // Opening the scene again reads both choices back as off; a second click on each turns
        // them on and stores 1 for each.
        sound = Open<SoundManager>("TukTukMenu");
        Assert.False(sound.Music.activeSelf || sound.SFX.activeSelf || sound.CarSounds.activeSelf);
        sound.MusicClicked();
        sound.SFXClicked();
        Assert.True(sound.Music.activeSelf && sound.SFX.activeSelf && sound.CarSounds.activeSelf);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("SFX")));
    }

    [Fact]
    public void Links_open_their_addresses_and_about_opens_and_closes()
    {
        aboutUsScript about = Engine.Add<aboutUsScript>();
        about.ConsentDialog.SetActive(false);
        about.facebookButtonClicked();
        about.game2Clicked();
        Engine.Add<SettinsScript>().RateUsClicked();
        // Facebook, the second game and rate us each log a different https address, three distinct
        // lines.
        Assert.Equal(3, Engine.log.Distinct().Count(line => line.StartsWith("OpenURL https://")));
        about.privacyPolicyButtonClicked();
        Assert.True(about.ConsentDialog.activeSelf);
        about.crossButtonClicked();
        Assert.False(about.aboutUsDialogue.activeSelf);
        about.aboutUsButtonClicked();
        Assert.True(about.aboutUsDialogue.activeSelf);
    }

    [Theory]
    [InlineData(0, 6, true, true)]
    [InlineData(0, 4, true, false)]
    [InlineData(1, 6, false, false)]
    public void Rate_us_opens_every_third_level_until_never(int rateUs, int level, bool button, bool dialogue)
    {
        PlayerPrefs.SetInt("RateUs", rateUs);
        PlayerPrefs.SetInt("Level", level);
        RateUsHandler rate = Open<RateUsHandler>("TukTukMenu");
        Assert.Equal((button, dialogue), (rate.RateUsButton.activeSelf, rate.RateUsDialogue.activeSelf));
    }

    [Fact]
    public void Rate_opens_the_store_not_now_closes_and_never_is_saved()
    {
        RateUsHandler rate = Engine.Add<RateUsHandler>();
        rate.RateUsClicked();
        Assert.False(rate.RateUsDialogue.activeSelf);
        Assert.StartsWith("OpenURL https://", Engine.log.Last());
        rate.RateUsDialogue.SetActive(true);
        rate.NotNowClicked();
        Assert.False(rate.RateUsDialogue.activeSelf);
        // Not now closes without saving, while never stores RateUs 1, the value that hides both
        // prompts in the theory above.
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
        rate.RateUsDialogue.SetActive(true);
        rate.NeverClicked();
        Assert.False(rate.RateUsDialogue.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void Remove_ads_takes_effect_only_when_paid()
    {
        removeAds remove = Engine.Add<removeAds>();
        remove.removeAdsButtonClicked();
        // Unpaid, the button stays.
        Assert.True(remove.removeAdsButton.activeSelf);
        GSSInAppPurchases.pays = true;
        remove.removeAdsButtonClicked();
        Assert.False(remove.removeAdsButton.activeSelf);
        Open<MenuManager>("TukTukMenu").LevelSelectionClicked();
        // After paying, the menu shows neither the banner nor ad 5.
        Assert.False(Said("showBanner") || Said("showAd(5)"));
    }

    [Theory]
    [InlineData(512, 1)]
    [InlineData(2048, 5)]
    public void Quality_follows_graphics_memory(int memory, int level)
    {
        SystemInfo.graphicsMemorySize = memory;
        QualityCheckScript check = Engine.Add<QualityCheckScript>();
        check.showDeviceStats = true;
        Engine.Frame();
        Assert.Equal(level, QualitySettings.GetQualityLevel());
        Assert.Contains("graphics memory size " + memory, check.GraphicsInfo.text);
    }

    [Fact]
    public void Frame_rate_shows_the_smoothed_frame_time()
    {
        FPSDisplay fps = Engine.Add<FPSDisplay>();
        // Two hundred frames of 0.02 s let the smoothing settle: 20 ms a frame is 50 fps.
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame(0.02f);
        }
        Assert.Equal("20.0 ms (50 fps)", fps.fpsText.text);
    }

    [Fact]
    public void Turntable_turns_five_degrees_a_second()
    {
        RotateCar car = Engine.Add<RotateCar>();
        Engine.Run(2);
        // Two seconds at five degrees a second give 10, compared to one decimal place.
        Assert.Equal(10, car.transform.eulerAngles.y, 1);
    }
}
