// The engine's part that a scene file plays: each scene of the main path built as blank placeholders
// carrying the game's own behaviours, wired as the scene wires them. The tests build these scenes too.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The build's scenes; "Level1" and "GamePlay" both name the gameplay scene.
    /// </summary>
    public static readonly string[] build = { "TukTukMenu", "TaxiSelection", "LevelSelection", "Level1", "GamePlay" };

    /// <summary>
    /// Loads the scene as the engine does, then runs its first frame (Awake and Start).
    /// </summary>
    public static void Open(string scene)
    {
        Engine.scenes = build;
        Engine.sceneLoaded = Build;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void Build(string scene)
    {
        if (scene == "TukTukMenu")
        {
            Menu();
        }
        else if (scene == "TaxiSelection")
        {
            TaxiSelection();
        }
        else if (scene == "LevelSelection")
        {
            Engine.Add<LevelSelectionScript>().Locks = Blanks(15, "Lock");
        }
        else
        {
            Gameplay();
        }
    }

    static void Menu()
    {
        MenuManager menu = Engine.Add<MenuManager>();
        menu.Settings.SetActive(false);
        menu.AboutUs.SetActive(false);
        menu.main_env.SetActive(false);
        Engine.Add<SoundManager>();
        Engine.Add<RateUsHandler>().RateUsDialogue.SetActive(false);
    }

    static void TaxiSelection()
    {
        TaxiSelectionScript taxi = Engine.Add<TaxiSelectionScript>();
        foreach (GameObject bus in Blanks(4, "Bus"))
        {
            bus.transform.SetParent(taxi.buses.transform);
        }
        taxi.rightButton.AddComponent<Image>();
        taxi.leftButton.AddComponent<Image>();
        taxi.cost = new[] { 0, 1500, 3000, 5000 };
    }

    /// <summary>
    /// Fifteen levels; a TukTuk for each of the four vehicles to choose; the objective, the cash,
    /// the pickup with two tourists, and the drop.
    /// </summary>
    static void Gameplay()
    {
        GameManager manager = Engine.Add<GameManager>();
        manager.Levels = Blanks(15, "Level");
        manager.levelTimings = Enumerable.Range(0, 15).Select(i => 90 + 30 * i).ToArray();
        manager.CoinsForEachLevel = Enumerable.Range(0, 15).Select(i => 1000 + 100 * i).ToArray();
        manager.StartingPositions = Blanks(15, "Start").Select(start => start.transform).ToArray();
        manager.selectableVehicles = Enumerable.Range(1, 4).Select(TukTuk).ToArray();
        foreach (GameObject hidden in new[] { manager.PauseButton, manager.LevelCompleteDialogue, manager.LevelFailDialogue_Water, manager.textGo, manager.loading }.Concat(manager.Levels))
        {
            hidden.SetActive(false);
        }

        Objectives objectives = Engine.Add<Objectives>();
        objectives.gameManager = manager;
        objectives.ObjectiveTexts = Enumerable.Range(1, 15).Select(i => "Level " + i + ": pick the tourists up and drop them off in time").ToArray();
        objectives.ObjectiveDialogue.SetActive(false);

        CashCollectorScript cash = Engine.Add<CashCollectorScript>("Cash");
        cash.GameManagerHandler = manager;
        cash.CashText.SetActive(false);

        PicUpScript2 pickup = Engine.Add<PicUpScript2>("Pickup");
        pickup.GameManagerHandler = manager;
        pickup.speed = 0.5f;
        pickup.gameObject.AddComponent<BoxCollider>();
        pickup.Parking.AddComponent<Image>().fillAmount = 0;
        pickup.destination.SetActive(false);
        new GameObject("Pickup marker").transform.SetParent(pickup.transform);
        pickup.Tourists = Blanks(2, "Tourist").ToList();
        foreach (GameObject tourist in pickup.Tourists)
        {
            tourist.transform.localPosition = new Vector3(tourist.name == "Tourist 1" ? 3 : -3, 0, 12);
            tourist.AddComponent<Animator>().enabled = false;
            MoveScript walk = tourist.AddComponent<MoveScript>();
            walk.PicUpScript2Handler = pickup;
            walk.speed = 1;
            LookAtScript look = tourist.AddComponent<LookAtScript>();
            look.GameManagerHandler = manager;
            look.PicUpScript2Handler = pickup;
        }

        TouristDropScript drop = Engine.Add<TouristDropScript>("Drop");
        drop.GameManagerHandler = manager;
        drop.gameObject.AddComponent<BoxCollider>();
        drop.Parking.AddComponent<Image>().fillAmount = 0;
        drop.Tourists = Blanks(2, "Dropped tourist").ToList();
        drop.Tourists.ForEach(tourist => tourist.SetActive(false));
        drop.target.transform.position = new Vector3(6, 0, 0);
    }

    /// <summary>
    /// A vehicle, named by its number: controller, body, a collider tagged "TukTuk", and children 0
    /// to 12 in the order the scripts index them; 0 holds the car sounds, 9 to 12 start hidden.
    /// </summary>
    static RCC_CarControllerV3 TukTuk(int number)
    {
        GameObject car = new GameObject("TukTuk " + number) { tag = "TukTuk" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        GameObject[] parts = Blanks(13, "Part");
        parts[0].name = "All Audio Sources";
        foreach (GameObject part in parts)
        {
            part.transform.SetParent(car.transform);
            part.SetActive(Array.IndexOf(parts, part) < 9);
        }
        return car.AddComponent<RCC_CarControllerV3>();
    }

    public static GameObject[] Blanks(int count, string name)
    {
        return Enumerable.Range(1, count).Select(i => new GameObject(name + " " + i)).ToArray();
    }
}
