using UnityEngine;

/// <summary>
/// The back button (Escape) opens the exit pop-up of the menu manager on the same object; Start
/// and LateUpdate are empty.
/// </summary>
public class QuitEventListener : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			SendMessage("displayExitConfirmation");
	}

	void LateUpdate()
	{

	}
}
