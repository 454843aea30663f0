using UnityEngine;

public class Settings : SettingsBase
{

	public static Settings Instance;

	void Awake () {

		//set shared access point
		Instance = this;

	}

}
