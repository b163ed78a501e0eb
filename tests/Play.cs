using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine and does the engine's part, with the scenes of example/.
public abstract class Play
{
    protected Play()
    {
        Engine.Reset();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Said(string line) => Engine.log.Contains(line);

    protected static T Open<T>(string scene) where T : MonoBehaviour
    {
        Scenes.Open(scene);
        return Engine.Find<T>();
    }

    // The saved level's gameplay scene, started with the objective's OK unless told not to.
    protected static GameManager Level(bool ok = true)
    {
        Scenes.Open("Level1");
        if (ok)
        {
            Engine.Find<Objectives>().OkObjectiveClicked();
        }
        return Engine.Find<GameManager>();
    }

    protected static Collider Car(GameManager manager) => manager.newJeep.GetComponent<Collider>();

    protected static Collider Other(string tag) => new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
}
