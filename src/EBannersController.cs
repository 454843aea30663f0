using System;

/// <summary>
/// Loads Settings.externalDataURL and tells the app with DATA_LOADED or DATA_ERROR.
/// </summary>
public class EBannersController : Controller
{

	public EBannersData ebannersData;

	/// <summary>
	/// The data exists before the load starts, so the app can mirror it at once.
	/// </summary>
	public override void Setup(){

		//new data
		ebannersData = new EBannersData ();

		//load external data
		AppControllerBase.GetExternalData (Settings.Instance.externalDataURL, OnDataLoaded, OnDataError);

		//call base setup
		base.Setup();

	}

	void OnDataLoaded(object param){

		//keep text
		ebannersData.text = (string)param;

		//send event
		AppBase.eventsController.SendEvent (EBannersData.DATA_LOADED, ebannersData);

	}

	void OnDataError(object param){

		//send event
		AppBase.eventsController.SendEvent (EBannersData.DATA_ERROR, param);

	}

}
