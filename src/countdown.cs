/*
 * Freezes the object named E36 by making its Rigidbody kinematic for 4 seconds after Start, then
 * lets physics move it again and deactivates this countdown object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class countdown : MonoBehaviour {
    public GameObject down;
    // Use this for initialization
    void Start () {
        StartCoroutine(Counting());

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    IEnumerator Counting()
    {
        GameObject.Find("E36").GetComponent<Rigidbody>().isKinematic = true;


        yield return new WaitForSeconds(4f);

        GameObject.Find("E36").GetComponent<Rigidbody>().isKinematic = false;
        this.gameObject.SetActive(false);
    }
}
