/*
 * Drives the vehicle and level selection screens through their button handlers, with PlayerPrefs
 * holding the saved money, unlocks and choices. Each test opens a scene, calls the handlers a
 * player's taps would reach, runs a frame where a scene change must take effect, and then checks
 * texts, active objects, saved keys and the active scene. Money is stored under "XP" and shown
 * with a leading dollar sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionTests : Play
{
    [Fact]
    public void Vehicle_selection_shows_browses_buys_and_selects()
    {
        // With 2000 saved, the first vehicle is shown and the left arrow is hidden, since nothing
        // lies before it.
        PlayerPrefs.SetInt("XP", 2000);
        TaxiSelectionScript taxi = Open<TaxiSelectionScript>("TaxiSelection");
        Assert.Equal("$ 2000", taxi.XPText.text);
        Assert.True(taxi.buses.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(taxi.leftButton.GetComponent<Image>().enabled);
        taxi.RightNavButton_OnClick();
        Assert.Equal("Earn $ 1,500 to unlock this Bus", taxi.costText.text);
        Assert.False(taxi.SelectButton.activeSelf || taxi.buses.transform.GetChild(0).gameObject.activeSelf);
        // The second vehicle costs 1500, so buying it from 2000 leaves 500, shows the select
        // button and saves it as the selected bus.
        taxi.BuyButtonClicked();
        Assert.Equal("$ 500", taxi.XPText.text);
        Assert.True(taxi.SelectButton.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
        taxi.SelectButtonClicked();
        // The scene change takes effect only after a frame runs.
        Engine.Frame();
        Assert.Equal("LevelSelection", Scene);
        Engine.Find<LevelSelectionScript>().LevelButtonClicked(0);
        Engine.Frame();
        // Level index 0 starts the gameplay scene, whose vehicle name carries the number of the
        // bus bought and selected above.
        Assert.Equal("TukTuk 2", Engine.Find<GameManager>().newJeep.name);
    }

    [Fact]
    public void Only_an_unlocked_vehicle_is_saved_and_a_short_purchase_changes_nothing()
    {
        PlayerPrefs.SetInt("XP", 1000);
        TaxiSelectionScript taxi = Open<TaxiSelectionScript>("TaxiSelection");
        taxi.RightNavButton_OnClick();
        taxi.BuyButtonClicked();
        // 1000 is short of the 1500 price, so both the money and the Bus2 unlock key keep their
        // values.
        Assert.Equal((1000, 0), (PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("Bus2")));
        Assert.False(taxi.SelectButton.activeSelf);
        taxi.RightNavButton_OnClick();
        taxi.RightNavButton_OnClick();
        // Two more steps reach the last vehicle, where the right arrow is hidden; one step back
        // shows it again.
        Assert.False(taxi.rightButton.GetComponent<Image>().enabled);
        taxi.LeftNavButton_OnClick();
        Assert.True(taxi.rightButton.GetComponent<Image>().enabled);
        // Browsing past locked vehicles leaves the saved choice at the first bus.
        Assert.Equal(1, PlayerPrefs.GetInt("Selected Bus"));
    }

    [Theory]
    [InlineData("TaxiSelection")]
    [InlineData("LevelSelection")]
    public void Back_returns_to_the_menu(string scene)
    {
        Scenes.Open(scene);
        // Only the script present in the opened scene is found, so the null-conditional calls
        // press the back button of whichever screen this is.
        Engine.Find<TaxiSelectionScript>()?.BackButtonClicked();
        Engine.Find<LevelSelectionScript>()?.BackButtonClicked();
        Engine.Frame();
        Assert.Equal("TukTukMenu", Scene);
    }

    [Fact]
    public void A_video_started_here_pays_300_once()
    {
        TaxiSelectionScript taxi = Open<TaxiSelectionScript>("TaxiSelection");
        // A video shown before the button press pays nothing; the one that follows it pays 300.
        ConsoliGSSUtills.showRewardedVideo();
        taxi.VideoButtonClicked();
        ConsoliGSSUtills.showRewardedVideo();
        Assert.Equal(300, PlayerPrefs.GetInt("XP"));
        Assert.Equal("$ 300", taxi.XPText.text);
    }

    [Fact]
    public void Unlock_all_vehicles_needs_a_paid_purchase()
    {
        TaxiSelectionScript taxi = Open<TaxiSelectionScript>("TaxiSelection");
        taxi.UnlockAllBusClick();
        Assert.Equal(0, PlayerPrefs.GetInt("Bus4"));
        Assert.True(taxi.unlockAllButton.activeSelf);
        // The purchase succeeds only once the pays flag is set; after that the four Bus keys sum
        // to 4 and both the unlock-all button and the lock image are hidden.
        GSSInAppPurchases.pays = true;
        taxi.UnlockAllBusClick();
        Assert.Equal(4, Enumerable.Range(1, 4).Sum(bus => PlayerPrefs.GetInt("Bus" + bus)));
        Assert.False(taxi.unlockAllButton.activeSelf || taxi.lockedImg.activeSelf);
    }

    [Fact]
    public void Level_selection_unlocks_levels_and_starts_one()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        LevelSelectionScript levels = Open<LevelSelectionScript>("LevelSelection");
        // With 2 levels unlocked, the first two locks are hidden and the third is shown.
        Assert.Equal(new[] { false, false, true }, levels.Locks.Take(3).Select(locked => locked.activeSelf));
        levels.LevelButtonClicked(1);
        Engine.Frame();
        // Button index 1 saves level 2 and loads the single gameplay scene, Level1.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Level1", Scene);
        PlayerPrefs.SetInt("UnlockedLevels", 16);
        levels = Open<LevelSelectionScript>("LevelSelection");
        Assert.DoesNotContain(levels.Locks, locked => locked.activeSelf);
        Assert.True(Said("IndexOutOfRangeException: Index was outside the bounds of the array."));
    }
}
