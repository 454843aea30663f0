/*
 * Holds the app's shared state as static fields and, in Init, builds every controller in a fixed
 * order, handing each its data from the scene lists or from Settings before calling its Setup. The
 * profile is created and set up first, CreateScenes and CreateSounds then fill the lists that the
 * scene and sound controllers take, and the ebanner data is read back last. Setup, LoadData and
 * the creation methods are empty hooks for a subclass.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections.Generic;

using DG.Tweening;

[System.Serializable]
public class AppBase
{
	
	#region  VARS

	/// <summary>
	/// Callback shape shared by events, clicks and delayed calls; the one argument is optional and
	/// untyped.
	/// </summary>
	public delegate void Function(object param = null);

	/// <summary>
	/// Must be set before Init runs, since the profile's Setup reads AppID through it.
	/// </summary>
	public static App Instance;

	/// <summary>
	/// Prefixes the save-data name, e.g. "Demo" gives "Demo_savedata".
	/// </summary>
	public string AppID;

	public static EventsController eventsController;
	
	public static ScenesController scenesController;
	
	public static SoundsController soundsController;

	public static BankController bankController;
	
	public static VideoRewardsController videoRewardsController;
	
	public static FacebookController facebookController;
	
	public static NotificationsController notificationsController;
	
	public static EBannersController eBannersController;
	
	public static AdMobController admobController;

	public static GameObject RootSounds;
	
	/// <summary>
	/// Found by name in Init; GameObject.Find returns null when no active object is called "Root".
	/// </summary>
	public static GameObject Root;

	public static Profile myProfile;

	/// <summary>
	/// Instance copy of the static myProfile; both point at the same Profile after Init.
	/// </summary>
	public Profile MyProfile;
	
	public EventsController EventsData;
	
	public List<Scene> ScenesData;
	
	public List<Sound> SoundsData;

	public EBannersData EBannersData;

	public static Settings settings;

	#endregion

	#region  GLOBAL EVENTS

	public static string CLICK = "App.CLICK";

	public static string MOUSE_DOWN = "App.MOUSE_DOWN";

	public static string MOUSE_UP = "App.MOUSE_UP";

	public static string SET_MUSIC = "App.SET_MUSIC";
	
	public static string SET_SOUND = "App.SET_SOUND";

	#endregion
	
	#region INIT
	public virtual void Init(){
	
		settings = Settings.Instance;

		Root = GameObject.Find ("Root");

		RootSounds = GameObject.Find ("RootSounds");

		//new model
		MyProfile = new Profile();

		// Must be assigned before Setup, which writes the music and sound defaults through
		// AppBase.myProfile.
		myProfile = MyProfile;

		myProfile.Setup();

		// Fresh lists on each Init, so the CreateScenes and CreateSounds overrides add into empty
		// lists that are then handed to their controllers.
		ScenesData = new List<Scene>();
		
		SoundsData = new List<Sound>();

		//create scenes
		CreateScenes();
		
		//create sounds
		CreateSounds();
		
		//create events
		eventsController = new EventsController();
		
		//setup mode
		eventsController.Setup();
		
		//send to app
		EventsData = eventsController;
		
		//create scenes
		scenesController = new ScenesController();
		
		//set data
		scenesController.items = ScenesData;
		
		//setup controller
		scenesController.Setup();

		
		//create sounds
		soundsController = new SoundsController();
		
		//set data
		soundsController.items = SoundsData;
		
		//setup controller
		soundsController.Setup();

		
		//create bank
		bankController = new BankController();
		
		//set data
		bankController.items = Settings.Instance.BankItems;
		
		//setup controller
		bankController.Setup();

		
		//create video rewards
		videoRewardsController = new VideoRewardsController();
		
		//set data
		videoRewardsController.items = Settings.Instance.VideoRewards;
		
		//setup controller
		videoRewardsController.Setup();
	

		
		//create facebook rewards
		facebookController = new FacebookController();
		
		//set data
		facebookController.items = Settings.Instance.FacebookRewards;
		
		//setup controller
		facebookController.Setup();


		
		//create notifications controller
		notificationsController = new NotificationsController();
		
		//set data
		notificationsController.items = Settings.Instance.NotificationsItems;
		
		//setup controller
		notificationsController.Setup();

		
		//create ads
		admobController = new AdMobController();
		
		//set data
		admobController.items = Settings.Instance.AdmobBanners;
		
		//setup controller
		admobController.Setup();
		
		//create ebanners controller
		eBannersController = new EBannersController();

		//setup controller
		eBannersController.Setup();
		
		//refresh
		this.EBannersData = eBannersController.ebannersData;


	}
	
	//setup app
	public virtual void Setup(){
		
	}
	
	//load data
	public virtual void LoadData(){
		
	}

	#endregion
	
	#region CREATION
	public virtual void CreateScenes(){
		
		
	}
	
	public virtual void CreateSounds(){
		
		
	}
	#endregion
}
