using UnityEngine;

/// <summary>
/// Rander order.
/// Just to set rand order
/// </summary>
public class RanderOrder : MonoBehaviour 
{
	/// <summary>
	/// The order inlayer.
	/// </summary>
	public int OrderInlayer;
	


	/// <summary>
	/// Start this instance.
	/// setting the order in layer 
	/// </summary>
	void Start()
	{
		// Applied once, so later changes to OrderInlayer have no effect. The object needs a
		// Renderer, or this line throws.
		this.GetComponent<Renderer>().sortingOrder = OrderInlayer;
	}
}
