using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class UiVoMM : MonoBehaviour {

    public UiManagerForMainMenu.UIElimentsMM _uiElimentsMM;
    public int PatternNom;
    public int PatternIndex;
    public string FileName;
    private TextMesh _label;
    private Renderer _thumbnail;
    private Texture2D _texture;

    public void UpdateUI(int _patternIndex, string _fileName) {

        PatternIndex = _patternIndex;
        FileName = _fileName;
        // Child lookups are cached on the first call.
        if (_label == null) {

            _label = transform.FindChild("New Text").GetComponent<TextMesh>();

        }
        _label.text = "Pattern_" + PatternIndex;
        if (_thumbnail == null) {

            _thumbnail = transform.FindChild("ThumbNail").GetComponent<Renderer>();

        }
        // The texture is made on the first call and refilled on later ones. LoadImage resizes it
        // to the PNG's own size. File.ReadAllBytes throws if the thumbnail is missing.
        if (_texture == null) {

            _texture = new Texture2D(512, 384);

        }
        _texture.LoadImage(File.ReadAllBytes(GD.GetImagePath(_fileName)));
        _thumbnail.material.SetTexture("_MainTex", _texture);
    }
}
