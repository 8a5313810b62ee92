/*
 * Records where a domino stands and reacts when it hits another domino. DominoplaceSetter copies
 * the current position and rotation into a new DominosVo, which SerializeHandller.SaveXML later
 * collects. A hit on a Domino-tagged object plays a sound and gives that object an impulse.
 */
using UnityEngine;

public class DominoVo : MonoBehaviour {
	
	public int _prefabsId;
	public Vector3 _position;
	public Vector3 _rotation;
	public DominosVo _dominosVo;
	public AudioManager _audioManager;
	public bool _isFirst;
	private Vector3 _centerOfMass;
	Vector3 _tempVector;
	

	void Start()
	{
		_audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
	}
	
	public void DominoplaceSetter(){
		_position = transform.position;
		_rotation = transform.eulerAngles;
		 _dominosVo= new DominosVo();
		_dominosVo.SetDomino (0,_position,_rotation,_prefabsId);
	}

    void OnCollisionEnter(Collision collision)
    {
        
            if (_audioManager != null && collision.transform.tag == "Domino")
            {
                _audioManager.PlayDominoSound();
                _tempVector = collision.transform.position - transform.position;
                // The impulse is -(other - this) * 4, a mass-ignoring velocity change toward this
                // domino. For example, a domino 0.5 units ahead on x gets -2 on x.
                collision.gameObject.GetComponent<Rigidbody>().AddForce(-_tempVector * 4, ForceMode.VelocityChange);
               
            }

       }
}
