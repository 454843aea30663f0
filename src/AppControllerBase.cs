using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using DG.Tweening;

public class AppControllerBase : MonoBehaviour
{

	#region  VARS

	static AppControllerBase Instance;

	public App app;

	bool MOUSE_ENABLED = true;

	#endregion

	/// <summary>
	/// Order: init, setup, optional clear, load, game data, save, then event registration and Setup
	/// last.
	/// </summary>
	void Start () {

		Instance = this;

		//initialise app
		app.Init ();

		//setup app
		app.Setup ();

		// Clearing before Load makes Load see no stored data, so defaults remain.
		if (Settings.Instance.clearData) {

			AppBase.myProfile.ClearData();

		}

		AppBase.myProfile.Load ();

		//load app data
		app.LoadData ();

		// Saves right away so merged defaults are stored on first launch.
		AppBase.myProfile.Save ();

		//hide all children
		SetAllChildrenVisibility (false);

		//register on scene show
		RegisterEvent (Scene.SHOW, OnSceneShow);

		//register on scene dispose
		RegisterEvent (Scene.DISPOSED, OnSceneDisposed);
		
		//register on click
		RegisterEvent (AppBase.CLICK, OnClick);
		
		//register on set music
		RegisterEvent (AppBase.SET_MUSIC, OnSetMusic);
		
		//register on set sound
		RegisterEvent (AppBase.SET_SOUND, OnSetSound);


		//register video complete reward
		RegisterEvent (VideoReward.COMPLETE, OnVideoReward);
		
		//register video error reward
		RegisterEvent (VideoReward.ERROR, OnVideoRewardError);


		//register facebook action complete
		RegisterEvent (FacebookReward.ACTION_COMPLETE, OnFacebookActionCompleted);
		
		//register facebook action error
		RegisterEvent (FacebookReward.ACTION_ERROR, OnFacebookActionError);


		//register bank item bought
		RegisterEvent (BankItem.BOUGHT, OnBankItemBought);

		//register on external data loaded
		RegisterEvent (EBannersData.DATA_LOADED, OnEBannersDataLoaded);
		
		//register on external data error
		RegisterEvent (EBannersData.DATA_ERROR, OnEBannersDataError);


		//register events
		RegisterEvents ();

		//setup
		Setup ();
	}

	public virtual void OnEBannersDataLoaded(object param){
		
	}

	public virtual void OnEBannersDataError(object param){
		
	}

	public virtual void Setup(){

		//send all notifications on close app
		AppBase.notificationsController.SendAllNotifications ();
	}
	
	public virtual void OnClick(object param){

	}
	
	public virtual void OnSceneShow(object param){

	}
	
	public virtual void OnSceneDisposed(object param){

	}
	
	public virtual void OnFacebookActionCompleted(object param){

	}
	
	public virtual void OnFacebookActionError(object param){

	}
	
	public virtual void OnBankItemBought(object param){

	}
	
	public virtual void OnSetMusic(object param){

		// The param is a mute flag: true mutes music and stores music as off.
		bool action = Boolean.Parse (param.ToString());

		//mute all sounds
		AppBase.soundsController.MuteUnmuteMusic (action);

		//save mode
		AppBase.myProfile.SetMusicStatus (!action);

		AppBase.myProfile.saveData.Save ();
	}
	
	public virtual void OnSetSound(object param){

		bool action = Boolean.Parse (param.ToString());

		//mute all sounds
		AppBase.soundsController.MuteUnmuteAllSounds (action);

		//save mode
		AppBase.myProfile.SetSoundStatus (!action);

		AppBase.myProfile.saveData.Save ();
	}
	
	public virtual void RegisterEvents(){

	}
	
	public virtual void OnVideoRewardError(object param){

	}
	
	public virtual void OnVideoReward(object param){
		
	}
	
	#region FUNCTIONS
	
	/// <summary>
	/// A null object throws here; MovieClip passes null when no frame has the name.
	/// </summary>
	public static void SetVisibility(GameObject gm , bool visibility){
			
		gm.SetActive (visibility);

	}

	/// <summary>
	/// Only direct children change; a null root falls back to AppBase.Root.
	/// </summary>
	public static void SetAllChildrenVisibility(bool visibility, GameObject _gm = null){
		
		//set root
		GameObject root = _gm;
		
		//check if has object
		if (root == null) {
			
			//use main root
			root = AppBase.Root;
			
		}

		//loop all childrens
		for (int i = 0; i < root.transform.childCount; i++) {
			
			//get child
			GameObject child = root.transform.GetChild (i).gameObject;

			//set child visibility
			SetVisibility( child , visibility );
			
		}
		
	}

