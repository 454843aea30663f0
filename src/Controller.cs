using System;

/// <summary>
/// The base of the app's controllers.
/// </summary>
[Serializable]
public class Controller
{

	public virtual void Setup(){

	}

}
