/*
 * Holds a public index and sprite renderer; it has no behaviour of its own.
 */
using UnityEngine;

public class ColorBlockVo : MonoBehaviour {
	public int _index;
	public SpriteRenderer _sprrite;
}