	public static void RemoveChild(GameObject gm){
		
		//destroy child
		Destroy (gm);
		
	}

	/// <summary>
	/// Walks backwards so indices stay valid while children are removed.
	/// </summary>
	public static void RemoveAllChildren( GameObject gm ){
		
		//loop all children
		for (int i = (gm.transform.childCount-1); i >= 0; i --) {
			
			//get child
			GameObject child = gm.transform.GetChild (i).gameObject;
			
			//destroy child
			RemoveChild( child );
			
		}
		
	}

	/// <summary>
	/// Falls back to a search under this controller's object; if both fail, .gameObject throws on
	/// null.
	/// </summary>
	public static GameObject Find( string _param , GameObject gm = null){
		
		//set root
		GameObject root = gm;
		
		//check if has object
		if (root == null) {
			
			//use main root
			root = AppBase.Root;
			
		}

		//get searched child
		Transform found = root.transform.Find ( _param );
		GameObject new_gm = found != null ? found.gameObject : null;

		if (new_gm == null) {

			new_gm = Instance.gameObject.transform.Find ( _param ).gameObject;

		}
		
		//return game objects
		return new_gm;
	}

	/// <summary>
	/// Visits depth first, calling func on each child before its own children; the root itself is
	/// skipped.
	/// </summary>
	public static void FindRecursively( AppBase.Function func , GameObject gm = null){
		
		//set root
		GameObject root = gm;
		
		//check if has object
		if (root == null) {
			
			//use main root
			root = AppBase.Root;
			
		}

		//loop all children
		for (int i = 0; i < root.transform.childCount; i++) {
			
			//get object
			GameObject child = root.transform.GetChild ( i ).gameObject;
			
			//run code
			func (child);

			//find child  recursively
			FindRecursively(func , child);

		}
		
	}

	/// <summary>
	/// Passes child indices only, not the objects.
	/// </summary>
	public static void GetAllChildrenIndexes( AppBase.Function func , GameObject gm = null){
		
		//set root
		GameObject root = gm;
		
		//check if has object
		if (root == null) {
			
			//use main root
			root = AppBase.Root;
			
		}
		
		//loop all children
		for (int i = 0; i < root.transform.childCount; i++) {
			
			//run code
			func (  i );
			
		}
		
	}

	/// <summary>
	/// Ignores gm and always starts at this controller's object.
	/// </summary>
	public static void FindRecursivelyInMain( AppBase.Function func , GameObject gm = null){
		
		//find child  recursively
		FindRecursively (func, Instance.gameObject);
		
	}

	/// <summary>
	/// Falls back to a child named "Text", as on a default Button.
	/// </summary>
	public static void SetText(GameObject gm , object _value){
		
		//set default text
		Text textContainer = gm.GetComponent<Text> ();
		
		//check if has text
		if (textContainer == null) {
			
			//get the first child
			textContainer = gm.transform.Find ("Text").GetComponent<Text> ();
			
		}
		
		//set text
		textContainer.text = _value.ToString();
		
	}

	/// <summary>
	/// SetParent with false keeps the prefab's local layout, which UI objects need.
	/// </summary>
	public static GameObject Attach( GameObject _prefab , GameObject _parent = null){

		//default parent
		GameObject parent = _parent;

		//check if value is null
		if (_parent == null) {

			//set root
			parent = AppBase.Root;
		}

		//instantiate prefab
		GameObject child =  Instantiate (_prefab ) as GameObject;

		//change parent
		child.transform.SetParent ( parent.transform , false);

		//return child
		return child;
	}

	/// <summary>
	/// Clears all existing triggers on the object, so only one handler remains.
	/// </summary>
	public static void DoMouseDown(GameObject gm, AppBase.Function func, object param = null){
		//get event trigger componenet
		EventTrigger trigger = gm.GetComponent<EventTrigger>();
		
		//if not created
		if (trigger == null) {
			
			//create component
			trigger = gm.AddComponent<EventTrigger>();
			
		} else {
			
			//clear all events
			trigger.triggers.Clear();
			
		}
		
		//custom trigger
		EventTrigger.Entry entry = new EventTrigger.Entry();
		
		//on mouse down
		entry.eventID = EventTriggerType.PointerDown;
		
		//remove all listeners
		entry.callback.RemoveAllListeners();
		
		//create listener
		entry.callback.AddListener((BaseEventData eventData) =>  { 
			
			//do event
			func(param); 
			
		});
		
		//add event to trigger
		trigger.triggers.Add(entry);
	}

