// The start. The engine's part for the game's main path, from fresh PlayerPrefs: it loads each scene
// that the game asks for, runs frames at 60 a second, presses the player's buttons, sends the trigger
// messages of the TukTuk's collider, and prints what the game shows on the way.
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Show(string what, object value) => Console.WriteLine("  [" + what + "] " + value);

    static void Main()
    {
        Engine.Reset();
        Scenes.Open("TukTukMenu");
        MenuManager menu = Engine.Find<MenuManager>();
        menu.SettingsClicked();
        Engine.Find<SoundManager>().MusicClicked();
        menu.BackClicked();
        menu.LevelSelectionClicked();
        // Any pending load runs here, and the new scene's Awake and Start run in this same frame,
        // so the Find on the next line can see them.
        Engine.Frame();

        TaxiSelectionScript taxi = Engine.Find<TaxiSelectionScript>();
        Show("XP", taxi.XPText.text);
        taxi.VideoButtonClicked();
        Show("XP", taxi.XPText.text);
        taxi.RightNavButton_OnClick();
        Show("cost", taxi.costText.text);
        taxi.BuyButtonClicked();
        Show("XP", taxi.XPText.text);
        taxi.LeftNavButton_OnClick();
        Show("Selected Bus", PlayerPrefs.GetInt("Selected Bus"));
        taxi.SelectButtonClicked();
        Engine.Frame();

        Engine.Find<LevelSelectionScript>().LevelButtonClicked(0);
        Engine.Frame();

        GameManager manager = Engine.Find<GameManager>();
        Objectives objectives = Engine.Find<Objectives>();
        // This collider is the other collider in every trigger message below.
        Collider tukTuk = manager.newJeep.GetComponent<Collider>();
        Show("objective", objectives.ObjextiveText.text);
        objectives.OkObjectiveClicked();
        Engine.Run(3);
        Show("countdown", manager.timeText.text);

        CashCollectorScript cash = Engine.Find<CashCollectorScript>();
        // Between Enter and Exit, each frame sends OnTriggerStay; Run(1) is 60 frames.
        Engine.Enter(cash.gameObject, tukTuk);
        Engine.Run(1);
        Engine.Exit(cash.gameObject, tukTuk);
        Show("XP", PlayerPrefs.GetInt("XP"));

        PicUpScript2 pickup = Engine.Find<PicUpScript2>();
        Engine.Enter(pickup.gameObject, tukTuk);
        Engine.Run(2.5f);
        Engine.Exit(pickup.gameObject, tukTuk);
        Show("tourists boarding", pickup.isMove);
        Engine.Run(6);
        Show("Go shown", manager.textGo.activeSelf);
        Show("destination shown", pickup.destination.activeSelf);
        Show("countdown", manager.timeText.text);

        TouristDropScript drop = Engine.Find<TouristDropScript>();
        Engine.Enter(drop.gameObject, tukTuk);
        Engine.Run(1.5f);
        Engine.Exit(drop.gameObject, tukTuk);
        Show("tourists out", drop.Tourists.All(tourist => tourist.activeSelf));
        List<string> coins = new List<string>();
        // 600 frames, which is ten seconds at 60 a second.
        for (int frame = 0; frame < 10 * 60; frame++)
        {
            Engine.Frame();
            // Records only changes of the text. On an empty list LastOrDefault is null, so a null
            // text is not recorded first.
            if (coins.LastOrDefault() != manager.CoinsOnLevelComplete.text)
            {
                coins.Add(manager.CoinsOnLevelComplete.text);
            }
        }
        Show("level complete", manager.LevelCompleteDialogue.activeSelf);
        Show("coins", string.Join(" ", coins.Where(text => text != null)));
        manager.NextLevelClicked();
        Engine.Frame();
        // Looked up again because a load at the frame before would have ended the earlier
        // behaviours.
        Show("objective", Engine.Find<Objectives>().ObjextiveText.text);

        Console.WriteLine("PlayerPrefs changed on the way:");
        foreach (string key in new[] { "Music", "Bus1", "Selected Bus", "XP", "Level", "UnlockedLevels" })
        {
            // A key that was never set reads as 0.
            Show(key, PlayerPrefs.GetInt(key));
        }
    }
}
