using UnityEngine;

/// <summary>
/// Makes a broken piece fly down and to the left while spinning.
/// </summary>
public class KnifeBreak : MonoBehaviour {

    public GameObject knife;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Moving in world space keeps the path straight however far the piece has turned; it moves
        // 4 units a second on each axis.
        transform.Translate(Vector3.left * Time.deltaTime * 4, Space.World);
        transform.Translate(Vector3.down * Time.deltaTime * 4, Space.World);
        transform.Rotate(0f, 0f, Time.deltaTime * 400, Space.Self);
    }
}