	/// <summary>
	/// Replaces every trigger on the object too, so it cannot be combined with DoMouseDown; the
	/// event data is passed instead of param.
	/// </summary>
	public static void DoMouseDrag(GameObject gm, AppBase.Function func, object param = null){
		//get event trigger componenet
		EventTrigger trigger = gm.GetComponent<EventTrigger>();
		
		//if not created
		if (trigger == null) {
			
			//create component
			trigger = gm.AddComponent<EventTrigger>();
			
		} else {
			
			//clear all events
			trigger.triggers.Clear();
			
		}
		
		//custom trigger
		EventTrigger.Entry entry = new EventTrigger.Entry();
		
		//on drag
		entry.eventID = EventTriggerType.Drag ;
		
		//remove all listeners
		entry.callback.RemoveAllListeners();
		
		//create listener
		entry.callback.AddListener((BaseEventData eventData) =>  {
			
			//do event
			func(eventData);
			
		});
		
		//add event to trigger
		trigger.triggers.Add(entry);
	}

	/// <summary>
	/// Replaces earlier listeners; without a Button the object must have a Toggle, or tg is null.
	/// </summary>
	public static void DoClick(GameObject gm, AppBase.Function func, object param = null){

		//try get button
		Button btn = gm.GetComponent<Button>();
		
		//check if has button
		if ( btn != null) {
			
			//remove all last events
			btn.onClick.RemoveAllListeners();
			
			//add new event
			btn.onClick.AddListener(() =>  
			{
				
				// Clicks are dropped while input is disabled through EnableDisableMouse.
				if( Instance.MOUSE_ENABLED ){
					
					//send click event
					AppBase.eventsController.SendEvent( AppBase.CLICK , btn );
					
					//do function
					func(param);
					
				}
				
			});
			
		}else{
			
			//get toggle
			Toggle tg = gm.GetComponent<Toggle>();
			
			//remove all last events
			tg.onValueChanged.RemoveAllListeners();
			
			//add new event
			tg.onValueChanged.AddListener((bool chk) =>  
			{
				
				//check mouse 
				if( Instance.MOUSE_ENABLED ){
					
					//send click event
					AppBase.eventsController.SendEvent( AppBase.CLICK , tg );
					
					//do function
					func(param);
					
				}
				
			});
			
			
		}
	}

	public static void DelayCall(AppBase.Function func, float delay , object param= null){
		
		//start courutone
		Instance.StartCoroutine (Instance._DelayCall (func, delay , param ));
		
	}

	/// <summary>
	/// Uses scaled time, so it stalls while PauseUnpause(true) holds timeScale at 0.
	/// </summary>
	IEnumerator _DelayCall(AppBase.Function func, float delay , object param= null){

		//wait delay
		yield return new WaitForSeconds (delay);

		//call function
		func (param);
		
	}

	public static void GetScreenShot(  AppBase.Function func ){
		
		//start screen shot
		Instance.StartCoroutine (Instance._GetScreenShot ( func ));
		
	}
	
	/// <summary>
	/// Waits for end of frame because ReadPixels needs the frame fully rendered.
	/// </summary>
	IEnumerator _GetScreenShot(  AppBase.Function func ){
		
		//wait lates frame
		yield return new WaitForEndOfFrame ( );
		
		//create screen shot
		Texture2D _sh = new Texture2D( Screen.width , Screen.height ,  TextureFormat.RGB24 , true);
		
		//read square of pixels
		_sh.ReadPixels( new Rect( 0 , 0, Screen.width , Screen.height), 0, 0);
		
		//apply result
		_sh.Apply ();
		
		//enconde bytes
		_sh.EncodeToPNG ();
		
		//do function
		func (_sh);
		
	}

	public static void GetExternalData(string url , AppBase.Function onLoad, AppBase.Function onError ){
		
		//start loading data
		Instance.StartCoroutine (Instance._GetExternalData ( url ,  onLoad, onError));
		
	}
	
	/// <summary>
	/// Errors pass null to onError, so the error text is not passed on.
	/// </summary>
	IEnumerator _GetExternalData(string url , AppBase.Function onLoad, AppBase.Function onError ){
		
		//create www object
		WWW www = new WWW(url);

		//wait response or error
		yield return www;

		//all good!
		if (www.error == null) {
			
			//get text
			onLoad(www.text);
			
			//oh god! something goes wrong
		} else {
			
			//send error
			onError(null);
			
		}

		//release the request
		www.Dispose();
		
	}

