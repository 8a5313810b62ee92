using UnityEngine;

/// <summary>
/// Unity adds a Collider when this component is attached.
/// </summary>
[RequireComponent(typeof( Collider))]
public class SelectOnClick : MonoBehaviour 
{
	
	private Vector3 startingPosition;
	bool cubeischild = false;

	public Material inactiveMaterial;
	public Material gazedAtMaterial;

	public GameObject reticle;

	Vector2 touchPos;

	bool selected;
	Vector2 lastpos;




	// Use this for initialization
	void Start () 
	{
		// Local position saved for Reset.
		startingPosition = transform.localPosition;
		SetGazedAt (false);
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void _rotate()
	{
		// 0.5 is the neutral point. For example, touchPos.x 0.75 gives 0.25*200, turning 50
		// degrees per second about the down axis.
		float rotationvalue = touchPos.x - 0.5f;
		Debug.Log (rotationvalue);
		transform.Rotate (Vector3.down * rotationvalue * 200 * Time.deltaTime);

		
	}

	void _translate()
	{
		// For example, touchPos.y 0.75 moves the object 0.25 units per second along local forward.
		float translateValue = touchPos.y-0.5f;
		Debug.Log (translateValue);
		transform.Translate (new Vector3 (0, 0, 1) * translateValue * Time.deltaTime);
		
	}

	// Update is called once per frame
	void LateUpdate () 
	{
	}
	
	/// <summary>
	/// Sets the gazed at.
	/// </summary>
	/// <param name="gazedAt">If set to <c>true</c> gazed at.</param>
	public void SetGazedAt(bool gazedAt) 
	{
		if (inactiveMaterial != null && gazedAtMaterial != null) 
		{
			// Reading or assigning material gives this object its own instance. Without both
			// materials, it is tinted green or red instead.
			GetComponent<Renderer>().material = gazedAt ? gazedAtMaterial : inactiveMaterial;
			return;
		}
		GetComponent<Renderer>().material.color = gazedAt ? Color.green : Color.red;
	}
	

	/// <summary>
	/// Resets the object to its starting position
	/// </summary>
	public void Reset() 
	{
		transform.localPosition = startingPosition;
	}

	/// <summary>
	/// Moves the object to a random position
	/// </summary>
	public void TeleportRandomly()
	{
		Vector3 direction = Random.onUnitSphere;
		// Clamping y breaks unit length. For example, (0,-1,0) becomes (0,0.5,0), so the final
		// distance is halved. Before scaling, distance is 1.5 to 3.5.
		direction.y = Mathf.Clamp(direction.y, 0.5f, 1);
		float distance = 2 * Random.value + 1.5f;
		transform.localPosition = direction * distance;
	}
	
}
