/*
 * Carries the music and sound flags that the profile reads, sets and seeds.
 */
using System;

using UnityEngine;

using SimpleJSON;

[Serializable]
public class SaveDataBase : Model {

	#region  VARS

	public bool music;
	public bool sound;

	#endregion

}
