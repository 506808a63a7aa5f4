using UnityEngine;

/// <summary>
/// Hands out one shared instance, created on first access.
/// </summary>
public class Game_Manager : MonoBehaviour {

public bool once;
static Game_Manager instance;
    public int countBg;


    Game_Manager()
    {

    }

    public static Game_Manager Instance
    {
        get
        {
            if (instance == null)
            {
                // Attached to its own GameObject, as a component made with new is never alive to the
                // engine's null check, and kept across scene loads so the count survives a replay.
                instance = new GameObject("Game_Manager").AddComponent<Game_Manager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    /// <summary>
    /// Counts one finished pass of the backgrounds.
    /// </summary>
    public void TaskComplete()
    {
        countBg++;
    }

}
