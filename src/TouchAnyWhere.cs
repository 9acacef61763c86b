using UnityEngine;

/// <summary>
/// Goes to the menu scene as soon as the screen is pressed or held.
/// </summary>
public class TouchAnyWhere : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	    if(Input.GetMouseButton(0))
        {
            Debug.Log("Screen has been touched");
            UnityEngine.SceneManagement.SceneManager.LoadScene("menu");
        }
	}
}
