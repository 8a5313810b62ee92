/*
 * Captures this object's camera to a PNG file. Awake keeps the camera off. CaptureShot starts the
 * coroutine, which turns the camera on, waits for the end of the frame, renders into the
 * targetTexture, encodes the pixels, writes the file and turns the camera off again.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShot : MonoBehaviour
{
    private Camera _screenShotCam;

    void Awake()
    {
    _screenShotCam = GetComponent<Camera>();
    _screenShotCam.enabled = false;
    }
    
    public void CaptureShot(string _filename)
    {
        Debug.Log("Thumbnail Path :: " + _filename);
        StartCoroutine(TakeScreenShot(_filename));
    }
   
    public IEnumerator TakeScreenShot(string _filepath)
    {
        _screenShotCam.enabled = true;
        yield return new WaitForEndOfFrame();

        RenderTexture _proxyRenderTexture = RenderTexture.active;
        // ReadPixels copies from RenderTexture.active, so the camera's target is made active here
        // and the previous texture is restored after reading.
        RenderTexture.active = _screenShotCam.targetTexture;

        _screenShotCam.Render();
        // The image size follows the target texture, and a camera with no targetTexture throws on
        // width.
        Texture2D _screenTexture = new Texture2D(_screenShotCam.targetTexture.width, _screenShotCam.targetTexture.height, TextureFormat.RGB24, false);
        _screenTexture.ReadPixels(new Rect(0, 0, _screenShotCam.targetTexture.width, _screenShotCam.targetTexture.height), 0, 0);
        _screenTexture.Apply();

        RenderTexture.active = _proxyRenderTexture;
        byte[] bytes = _screenTexture.EncodeToPNG();
        Destroy(_screenTexture);
        System.IO.File.WriteAllBytes(_filepath, bytes);
        _screenShotCam.enabled = false;
        yield return null;
    }
}
