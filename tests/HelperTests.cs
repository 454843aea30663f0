/*
 * Tests the static helpers of AppControllerBase and the MovieClip, SetCamera and Utils components,
 * each case setting up only the objects it needs. Scene-tree cases add children under AppBase.Root
 * or under the controller's own object with Launch.Child. Timing and loading cases advance the
 * clock with MonoBehaviour.RunFrame so that delayed calls and loads can finish. Camera cases
 * change the Screen size and send Start and Update by hand. Results are checked on the objects
 * themselves, on lists that the callbacks fill, or on console output captured by Launch.Log.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using Xunit;

/// <summary>
/// The helpers of AppControllerBase, MovieClip, SetCamera and Utils.
/// </summary>
public class HelperTests
{

	#region SCENE TREE

	[Fact]
	public void SceneTreeHelpers(){

		AppControllerBase controller = Launch.Start<AppControllerBase> ();
		// Root already holds Menu from the built scene; Panel with its Text child and Footer are
		// added after it, and Own goes under the controller's object, not under root.
		GameObject root = AppBase.Root;
		GameObject panel = Launch.Child (root, "Panel");
		GameObject label = Launch.Child (panel, "Text");
		label.AddComponent<Text> ();
		Launch.Child (root, "Footer");
		GameObject own = Launch.Child (controller.gameObject, "Own");
		own.AddComponent<Toggle> ();

		//direct children only
		AppControllerBase.SetAllChildrenVisibility (false);
		// Only root's direct children are hidden: Panel turns inactive while its Text child keeps
		// its own active flag.
		Assert.False (panel.activeSelf);
		Assert.True (label.activeSelf);

		//find under root, else under the controller's object
		Assert.Same (panel, AppControllerBase.Find ("Panel"));
		Assert.Same (own, AppControllerBase.Find ("Own"));

		//depth first, root skipped
		List<string> names = new List<string> ();
		AppControllerBase.FindRecursively (p => names.Add (((GameObject)p).name));
		// Depth first in child order: Panel is followed by its child Text before Footer, and root
		// itself is never passed to the callback.
		Assert.Equal (new[] { "Menu", "Panel", "Text", "Footer" }, names);
		names.Clear ();
		// This walk reports Own, a child of the controller's object, and none of root's children.
		AppControllerBase.FindRecursivelyInMain (p => names.Add (((GameObject)p).name), panel);
		Assert.Equal (new[] { "Own" }, names);
		List<object> indexes = new List<object> ();
		// Panel has one child, so the only index reported is 0.
		AppControllerBase.GetAllChildrenIndexes (indexes.Add, panel);
		Assert.Equal (new object[] { 0 }, indexes);

		//text on a child named Text
		AppControllerBase.SetText (panel, 5);
		// SetText writes the number 5 as the string "5" into the Text component of the child named
		// Text.
		Assert.Equal ("5", label.GetComponent<Text> ().text);
		Assert.True (AppControllerBase.isText (panel));
		Assert.False (AppControllerBase.isText (own));
		// A Toggle counts as a button, and a child with a Text component makes Panel count as
		// text.
		Assert.True (AppControllerBase.isButton (own));
		Assert.False (AppControllerBase.isButton (panel));

		//attach a copy under root
		GameObject copy = AppControllerBase.Attach (panel);
		Assert.Same (root.transform, copy.transform.parent);
		// Attach makes a deep copy: the copy's Text child is a new object that still carries a
		// Text component.
		Assert.NotSame (label, copy.transform.Find ("Text").gameObject);
		Assert.NotNull (copy.transform.Find ("Text").GetComponent<Text> ());

		//remove
		AppControllerBase.RemoveAllChildren (root);
		Assert.Equal (0, root.transform.childCount);
		// After RemoveAllChildren, no object named Panel is left anywhere in the scene.
		Assert.Null (GameObject.Find ("Panel"));

	}

	#endregion

	#region INPUT

	[Fact]
	public void ClicksCallTheFunctionAndSendClickUnlessInputIsDisabled(){

		Recorder controller = Launch.Start<Recorder> ();
		GameObject gm = new GameObject ("button");
		Button button = gm.AddComponent<Button> ();
		Toggle toggle = new GameObject ("toggle").AddComponent<Toggle> ();
		List<object> calls = new List<object> ();

		//button and toggle
		AppControllerBase.DoClick (gm, calls.Add, "button");
		AppControllerBase.DoClick (toggle.gameObject, calls.Add, "toggle");
		button.onClick.Invoke ();
		// Besides calling the given function, a click sends OnClick to the controller with the
		// clicked component.
		Assert.Same (button, controller.received["OnClick"]);
		toggle.isOn = true;
		// For a toggle, changing isOn is the click.
		Assert.Same (toggle, controller.received["OnClick"]);

		//mouse down, then drag in its place
		BaseEventData data = new BaseEventData ();
		AppControllerBase.DoMouseDown (gm, calls.Add, "down");
		gm.GetComponent<EventTrigger> ().OnPointerDown (data);
		AppControllerBase.DoMouseDrag (gm, calls.Add, "drag");
		// Registering a drag after a mouse down on the same object replaces the down callback, so
		// this second pointer down adds nothing.
		gm.GetComponent<EventTrigger> ().OnPointerDown (data);
		gm.GetComponent<EventTrigger> ().OnDrag (data);
		// The drag callback gets the event data rather than its "drag" parameter, so the list ends
		// with data.
		Assert.Equal (new object[] { "button", "toggle", "down", data }, calls);

		//disabled
		AppControllerBase.EnableDisableMouse ();
		button.onClick.Invoke ();
		toggle.isOn = false;
		// Neither click reaches the function now, so the count stays at the four earlier calls.
		Assert.Equal (4, calls.Count);

	}

	#endregion

	#region TIMING

	[Fact]
	public void DelayCallWaitsScaledTimeAndHoldsWhilePaused(){

		Launch.Start<AppControllerBase> ();
		List<object> calls = new List<object> ();
		// The delay is 1 second of scaled time.
		AppControllerBase.DelayCall (calls.Add, 1f, "late");

		//not before its delay
		MonoBehaviour.RunFrame (0.6f);
		Assert.Empty (calls);

		//held while paused
		AppControllerBase.PauseUnpause (true);
		// While paused, the 5 seconds of this frame add nothing to the wait.
		MonoBehaviour.RunFrame (5f);
		AppControllerBase.PauseUnpause (false);
		Assert.Empty (calls);

		MonoBehaviour.RunFrame (0.6f);
		// 0.6 s before the pause plus 0.6 s after it makes 1.2 s, past the 1 s delay, so the call
		// fires now and only once.
		Assert.Equal (new object[] { "late" }, calls);

	}

	#endregion

	#region LOADING

	[Fact]
	public void LoadingGivesTextTextureAndScreenShotOrNullOnError(){

		Launch.Start<AppControllerBase> ();
		string folder = Directory.CreateTempSubdirectory ().FullName;
		File.WriteAllText (Path.Combine (folder, "data.txt"), "hello");
		File.WriteAllBytes (Path.Combine (folder, "image.png"), new Texture2D (3, 2, TextureFormat.RGB24, false).EncodeToPNG ());
		Func<string, string> url = name => new Uri (Path.Combine (folder, name)).AbsoluteUri;
		List<object> loaded = new List<object> ();
		List<object> errors = new List<object> ();

		//load all in one frame
		AppControllerBase.GetExternalData (url ("data.txt"), loaded.Add, errors.Add);
		AppControllerBase.GetExternalData (url ("missing.txt"), loaded.Add, errors.Add);
		AppControllerBase.LoadExternalTexture (url ("image.png"), loaded.Add, errors.Add);
		AppControllerBase.GetScreenShot (loaded.Add);
		// A single 0.1 s frame lets all three loads and the screenshot finish.
		MonoBehaviour.RunFrame (0.1f);

		Assert.Equal ("hello", loaded[0]);
		// The missing file calls only the error callback, with null as its argument.
		Assert.Equal (new object[] { null }, errors);
		Texture2D texture = (Texture2D)loaded[1];
		// The 3 by 2 texture keeps its size after the PNG round trip.
		Assert.Equal (new[] { 3, 2 }, new[] { texture.width, texture.height });
		Texture2D shot = (Texture2D)loaded[2];
		// The screenshot matches the current Screen size.
		Assert.Equal (new[] { Screen.width, Screen.height }, new[] { shot.width, shot.height });

	}

	#endregion

	#region MEDIA

	[Fact]
	public void MediaHelpersActOnTheObjectsComponents(){

		GameObject gm = new GameObject ("media");
		AudioSource audio = gm.AddComponent<AudioSource> ();
		Animator animator = gm.AddComponent<Animator> ();

		//sound
		AppControllerBase.PlaySound (gm);
		Assert.True (audio.isPlaying);
		AppControllerBase.StopSound (gm);
		Assert.False (audio.isPlaying);
		AppControllerBase.SetSoundVolume (gm, 0.25f);
		// The volume set is read back unchanged.
		Assert.Equal (0.25f, AppControllerBase.GetSoundVolume (gm));

		//animation
		AppControllerBase.PlayAnimation (gm);
		Assert.True (animator.isPlaying);
		AppControllerBase.StopAnimation (gm);
		Assert.False (animator.isPlaying);
		AppControllerBase.DisableAnimation (gm);
		Assert.False (animator.enabled);
		AppControllerBase.EnableAnimation (gm);
		Assert.True (animator.enabled);

		//resources by name
		Texture2D texture = new Texture2D (4, 8, TextureFormat.RGB24, false);
		Resources.table["hero"] = gm;
		Resources.table["sky"] = texture;
		// Lookups go through Resources.table by name.
		Assert.Same (gm, AppControllerBase.GetPrefabPromResource ("hero"));
		Assert.Same (texture, AppControllerBase.GetTexturePromResource ("sky"));
		// A name whose object is not a texture gives null rather than failing a cast.
		Assert.Null (AppControllerBase.GetTexturePromResource ("hero"));

		//sprite pivot bottom-left
		Sprite sprite = AppControllerBase.CreateSpriteFromTexture (texture);
		// The sprite covers the whole 4 by 8 texture, with its pivot at the bottom-left corner, 0
		// and 0.
		Assert.Equal (new[] { 0f, 0f, 4f, 8f }, new[] { sprite.rect.x, sprite.rect.y, sprite.rect.width, sprite.rect.height });
		Assert.Equal (new[] { 0f, 0f }, new[] { sprite.pivot.x, sprite.pivot.y });

		//url and print
		string log = Launch.Log (() => { AppControllerBase.OpenURL ("http://localhost/more"); AppControllerBase.Print ("score", 10); });
		Assert.Contains ("http://localhost/more", log);
		// Print writes each argument followed by a space, so "score" and 10 give "score 10 ".
		Assert.Contains ("score 10 ", log);

	}

	#endregion

	#region MOVIECLIP

	[Fact]
	public void MovieClipShowsOnlyTheChosenFrame(){

		GameObject clip = new GameObject ("clip");
		GameObject[] frames = { Launch.Child (clip, "frame_a"), Launch.Child (clip, "frame_b"), Launch.Child (clip, "frame_c") };
		Launch.Child (clip, "label");
		MovieClip movie = clip.AddComponent<MovieClip> ();
		Func<bool[]> shown = () => frames.Select (f => f.activeSelf).ToArray ();

		//by number, name and object
		movie.GotoAndStop (2);
		// Frame numbers count from 1, so 2 shows frame_b and hides the other two.
		Assert.Equal (new[] { false, true, false }, shown ());
		movie.GotoAndStop ("frame_c");
		Assert.Equal (new[] { false, false, true }, shown ());
		movie.GotoAndStop (frames[0]);
		Assert.Equal (new[] { true, false, false }, shown ());

		//in the editor
		clip.SendMessage ("OnValidate");
		// Validation with the default action shows every frame.
		Assert.Equal (new[] { true, true, true }, shown ());
		movie.action = MovieClip.Actions.GotoAndStop;
		movie.frame = "frame_b";
		clip.SendMessage ("OnValidate");
		// With GotoAndStop chosen, validation shows only the frame named in frame.
		Assert.Equal (new[] { false, true, false }, shown ());

	}

	#endregion

	#region SETCAMERA

	[Fact]
	public void SetCameraFitsTheScreenWhenItsSizeChanges(){

		GameObject gm = new GameObject ("camera");
		Camera cam = gm.AddComponent<Camera> ();
		SetCamera fit = gm.AddComponent<SetCamera> ();
		fit.cam = cam;
		// Start is sent before the first resize so that the following Update sees a changed screen
		// size.
		gm.SendMessage ("Start");

		//horizontal keep aspect at 16:9
		Screen.SetResolution (1600, 900, false);
		gm.SendMessage ("Update");
		// At 1600 by 900 with the default settings, the expected size is 2.88 to three decimals.
		Assert.Equal (2.88f, cam.orthographicSize, 3);

		//nothing changes until the screen size does
		fit.orientation = SetCamera.ORIENTATION.VERTICAL;
		gm.SendMessage ("Update");
		// Changing orientation alone does nothing; Update acts only after the screen size changes.
		Assert.Equal (2.88f, cam.orthographicSize, 3);

		//vertical keep aspect at 2:1
		Screen.SetResolution (2000, 1000, false);
		gm.SendMessage ("Update");
		// At 2000 by 1000 the viewport is half the width and centred, with 0.25 on each side.
		Assert.Equal (new[] { 0.25f, 0.5f }, new[] { cam.rect.x, cam.rect.width });

		//fullscreen
		fit.cameraOptions = SetCamera.OPTIONS.FULLSCREEN;
		Screen.SetResolution (1024, 768, false);
		gm.SendMessage ("Update");
		Assert.Equal (5.12f, cam.orthographicSize, 3);
		// Fullscreen uses the whole screen as the viewport.
		Assert.Equal (new[] { 0f, 0f, 1f, 1f }, new[] { cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height });

	}

	#endregion

	#region UTILS

	[Fact]
	public void UtilsKeepTheirRules(){

		//shuffle keeps the items
		List<int> list = Enumerable.Range (0, 20).ToList ();
		Utils.Shuffle (list);
		// Sorting the shuffled list gives back 0 to 19, so no item is lost or repeated.
		Assert.Equal (Enumerable.Range (0, 20), list.OrderBy (i => i));
		int[] array = { 1, 2, 3 };
		Utils.Shuffle (array);
		Assert.Equal (new[] { 1, 2, 3 }, array.OrderBy (i => i));

		//max excluded
		for (int i = 0; i < 50; i++) {
			// Fifty draws from 3 and 5 always give 3 or 4: the maximum is never returned.
			Assert.InRange (Utils.Random (3, 5), 3, 4);
		}

		//whole seconds
		long today = Utils.GetTodayUTC ();
		// 90 seconds of ticks, at 10,000,000 per second, plus 5 extra ticks gives 90: the leftover
		// part of a second is dropped.
		Assert.Equal (90, Utils.GetDateDif (today + 90 * 10000000L + 5, today));

		//reflections
		Assert.Equal ("App.CLICK", Utils.FindProperty (typeof (AppBase), "CLICK"));
		Assert.IsType<Profile> (Utils.InstantiateClassByName ("Profile"));
		// An unknown class name gives null rather than throwing.
		Assert.Null (Utils.InstantiateClassByName ("NoSuchClass"));

		// The expected value for these arguments is 50, half of 100, as 5 is half of 10.
		Assert.Equal (50f, Utils.Simple3 (0, 0, 10, 100, 5));

	}

	#endregion
}
