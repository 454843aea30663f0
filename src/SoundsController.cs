using System;

using UnityEngine;

using System.Collections.Generic;

[Serializable]
public class Sound {

	[HideInInspector]
	public string name;

	//holds the audio source
	public GameObject source;

	//music has its own switch
	public bool music;

}

public class SoundsController : Controller
{

	//items
	public List<Sound> items;

	#region SOUNDS

	public void MuteUnmuteMusic(bool mute){

		//music only
		MuteUnmute (mute, true);

	}

	public void MuteUnmuteAllSounds(bool mute){

		//all but music
		MuteUnmute (mute, false);

	}

	void MuteUnmute(bool mute, bool music){

		//loop all items
		for (int i = 0; i < items.Count; i++) {

			//check kind
			if (items[i].music == music) {

				//set mute
				items[i].source.GetComponent<AudioSource> ().mute = mute;

			}

		}

	}

	#endregion
}
