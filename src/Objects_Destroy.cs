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
        // Only a collider tagged DesObj entering triggers it.
        if (desObj.CompareTag("DesObj"))
        {
            Debug.Log("knife");
            // Shows the object set in the inspector.
            knifeDes.SetActive(true);
        }

    }
}
