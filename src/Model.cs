using System;

using UnityEngine;

/// <summary>
/// Stored as JSON in PlayerPrefs under saveDataName.
/// </summary>
[Serializable]
public class Model
{

	public string saveDataName;

	/// <summary>
	/// Stored fields win; the others keep their values.
	/// </summary>
	public void Load(){

		//check if it was stored
		if (PlayerPrefs.HasKey (saveDataName)) {

			//read over this object
			JsonUtility.FromJsonOverwrite (PlayerPrefs.GetString (saveDataName), this);

		}

	}

	public void Save(){

		//store as json
		PlayerPrefs.SetString (saveDataName, JsonUtility.ToJson (this));

		PlayerPrefs.Save ();

	}

	public void Clear(){

		//delete stored data
		PlayerPrefs.DeleteKey (saveDataName);

	}

}
