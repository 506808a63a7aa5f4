using UnityEngine;

/// <summary>
/// Mirror of KnifeBreak: the piece flies down and to the right while spinning at 400 degrees a
/// second.
/// </summary>
public class KnifeBreak1 : MonoBehaviour
{


    public GameObject knife;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Translating in world space keeps the spin from bending the path.
        transform.Translate(Vector3.right * Time.deltaTime * 4, Space.World);
        transform.Translate(Vector3.down * Time.deltaTime * 4, Space.World);
        transform.Rotate(0f, 0f, Time.deltaTime * 400, Space.Self);
    }
}
