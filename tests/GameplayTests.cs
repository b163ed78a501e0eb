/*
 * Drives the gameplay scripts through Engine. Each test builds a level or a single script, moves
 * simulated time with Engine.Run or Engine.Frame, and fires trigger entries and exits with
 * Engine.Enter and Engine.Exit. It then checks dialogues, cameras, meters, PlayerPrefs,
 * Time.timeScale and the calls recorded for Said. Car(manager) is passed for the player's car and
 * Other(...) for other colliders, so several tests check that only the car sets a script off. The
 * tests that call Level(false) press the opening dialogue themselves before anything counts down,
 * and most waits sit a little either side of a timed step so that a pair of asserts brackets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayTests : Play
{
    [Fact]
    public void Level_start_spawns_the_car_shows_the_objective_and_starts_on_ok()
    {
        // Level 2 maps to index 1 of both Levels and StartingPositions, so the asserts below check
        // indexing by level minus one.
        PlayerPrefs.SetInt("Level", 2);
        GameManager manager = Level(false);
        Objectives objectives = Engine.Find<Objectives>();
        Assert.True(manager.env.activeSelf && manager.Levels[1].activeSelf && !manager.Levels[0].activeSelf);
        // The car is placed one unit above its starting point.
        Assert.Equal(manager.StartingPositions[1].position + Vector3.up, manager.newJeep.transform.position);
        Assert.Same(manager.newJeep.GetComponent<RCC_CarControllerV3>(), manager.Camera.playerCar);
        Assert.StartsWith("Level 2:", objectives.ObjextiveText.text);
        Assert.True(objectives.ObjectiveDialogue.activeSelf);
        objectives.OkObjectiveClicked();
        Rigidbody body = manager.newJeep.GetComponent<Rigidbody>();
        // Right after OK the engine runs but the body is still kinematic, holding the car in
        // place.
        Assert.True(manager.newJeep.GetComponent<RCC_CarControllerV3>().engineRunning && body.isKinematic);
        // 1.05 s lands just after the body is released and before the pause button appears, which
        // it has done by 2.05 s.
        Engine.Run(1.05f);
        Assert.False(body.isKinematic || manager.PauseButton.activeSelf);
        Engine.Run(1);
        Assert.True(manager.PauseButton.activeSelf);
        // Both readings fit a two-minute countdown from the OK press with seconds cut down: 120 −
        // 2.05 = 117.95 shows 1 : 57, and 120 − 50.05 = 69.95 shows 1 : 09.
        Assert.Equal("1 : 57", manager.timeText.text);
        Engine.Run(48);
        Assert.Equal("1 : 09", manager.timeText.text);
    }

    [Fact]
    public void Time_out_fails_the_level_only_once_it_has_started()
    {
        GameManager manager = Level(false);
        // 91 s is long enough to fail once the clock runs, as the second run shows, yet with the
        // free-mode dialogue still open nothing fails.
        Engine.Run(91);
        Assert.False(manager.LevelFailDialogue_Water.activeSelf);
        Engine.Find<Objectives>().OkFreeModeDialogueClicked();
        Engine.Run(91);
        Assert.True(manager.LevelFailDialogue_Water.activeSelf && manager.LevelFailMusic.isPlaying && Said("showAd(2)"));
        // A failed level sets timeScale to 0.000001 rather than 0.
        Assert.Equal(0.000001f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(4, true)]
    public void Pickup_boards_the_tourists_and_sends_the_car_on(int level, bool children)
    {
        PlayerPrefs.SetInt("Level", level);
        GameManager manager = Level();
        PicUpScript2 pickup = Engine.Find<PicUpScript2>();
        Transform tourist = pickup.Tourists[0].transform, car = manager.newJeep.transform;
        Engine.Enter(pickup.gameObject, Car(manager));
        // 2.1 s after the car enters, the pickup has taken over: the car is frozen, the first
        // tourist walks, and the main camera, the meter and the pickup's first child are hidden.
        Engine.Run(2.1f);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic && tourist.GetComponent<Animator>().enabled);
        Assert.False(pickup.MainCamera.activeSelf || pickup.Parking.activeSelf || pickup.transform.GetChild(0).gameObject.activeSelf);
        float distance = Distance(tourist, car);
        // In this second the gap to the car shrinks by 1 ± 0.05, a walking speed of one unit a
        // second.
        Engine.Run(1);
        Assert.Equal(distance - 1, Distance(tourist, car), 0.05);
        // After 5.1 more seconds the pickup is done: text, main camera and destination are shown,
        // the pickup dot is hidden and the car is free; the text is gone one second later.
        Engine.Run(5.1f);
        Assert.True(manager.textGo.activeSelf && pickup.MainCamera.activeSelf && pickup.destination.activeSelf);
        Assert.False(pickup.pickupDot.activeSelf || car.GetComponent<Rigidbody>().isKinematic);
        // Children 11 and 12 of the car are shown for level 4 and stay hidden for level 1.
        Assert.Equal(children, car.GetChild(11).gameObject.activeSelf && car.GetChild(12).gameObject.activeSelf);
        Engine.Run(1);
        Assert.False(manager.textGo.activeSelf);
    }

    static float Distance(Transform a, Transform b)
    {
        // Measures from the car's child 8 rather than from the car's own position.
        Vector3 d = a.position - b.GetChild(8).position;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    [Fact]
    public void Drop_lets_the_tourists_out_and_completes_the_level_in_its_last_seconds()
    {
        GameManager manager = Level();
        // Starting 84 s in, the drop finishes at about 89 s: the complete dialogue is still off at
        // 84 + 1.1 + 3.8 = 88.9 s and on at 89.1 s.
        Engine.Run(84);
        TouristDropScript drop = Engine.Find<TouristDropScript>();
        Engine.Enter(drop.gameObject, Car(manager));
        Engine.Run(1.1f);
        Assert.True(drop.Tourists.All(tourist => tourist.activeSelf) && manager.newJeep.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(3.8f);
        Assert.False(manager.LevelCompleteDialogue.activeSelf);
        // By 4.9 s after entry the second tourist stands exactly on the drop target.
        Assert.Equal(drop.target.transform.position, drop.Tourists[1].transform.position);
        Engine.Run(0.2f);
        Assert.True(manager.LevelCompleteDialogue.activeSelf);
        // At 92.1 s, past the limit seen in the time-out test, the water fail dialogue stays off
        // once the level is complete, and the award has reached 1000 XP.
        Engine.Run(3);
        Assert.False(manager.LevelFailDialogue_Water.activeSelf);
        Assert.Equal(1000, PlayerPrefs.GetInt("XP"));
    }

    /// <summary>
    /// Builds a parking trigger tied to the given manager, with speed 1, a collider, an empty meter
    /// image and its animated camera off; the parking and meter tests share it.
    /// </summary>
    static PickUpScript Park(GameManager manager)
    {
        PickUpScript park = Engine.Add<PickUpScript>();
        park.GameManagerHandler = manager;
        park.speed = 1;
        park.gameObject.AddComponent<BoxCollider>();
        park.Parking.AddComponent<Image>().fillAmount = 0;
        park.Animatedcamera.SetActive(false);
        return park;
    }

    [Fact]
    public void Parking_freezes_the_car_and_completes_the_level()
    {
        GameManager manager = Level();
        PickUpScript park = Park(manager);
        Engine.Enter(park.gameObject, Car(manager));
        Engine.Run(1.1f);
        Assert.True(park.Animatedcamera.activeSelf && manager.newJeep.GetComponent<Rigidbody>().isKinematic);
        // The parking sequence: animated camera and frozen car by 1.1 s, main camera off and no
        // dialogue at 3.9 s, the complete dialogue by 4.1 s.
        Engine.Run(2.8f);
        Assert.False(park.MainCamera.activeSelf || manager.LevelCompleteDialogue.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manager.LevelCompleteDialogue.activeSelf);
    }

    [Fact]
    public void Meters_empty_when_the_car_leaves_early_and_ignore_other_vehicles()
    {
        GameManager manager = Level();
        PicUpScript2 pickup = Engine.Find<PicUpScript2>();
        TouristDropScript drop = Engine.Find<TouristDropScript>();
        PickUpScript park = Park(manager);
        // Each trigger is paired with the meter it fills.
        foreach ((Component trigger, GameObject meter) in new (Component, GameObject)[] { (pickup, pickup.Parking), (drop, drop.Parking), (park, park.Parking) })
        {
            Engine.Enter(trigger.gameObject, Car(manager));
            // Half a second starts the fill but is short of the times at which the other tests see
            // each trigger act.
            Engine.Run(0.5f);
            Assert.True(meter.activeSelf && meter.GetComponent<Image>().fillAmount > 0);
            Engine.Exit(trigger.gameObject, Car(manager));
            // Leaving resets the fill to zero at once, with no frame run.
            Assert.Equal(0, meter.GetComponent<Image>().fillAmount);
            Assert.False(meter.activeSelf);
            Collider bus = Other("Bus");
            Engine.Enter(trigger.gameObject, bus);
            // The bus stays 2.5 s, longer than the car needs to set off any of these triggers in
            // the other tests, and the meter never moves.
            Engine.Run(2.5f);
            Engine.Exit(trigger.gameObject, bus);
            Assert.Equal(0, meter.GetComponent<Image>().fillAmount);
        }
        // None of the three triggers froze the car or completed the level.
        Assert.False(manager.newJeep.GetComponent<Rigidbody>().isKinematic || manager.LevelCompleteDialogue.activeSelf);
    }

    [Fact]
    public void Level_complete_unlocks_counts_the_coins_and_moves_on()
    {
        PlayerPrefs.SetInt("XP", 120);
        GameManager manager = Level();
        manager.LevelComplete();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.True(manager.LevelCompleteMusic.isPlaying && manager.nextbutton.activeSelf && manager.LevelCompleteDialogue.activeSelf);
        List<string> shown = new List<string>();
        for (int i = 0; i < 300; i++)
        {
            Engine.Frame();
            shown.Add(manager.CoinsOnLevelComplete.text);
        }
        // The coin text steps by 50 from 120 to 1120 over 300 frames, 21 distinct values: a 1000
        // award counted in 20 steps, with repeats between steps dropped by Distinct.
        Assert.Equal(Enumerable.Range(0, 21).Select(step => (120 + 50 * step).ToString()), shown.Distinct());
        Assert.Equal(1120, PlayerPrefs.GetInt("XP"));
        Assert.True(Said("showAd(2)"));
        Assert.Equal(0.000001f, Time.timeScale);
        manager.NextLevelClicked();
        Engine.Frame();
        // NextLevelClicked moves Level from 1 to 2 and, after a frame, the GamePlay scene is
        // loaded.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("GamePlay", Scene);
    }

    [Theory]
    [InlineData(2, 5, 5, true)]
    [InlineData(15, 15, 16, false)]
    public void Completing_never_lowers_progress_and_level_15_has_no_next(int level, int unlocked, int after, bool next)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("UnlockedLevels", unlocked);
        GameManager manager = Level();
        manager.LevelComplete();
        Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(next, manager.nextbutton.activeSelf);
    }

    [Fact]
    public void Restart_reloads_the_level_and_main_menu_leaves_it()
    {
        GameManager manager = Level();
        manager.RestartLevel();
        // One frame lets the reload finish, and a new GameManager instance shows the scene was
        // rebuilt.
        Engine.Frame();
        Assert.Equal("Level1", Scene);
        Assert.NotSame(manager, Engine.Find<GameManager>());
        Engine.Find<GameManager>().BackToMainMenu();
        Engine.Frame();
        // Leaving for the menu shows ad 1, whereas a finished or failed level shows ad 2.
        Assert.True(Said("showAd(1)"));
        Assert.Equal("TukTukMenu", Scene);
    }

    [Fact]
    public void Cash_pays_500_once_to_the_tuktuk_with_its_text_shown_meanwhile()
    {
        GameManager manager = Level();
        CashCollectorScript cash = Engine.Find<CashCollectorScript>();
        // A bus entering does nothing.
        Engine.Enter(cash.gameObject, Other("Bus"));
        Assert.False(cash.CashText.activeSelf);
        Engine.Enter(cash.gameObject, Car(manager));
        Assert.True(cash.CashText.activeSelf && manager.CoinsCountingSound.isPlaying);
        Engine.Run(1);
        // A second entry a second later must not pay again; stopping the sound first means a
        // replay would show up as isPlaying below.
        Engine.Enter(cash.gameObject, Car(manager));
        manager.CoinsCountingSound.Stop();
        Engine.Run(1);
        // 500 XP is exactly one payment.
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
        Assert.False(cash.gameObject.activeSelf || cash.CashText.activeSelf || manager.CoinsCountingSound.isPlaying);
    }

    [Fact]
    public void A_coin_adds_its_award()
    {
        CoinCollection coin = Engine.Add<CoinCollection>();
        coin.CoinsToBeAwarded = 50;
        // After one frame the text shows the starting 100 coins; the award of 50 then brings it to
        // 150.
        Engine.Frame();
        Assert.Equal("100", coin.CoinsText.text);
        Engine.Enter(coin.gameObject, Other("TukTuk"));
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("150", coin.CoinsText.text);
        Assert.False(coin.gameObject.activeSelf);
    }

    [Fact]
    public void Falling_into_water_fails_the_level()
    {
        GameManager manager = Level();
        fellIntoWater water = Engine.Add<fellIntoWater>();
        water.gameManager = manager;
        Engine.Enter(water.gameObject, Car(manager));
        Assert.True(manager.LevelFailDialogue_Water.activeSelf && manager.LevelFailMusic.isPlaying);
        // Falling into water uses the same 0.000001 timeScale as the time-out.
        Assert.Equal(0.000001f, Time.timeScale);
    }

    [Fact]
    public void Finish_line_plays_in_slow_motion_then_completes_the_level()
    {
        GameManager manager = Level();
        finishingline line = Engine.Add<finishingline>();
        line.gameManager = manager;
        line.Flames.SetActive(false);
        line.FinishCamera1.SetActive(false);
        // Traffic crossing the line lights nothing; only the car starts the finish.
        Engine.Enter(line.gameObject, Other("Traffic"));
        Assert.False(line.Flames.activeSelf);
        Engine.Enter(line.gameObject, Car(manager));
        Assert.True(line.Flames.activeSelf && line.FinishCamera1.activeSelf && manager.SlowMotionEffect.isPlaying);
        // Slow motion runs at a timeScale of 0.1 until the complete dialogue appears 3.6 s later.
        Assert.Equal(0.1f, Time.timeScale);
        Engine.Run(3.6f);
        Assert.True(manager.LevelCompleteDialogue.activeSelf);
    }

    [Fact]
    public void Pause_freezes_and_mutes_and_resume_brings_it_all_back()
    {
        GameManager manager = Level();
        PauseScript pause = Engine.Add<PauseScript>();
        pause.gameManager = manager;
        GameObject sounds = manager.newJeep.transform.Find("All Audio Sources").gameObject;
        manager.Gameplay.Play();
        // 2.1 s gets past the start sequence, when the pause button first appears; hiding it
        // afterwards lets the asserts below see resume hide it and show it again.
        Engine.Run(2.1f);
        manager.PauseButton.SetActive(false);
        pause.PauseClicked();
        Assert.True(pause.PauseDialogue.activeSelf && Said("showAd(3)"));
        Assert.False(sounds.activeSelf || manager.Gameplay.isPlaying);
        // Pause uses 0.00001, ten times the 0.000001 of the fail dialogues.
        Assert.Equal(0.00001f, Time.timeScale);
        pause.ResumeClicked();
        Assert.False(pause.PauseDialogue.activeSelf);
        // Sounds stay off 0.5 s after resume and are back by 1.1 s along with the music and a
        // timeScale of 1; the pause button returns by 2.1 s.
        Engine.Run(0.5f);
        Assert.False(sounds.activeSelf);
        Engine.Run(0.6f);
        Assert.True(sounds.activeSelf && manager.Gameplay.isPlaying && Time.timeScale == 1);
        Assert.False(manager.PauseButton.activeSelf);
        Engine.Run(1);
        Assert.True(manager.PauseButton.activeSelf);
    }

    [Fact]
    public void Horn_sounds_and_respawn_sets_the_car_upright()
    {
        GameManager manager = Level();
        manager.HornButtonOn();
        Assert.True(manager.HornSound.isPlaying);
        // Respawn clears the 80 degree roll and keeps the 30 degree heading; angles are rounded to
        // whole degrees before comparing.
        manager.newJeep.transform.rotation = Quaternion.Euler(0, 30, 80);
        manager.ReSpawnBus();
        Vector3 angles = manager.newJeep.transform.eulerAngles;
        Assert.Equal((0, 30, 0), (MathF.Round(angles.x), MathF.Round(angles.y), MathF.Round(angles.z)));
    }

    [Fact]
    public void A_video_watched_in_play_rewards_once()
    {
        GameManager manager = Level();
        // One video completes before the button is pressed and one after, and the log must hold
        // the reward line exactly once.
        ConsoliGSSUtills.showRewardedVideo();
        manager.watchVideoButtonClicked();
        ConsoliGSSUtills.showRewardedVideo();
        Assert.Single(Engine.log, "User rewarded With Fuel");
    }
}
