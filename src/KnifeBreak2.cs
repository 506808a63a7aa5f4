using UnityEngine;

public class KnifeBreak2 : MonoBehaviour
{
    public GameObject knife;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 2 units a second straight up in world space, scaled by frame time.
        transform.Translate(Vector3.up * Time.deltaTime * 2, Space.World);
    }
}
