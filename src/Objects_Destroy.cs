using UnityEngine;

public class Objects_Destroy : MonoBehaviour
{
    public GameObject knifeDes;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider desObj)
    {
        // Checks this object's own tag, not the one that entered, so any collider entering
        // triggers it.
        if (gameObject.CompareTag("DesObj"))
        {
            Debug.Log("knife");
            // Shows the object set in the inspector.
            knifeDes.SetActive(true);
        }

    }
}
