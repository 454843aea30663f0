using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using DG.Tweening;

/// <summary>
/// Runs in the editor too, so OnValidate can switch the visible frame while editing.
/// </summary>
[ExecuteInEditMode]
public class MovieClip : MonoBehaviour
{
	public enum Actions{
		None,
		GotoAndStop
	}

	public List<GameObject> frames;
	public Actions action;
	public string frame;
	
	void Awake () {

		action = Actions.None;
		frame = string.Empty;

		GetFrames ();
	}

	/// <summary>
	/// Any child whose name contains "frame" counts, in child order, so GotoAndStop(int) depends on
	/// hierarchy order.
	/// </summary>
	void GetFrames(){
		frames = new List<GameObject>();

		//loop all childs
		for (int i = 0; i < transform.childCount; i++) {
			
			//get object
			GameObject child = transform.GetChild (i).gameObject;

			//take his name
			string childName = child.name;

			//check if ite a frame object child 
			if( childName.IndexOf("frame")>-1){
				
				//add item to frames array
				frames.Add( child );
				
			}

		}
	}

	/// <summary>
	/// Default true hides every frame; false shows them all.
	/// </summary>
	void HideUnhideAllFrames( bool how = true ){
		//loop all frames
		for (int i = 0; i < frames.Count; i++) {
			
			//hide/unhide child
			AppControllerBase.SetVisibility( frames[i] , !how );
			
		}
	}

	GameObject GetFrameByName(string frameName){
		
		//loop all frames
		for (int i = 0; i < frames.Count; i++) {
			
			//check if its the object searched
			if( frames[i].name == frameName ){
				
				//return object
				return frames[i];
				
			}
			
		}

		//can not find object
		return null;

	}

	/// <summary>
	/// Frame numbers are 1-based: GotoAndStop(1) shows frames[0].
	/// </summary>
	public void GotoAndStop(int frame){
		
		//refresh
		HideUnhideAllFrames ();

		//show child with number
		AppControllerBase.SetVisibility( frames[frame -1] , true);

	}

	public void GotoAndStop(string frameName){
		
		//refresh
		HideUnhideAllFrames ();
		
		//show child with name
		AppControllerBase.SetVisibility( GetFrameByName(frameName) , true);
		
	}

	/// <summary>
	/// Looks the frame up again by name, so the first frame with that name is shown.
	/// </summary>
	public void GotoAndStop( GameObject frame){
		
		//refresh
		HideUnhideAllFrames ();
		
		//show child with name
		AppControllerBase.SetVisibility( GetFrameByName(frame.name) , true);
		
	}

	/// <summary>
	/// Rebuilds the frame list each edit, since Awake's list can be stale after children change in
	/// the editor.
	/// </summary>
	void OnValidate(){
		GetFrames ();

		if (action == Actions.None) {
			HideUnhideAllFrames (false);
		} 

		GameObject frameObject = GetFrameByName(frame);

		if ( action == Actions.GotoAndStop && frame != string.Empty  && frameObject != null) {
			GotoAndStop ( frameObject );
		}

	}


}
