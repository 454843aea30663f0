/*
 * Wraps a SaveData object for the player profile: Setup creates it, names it from the app ID and
 * seeds music and sound from Settings. After that, Load, Save and ClearData hand off to it, and
 * the status getters and setters read or write its flags.
 */
using System;

using UnityEngine;

using SimpleJSON;


[Serializable]
public class ProfileBase
{

	#region  EVENTS
	
	public static string UPDATE = "Profile.UPDATE";
	
	#endregion   
	
	#region SAVE DATA
	
	public SaveData saveData;

	#endregion    SAVE DATA
	
	public ProfileBase ()
	{
		
	}
	
	#region SETUP
	
	/// <summary>
	/// Must run before any other member, since saveData is null until here.
	/// </summary>
	public virtual void Setup(){
	
		//prepare save data
		saveData = new SaveData();
		
		//set save data name
		saveData.saveDataName = AppBase.Instance.AppID+"_savedata";
		
		//save music
		AppBase.myProfile.saveData.music = Settings.Instance.music;
		
		//save sound
		AppBase.myProfile.saveData.sound = Settings.Instance.sound;
	}
	
	#endregion

	#region functions
	
	public void UpdateEvent(){
		
		//send update event
		AppBase.eventsController.SendEvent (UPDATE);
		
	}

	public bool GetMusicStatus(){
		
		//return music
		return saveData.music;

	}

	public bool SetMusicStatus(bool param){
		
		//set music
		return saveData.music = param;
		
	}

	public bool GetSoundStatus(){
		
		//return sound
		return saveData.sound;
		
	}
	
	public bool SetSoundStatus(bool param){
		
		//set sound
		return saveData.sound = param;
		
	}

	public void Load(){
		
		saveData.Load ();
		
	}
	
	public void Save(){
		
		saveData.Save ();
		
	}

	public void ClearData(){

		saveData.Clear();
		
	}

	#endregion
}
