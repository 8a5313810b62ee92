using UnityEngine;

/// <summary>
/// Start, Update and LateUpdate are empty, so this component does nothing at runtime.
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

	}

	void LateUpdate()
	{

	}
}
