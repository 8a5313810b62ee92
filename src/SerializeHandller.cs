/*
 * Saves the scene's dominoes to XML and spawns them back from it. Awake picks the folder and file
 * name from GD._freeMode and PlayerPrefs counters. SaveXML gathers each DominoVo's stored
 * DominosVo, writes the list with XmlSerializer and, in free mode, asks ScreenShot for a
 * thumbnail. LoadXml reads the file and hands each item to SpawnManager.spawnFomXml.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class SerializeHandller : MonoBehaviour {
    [SerializeField]
    private ScreenShot _screenShot;

    public DominosVoList _dominoVolist;
    public  SpawnManager _SM;
    private  DominoVo[] _dominaoList;
    private string _name;
    private string Path;
    private string _thumbnailFolder;
    private string _thumbnailName;
    public Fading _fadTexure;
    
    void Awake()
    {
        if (GD._freeMode)
        {
             Path= Application.persistentDataPath + "/DominoFreeData";
            // The save and the thumbnail share one counter, so a FreeModeSaveCount of 3 gives
            // /FreeData_3.xml and /FreeData_3.png. A missing key reads as 0.
            _name = "/FreeData_" + PlayerPrefs.GetInt("FreeModeSaveCount").ToString() + ".xml";
             _thumbnailFolder= Application.persistentDataPath + "/Thumbnails";
             _thumbnailName = "/FreeData_" + PlayerPrefs.GetInt("FreeModeSaveCount").ToString() + ".png";
            
        }
        else
        {
             Path = Application.persistentDataPath + "/DominoGuidedData";
            
            // Guided mode keeps one file per pattern number. _thumbnailFolder stays unset here,
            // and SaveXML reads it only in free mode.
            _name = "/GuidedData_" + PlayerPrefs.GetInt("pattrnNom").ToString()+".xml";
      
        }
     
    }
    public void SaveXML()
    {
        Debug.Log("Inside SAVEXML");
        if (GD._freeMode)
        {
            if (GD._IsNewGame)
            {
                // The counter is read again at save time, so a change made after Awake is picked
                // up.
                _name = "/FreeData_" + PlayerPrefs.GetInt("FreeModeSaveCount").ToString() + ".xml";
                _thumbnailName = "/FreeData_" + PlayerPrefs.GetInt("FreeModeSaveCount").ToString() + ".png";
            }
            else {
            
                // Here _name holds a full path, not a "/name" suffix, which is why line 76 uses it
                // as is. For example, "C:\d\FreeData_3.xml" or "/d/FreeData_3.xml" gives the
                // thumbnail name "/FreeData_3.png".
                _name = GD._FreeModeSLoadPath;
                var x= _name.Split('\\', '/');
                _thumbnailName = "/"+x[x.Length-1].Replace(".xml", ".png");
            
            }
        }
        _dominoVolist = new DominosVoList();
        // Collects every active DominoVo. Each one adds the snapshot from its DominoplaceSetter
        // call, not its current transform.
        _dominaoList = FindObjectsOfType<DominoVo>();
        _dominoVolist.Inisialize();
        for (int i = 0; i < _dominaoList.Length; i++)
        {
            _dominoVolist._items.Add(_dominaoList[i]._dominosVo);
        }
        string newPath = Path;
        if (!Directory.Exists(newPath))
        {
            Directory.CreateDirectory(newPath);
        }
        if (GD._freeMode && !Directory.Exists(_thumbnailFolder))
        {
            Directory.CreateDirectory(_thumbnailFolder);
        }
        string DataCompletePath;
        // Continuing a free-mode game writes to the loaded file's full path. Every other case
        // joins the folder and the "/name" suffix.
        if (GD._freeMode && !GD._IsNewGame)
        {
            DataCompletePath=_name;
        }
        else {
        
            DataCompletePath = newPath + _name;
        }
        XmlSerializer serializer = new XmlSerializer(typeof(DominosVoList));
        // FileMode.Create truncates an existing file, so each save replaces the whole previous
        // contents.
        using (FileStream stream = new FileStream(DataCompletePath, FileMode.Create))
        {
            serializer.Serialize(stream, _dominoVolist);
        }
        if (GD._freeMode)
        {
            Debug.Log("ThumbFolder  : " + _thumbnailFolder);
            Debug.Log("Thumbname  : " + _thumbnailName);
            // The coroutine writes the PNG at the end of the frame, after SaveXML has already
            // returned.
            _screenShot.CaptureShot(_thumbnailFolder + _thumbnailName);
        }
    }
    public void LoadXml()
    {
        string _Lpath;
        XmlSerializer serializer = new XmlSerializer(typeof(DominosVoList));
        string dir_path = Path;
        if (Directory.Exists(dir_path))
        {
            if (!GD._freeMode)
            {
                _Lpath = dir_path + _name;
            }
            else
            {
                // Free mode loads only from GD._FreeModeSLoadPath, but the folder check above
                // still uses Awake's free-data folder.
                _Lpath =GD._FreeModeSLoadPath;
            }
                if (File.Exists(_Lpath))
                {
              
                    using (FileStream stream = new FileStream(_Lpath, FileMode.Open))
                    {
                        _dominoVolist = serializer.Deserialize(stream) as DominosVoList;
                    }
                    for (int i = 0; i < _dominoVolist._items.Count; i++)
                    {
                        // Each saved item spawns one domino from its prefab type, position and
                        // rotation, in saved order.
                        _SM.spawnFomXml(_dominoVolist._items[i].prefabType, _dominoVolist._items[i].postion, _dominoVolist._items[i].rotation);
                    }
                }
        }
    }
    void spawnDominoFromSave()
    {
        // At speed 1, the fade from opaque to clear lasts one second.
        _fadTexure._fadeSpeed = 1;
        _fadTexure._fadOut();
  
    }
    public void ClearFun()
    {
        if (!GD._freeMode)
        {
            // SaveXML then rebuilds the list from the DominoVo objects still in the scene and
            // rewrites the pattern's file.
            _dominoVolist._items.Clear();
            SaveXML();
        }
    }

}