	public static void LoadExternalTexture(string url , AppBase.Function onLoad, AppBase.Function onError ){
		
		//start loading texture
		Instance.StartCoroutine (Instance._LoadExternalTexture ( url ,  onLoad, onError));
		
	}

	IEnumerator _LoadExternalTexture(string url , AppBase.Function onLoad, AppBase.Function onError ){

		//create www object
		WWW www = new WWW(url);
		
		//wait response or error
		yield return www;
		
		//all good!
		if (www.error == null) {

			//get texture
			onLoad(www.texture);
		
		//oh god! something goes wrong
		} else {
			
			//send error
			onError(null);
		
		}

		//release the request
		www.Dispose();

	}

	public static void PlaySound( GameObject gm ){
		
		//get audio and play
		gm.GetComponent<AudioSource>().Play ();

	}

	public static void StopSound( GameObject gm ){
		
		//get audio and stop
		gm.GetComponent<AudioSource>().Stop ();

	}

	public static float GetSoundVolume( GameObject gm ){

		//get volume 
		return gm.GetComponent<AudioSource> ().volume;
		
	}

	public static void SetSoundVolume( GameObject gm , float volume){
		
		//get audio and set volume
		gm.GetComponent<AudioSource>().volume = volume;
		
	}

	public static bool isButton(GameObject item){

		//try find button
		Button btn = item.GetComponent<Button> ();
		Toggle tog = item.GetComponent<Toggle> ();

		//if btn is not null return true
		if (btn != null || tog != null) {

			//return true
			return true;
			
		}

		//return false
		return false;

	}

	public static bool isText(GameObject item){
		
		//try find text
		Text text = item.GetComponent<Text> ();
		Transform childText = item.transform.Find ("Text");
		
		//if text is not null return true
		if ( text  != null || childText  != null ) {
			
			//return true
			return true;
			
		}
		
		//return false
		return false;
		
	}

	/// <summary>
	/// Joins the parts with spaces, leaving a trailing space.
	/// </summary>
	public static void Print(params object[] _param){
		
		string result = string.Empty;
		
		//loop all params
		for (int i = 0; i < _param.Length; i++) {
			
			//concat strings
			result += _param[i] + " ";
			
		}
		
		//print on monitor
		Debug.Log (result);
		
	}
	
	public static void OpenURL(string param){
		
		//go to inputted url
		Application.OpenURL(param);

	}

	/// <summary>
	/// Zero time scale stops scaled time, including WaitForSeconds in DelayCall.
	/// </summary>
	public static void PauseUnpause(bool how = true){
		
		if (how) {

			//pause time
			Time.timeScale = 0;

		} else {

			//normalize time
			Time.timeScale = 1;
			
		}

		

	}

	/// <summary>
	/// Defaults to false, so a call with no argument disables clicks.
	/// </summary>
	public static void EnableDisableMouse(bool how= false){

		//set bool
		Instance.MOUSE_ENABLED = how;

	}

	public static GameObject GetPrefabPromResource( string nm ){
		
		return Resources.Load(nm) as GameObject;

	}

	public static Texture2D GetTexturePromResource( string nm ){
		
		return Resources.Load(nm) as Texture2D;
		
	}
	
	public static Sprite CreateSpriteFromTexture( Texture2D tex ){


		// The pivot is the bottom-left corner, not the centre.
		return Sprite.Create( tex , new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0) );


	}

	#endregion


	#region  EVENTS
	
	public void RegisterEvent(string eventID , AppBase.Function func){
		
		//register on scene show
		AppBase.eventsController.RegisterEvent (eventID , func);
		
	}
	
	public void SendEvent(string eventID, object param = null){
		
		AppBase.eventsController.SendEvent (eventID, param);
		
	}
	#endregion

	#region ANIMATOR
	
	public static void StopAnimation(GameObject param){
		//get animator and stop
		param.GetComponent<Animator>().Stop ();
	}
	
	public static void PlayAnimation(GameObject param){
		//get animator and play
		param.GetComponent<Animator>().Play (string.Empty);
	}

	public static void DisableAnimation(GameObject param){
		//get animator and disable
		param.GetComponent<Animator>().enabled = false;
	}

	public static void EnableAnimation(GameObject param){
		//get animator and enable
		param.GetComponent<Animator>().enabled = true;
	}
	
	#endregion
}
