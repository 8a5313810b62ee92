/*
 * Holds game-wide flags as statics that other scripts read and set, for example _freeMode in
 * SerializeHandller and _isGostCollide in TriggerDetectionScript. ResetFun clears five play-state
 * flags and leaves the mode, tutorial and load-path fields as they were.
 */
using UnityEngine;

public class GD : MonoBehaviour {

    public static bool _isPlayMode;
	public static bool _isGostCollide;
	public static bool _isEditMode;
	public static bool  _isMenuActive;
    public static bool _isTutReadyForMovement=true;
    public static bool _isTutReadyForRotation = true;
    public static bool _isTutReadyForTilt = true;
    public static bool _isTutReadyForPlaceAnywhere = true;
    public static bool _freeMode;
    public static bool _IsNewGame;
    public static string _FreeModeSLoadPath;
    public static bool _isChange;
    public static bool _isTutorialMode;
    public static int _tutStepCount;

    void Start()
    {
        ResetFun();
    }

    public static void ResetFun()
    {
        _isPlayMode = false;
        _isGostCollide = false;
        _isEditMode = false;
        _isMenuActive = false;
        _isChange = false;

   }

    public static string GetImagePath(string xmlPath)
    {
        string str = xmlPath.Replace(".xml", ".png");

        // Replace changes every match, so ".../DominoFreeData/FreeData_2.xml" becomes
        // ".../Thumbnails/FreeData_2.png".
        string thumbnailPath = str.Replace("DominoFreeData", "Thumbnails");
        return thumbnailPath;
    }
}
