/*
 * Covers the jeep choice, the 3D showroom, the level rings, the fuel store, the fuel gauge and the
 * loading bar. Each test adds a script and fills in what it needs with Scenes.Blanks or with
 * objects switched off beforehand. It drives the script with handler calls and Engine.Run, then
 * checks PlayerPrefs, which objects are visible and Scene. GSSInAppPurchases.pays gates each
 * purchase, and waits sit a little either side of each timed step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OlderScreensTests : Play
{
    [Fact]
    public void Choosing_a_jeep_saves_it_and_loads_gameplay()
    {
        JeepSelection jeeps = Engine.Add<JeepSelection>();
        jeeps.Loading.SetActive(false);
        Engine.Frame();
        // After one frame the coin text shows 100, the same starting balance as in the coin test.
        Assert.Equal("100", jeeps.Coins.text);
        jeeps.JeepClicked(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Jeep"));
        // Jeep 2 plays the truck start sound, not the jeep one.
        Assert.True(jeeps.TruckStartSound.isPlaying && !jeeps.JeepStartSound.isPlaying);
        // Loading appears between 1.75 s and 1.85 s after the click, and GamePlay is loaded by
        // 2.85 s.
        Engine.Run(1.75f);
        Assert.False(jeeps.Loading.activeSelf);
        Engine.Run(0.1f);
        Assert.True(jeeps.Loading.activeSelf);
        Engine.Run(1);
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void Jeep_choice_goes_back_and_unlocks_all_only_when_paid()
    {
        JeepSelection jeeps = Engine.Add<JeepSelection>();
        jeeps.LevelSelection.SetActive(false);
        jeeps.PurchasedImage.SetActive(false);
        jeeps.UnlockAllJeepsClicked();
        Assert.False(jeeps.PurchasedImage.activeSelf);
        // Unpaid, no jeep is unlocked.
        Assert.Equal(0, PlayerPrefs.GetInt("Ford"));
        GSSInAppPurchases.pays = true;
        jeeps.UnlockAllJeepsClicked();
        Assert.True(jeeps.PurchasedImage.activeSelf);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Ford"), PlayerPrefs.GetInt("HummerH3V8")));
        // Back shows level selection and hides the jeep screen itself.
        jeeps.BackFromJeepSel();
        Assert.True(jeeps.LevelSelection.activeSelf && !jeeps.gameObject.activeSelf);
    }

    [Fact]
    public void Showroom_browses_buys_and_selects()
    {
        PlayerPrefs.SetInt("Coins", 500);
        JeepSelection3d room = Engine.Add<JeepSelection3d>();
        room.gameObject.AddComponent<Animation>();
        // Eight blank jeeps, with 500 coins to spend.
        room.Jeeps = Scenes.Blanks(8, "Jeep");
        room.NotEnoughCoins.SetActive(false);
        Engine.Frame();
        room.nextJeepClicked();
        // The UI hides while the showroom turns to the next jeep and is back by 4.1 s.
        Assert.False(room.UI.activeSelf);
        Engine.Run(4.1f);
        Assert.True(room.UI.activeSelf && room.LockImage.activeSelf && room.PreviousButton.activeSelf && !room.Jeeps[0].activeSelf);
        // The second jeep is locked, costs 300 and has a brakes bar of 0.5; buying it leaves 500 −
        // 300 = 200.
        Assert.Equal(("300", 0.5f), (room.Price.text, room.Brakes.fillAmount));
        room.BuyClicked();
        Assert.True(room.SelectButton.activeSelf && !room.LockImage.activeSelf);
        Assert.Equal("200", room.Coins.text);
        room.nextJeepClicked();
        Engine.Run(4.1f);
        // The third jeep costs more than the 200 left, so the warning shows and is gone within 1.6
        // s.
        room.BuyClicked();
        Assert.True(room.NotEnoughCoins.activeSelf);
        Engine.Run(1.6f);
        Assert.False(room.NotEnoughCoins.activeSelf);
        // Selecting stores Jeep 3 for the third jeep, leaves coins at 200 and loads GamePlay
        // within 1.1 s.
        room.JeepSelected();
        Engine.Run(1.1f);
        Assert.Equal((3, 200), (PlayerPrefs.GetInt("Jeep"), PlayerPrefs.GetInt("Coins")));
        Assert.Equal("GamePlay", Scene);
    }

    static LevelSelection Rings()
    {
        LevelSelection rings = Engine.Add<LevelSelection>();
        rings.Rings = Scenes.Blanks(20, "Ring");
        foreach (GameObject ring in rings.Rings)
        {
            ring.SetActive(false);
            ring.AddComponent<Animation>();
        }
        rings.Slider.content = new GameObject("Content").AddComponent<RectTransform>();
        rings.AutoScrollingArray = new float[] { 0, -100, -200 };
        rings.JeepSelections.SetActive(false);
        rings.PurchasedImage.SetActive(false);
        return rings;
    }

    [Fact]
    public void Level_rings_show_the_unlocked_levels_scroll_and_open_jeep_choice()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        PlayerPrefs.SetInt("Level", 1);
        LevelSelection rings = Rings();
        Engine.Run(1);
        // Two unlocked levels show only the first two rings.
        Assert.Equal(new[] { true, true, false }, rings.Rings.Take(3).Select(ring => ring.activeSelf));
        // The content scrolls to -100, entry 1 of AutoScrollingArray.
        Assert.Equal(-100, rings.Slider.content.anchoredPosition.x);
        rings.LevelButtonClicked(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        // Level 2 plays the animation of ring index 1, opens the jeep choice and hides the rings.
        Assert.True(rings.Rings[1].GetComponent<Animation>().isPlaying && rings.JeepSelections.activeSelf);
        Assert.False(rings.gameObject.activeSelf);
    }

    [Fact]
    public void Unlock_all_levels_needs_a_paid_purchase()
    {
        LevelSelection rings = Rings();
        Engine.Frame();
        rings.UnlockAllLevelsClicked();
        Assert.False(rings.Rings[1].activeSelf || rings.PurchasedImage.activeSelf);
        GSSInAppPurchases.pays = true;
        rings.UnlockAllLevelsClicked();
        Assert.True(rings.Rings.All(ring => ring.activeSelf) && rings.PurchasedImage.activeSelf);
        // A paid unlock shows all 20 rings and stores 20.
        Assert.Equal(20, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void Fuel_packs_come_from_paid_purchases_and_videos()
    {
        Store store = Engine.Add<Store>();
        Engine.Frame();
        store.PackClicked(2);
        // Unpaid, pack 2 adds nothing.
        Assert.Equal("0", store.FuelPacks.text);
        GSSInAppPurchases.pays = true;
        store.PackClicked(1);
        store.PackClicked(3);
        ConsoliGSSUtills.showRewardedVideo();
        store.watchVideoButtonClicked();
        // Two paid packs and one video reward add up to 13.
        Assert.Equal(13, PlayerPrefs.GetInt("FuelPacks"));
        Assert.Equal("13", store.FuelPacks.text);
    }

    [Fact]
    public void Fuel_gauge_drains_warns_and_stops_at_time_over()
    {
        PlayerPrefs.SetInt("Jeep", 2);
        stopWatch watch = Engine.Add<stopWatch>();
        Engine.Frame();
        // Jeep 2 starts at half a bar: 60 s on a 120 s scale.
        Assert.Equal(0.5f, watch.FuelBar.fillAmount);
        watch.StartStopWatch();
        Engine.Run(45);
        // 45 s later 15 of the 60 s remain, 15/120 of the bar within 0.01, and the reserve light
        // is still off.
        Assert.Equal(15 / 120f, watch.FuelBar.fillAmount, 0.01);
        Assert.False(watch.OilReservedLight.activeSelf);
        Engine.Run(6);
        // By 51 s, with 9 s left, the light and the timeout sound are on.
        Assert.True(watch.OilReservedLight.activeSelf && watch.TimeoutSound.isPlaying);
        Engine.Run(10);
        // At 61 s the time is over and the sound has stopped.
        Assert.True(Said("Time Over"));
        Assert.False(watch.TimeoutSound.isPlaying);
        watch.AddExtraTime();
        // Extra time fills the bar to 40/120 and turns the light off.
        Assert.Equal(40 / 120f, watch.FuelBar.fillAmount);
        Assert.False(watch.OilReservedLight.activeSelf);
    }

    [Fact]
    public void Stopping_the_gauge_holds_the_bar_and_keeps_the_best_time()
    {
        PlayerPrefs.SetInt("Jeep", 3);
        stopWatch watch = Engine.Add<stopWatch>();
        Engine.Frame();
        watch.StartStopWatch();
        Engine.Run(20);
        watch.StopStopWatch();
        float bar = watch.FuelBar.fillAmount;
        // 20 s of running gives a total of 20 within 0.1, and the bar then holds for 5 more
        // seconds.
        Assert.Equal(20, watch.GetTotalTimeForEachLevel(), 0.1);
        Engine.Run(5);
        Assert.Equal(bar, watch.FuelBar.fillAmount);
        watch.GetTotalTimeForEachLevel();
        // The total is stored under BestTime1 as 20.
        Assert.Equal(20, PlayerPrefs.GetInt("BestTime1"));
    }

    [Theory]
    [InlineData("LevelSelection", 10)]
    [InlineData("TukTukMenu", 4.5f)]
    public void Loading_bar_fills_then_opens_the_saved_level(string from, float seconds)
    {
        PlayerPrefs.SetInt("Level", 3);
        Engine.scenes = Scenes.build;
        SceneManager.LoadScene(from);
        Engine.Frame();
        runAnimation bar = Engine.Add<runAnimation>();
        bar.fillImage.fillAmount = 0;
        // The scene must not change 0.1 s before the named wait, by which time the bar is past
        // 0.38; 0.1 s after it Level1 is loaded, 10 s after LevelSelection and 4.5 s after
        // TukTukMenu.
        Engine.Run(seconds - 0.1f);
        Assert.Equal(from, Scene);
        Assert.True(bar.fillImage.fillAmount > 0.38f);
        Engine.Run(0.2f);
        Assert.Equal("Level1", Scene);
    }
}
