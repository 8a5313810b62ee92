using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// Dominos vo list.
/// </summary>
[System.Serializable]
[XmlRoot("DominoData")]
public class DominosVoList 
{
	/// <summary>
	/// Saved as DominoData/Dominos/Domino, and these names must match files already written.
	/// </summary>
	[XmlArray("Dominos")]
	[XmlArrayItem("Domino")]
	
	public List<DominosVo> _items;

	/// <summary>
	/// Inisialize this instance.
	/// </summary>
	public void Inisialize()
	{
		// _items stays null until this call or deserialization fills it. Clear tolerates null.
		_items = new List<DominosVo>();
	}

	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{
		if(_items != null)
		{
			_items.Clear();
		}
	}
}
