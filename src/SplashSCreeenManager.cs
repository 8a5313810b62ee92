/*
 * Forces full screen on wake, then waits _time seconds and starts asynchronously loading the scene
 * at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashSCreeenManager : MonoBehaviour
{
    public float _time;

    void Awake()
    {
        Screen.fullScreen = true;
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(_time);
        SceneManager.LoadSceneAsync(1);

    }
}
