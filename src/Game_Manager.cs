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
                // Built with new rather than AddComponent, so the instance is not attached to any
                // GameObject.
                instance = new Game_Manager();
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
