/*
 * Holds the loaded external text and names the success and failure events.
 */
using System;

[Serializable]
public class EBannersData {

	#region  EVENTS

	public static string DATA_LOADED 	= "EBannersData.DATA_LOADED";

	public static string DATA_ERROR 	= "EBannersData.DATA_ERROR";

	#endregion

	//loaded text
	public string text;

}
