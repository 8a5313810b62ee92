/*
 * Tags an object with a UiManager.UIEliments value through one public field.
 */
using UnityEngine;

public class UiVo : MonoBehaviour {

	public UiManager.UIEliments _uiEliments;
}
