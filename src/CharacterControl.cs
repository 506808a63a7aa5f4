using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's script; a finished rewarded video replays the game through it.
/// </summary>
public class CharacterControl : MonoBehaviour
{
    public static CharacterControl Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ReplayGameAfterFail()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
