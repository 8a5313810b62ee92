/*
 * Starts asynchronously loading the scene at build index _sceneNum as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{

    public int _sceneNum;
    // Use this for initialization
    void Start()
    {

        LoadScene();

    }

    void LoadScene()
    {
        SceneManager.LoadSceneAsync(_sceneNum);
    }
}
