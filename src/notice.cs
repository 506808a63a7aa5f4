using UnityEngine;

/// <summary>
/// Buttons on the notice that open the policy pages or record acceptance.
/// </summary>
public class notice : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void privacypolicy()
	{
		Application.OpenURL ("http://studio.example/gamestudio/privacy-policy/");
	}

	public void termandcondition()
	{
		Application.OpenURL ("http://studio.example/gamestudio/terms-of-use/");
	}

	public void accept()
	{
		// Saves at once so acceptance is kept even if the app is closed right away.
		PlayerPrefs.SetInt ("notice", 10);
		PlayerPrefs.Save ();
		// Removes the whole notice object, not just this component.
		Destroy (gameObject);
	}
}
