using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Dominos vo.
/// </summary>
[System.Serializable]
public class DominosVo
{
	/// <summary>
	/// These names fix the XML element names, so renaming them stops existing files from loading
	/// those fields.
	/// </summary>
	[XmlElement("Id")]
	public int id;
	[XmlElement("position")]
	public Vector3 postion;
	[XmlElement("rotation")]
	public Vector3 rotation ;
	[XmlElement("prefabTypes")]
	public int prefabType;
	
	/// <summary>
	/// Sets the domino.
	/// </summary>
	/// <param name="_id">Identifier.</param>
	/// <param name="_pos">Position.</param>
	/// <param name="_rotation">Rotation.</param>
  /// <param name="_prefabType">Prefab type.</param>
	public void SetDomino(int _id , Vector3 _pos , Vector3 _rotation , int _prefabType)
	{
		id =_id;
		postion = _pos;
		rotation = _rotation;
		prefabType = _prefabType;
	}
}
