// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here: a plain scene of
// GameObjects with their components, coroutines that the host runs frame by frame, and the few
// engine services that src/ calls. There is no renderer, device or editor: only the members that
// src/ calls, each doing what its callers expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Reflection;
using System.Text;

using Newtonsoft.Json;

namespace UnityEngine
{
	#region SCENE

	public class Object
	{
		public string name;

		// the live objects of the scene, oldest first
		internal static List<GameObject> scene = new List<GameObject>();

		/// <summary>
		/// Takes the object out of its parent and, with its children, out of the scene.
		/// </summary>
		public static void Destroy(GameObject gm){

			//take out of parent
			gm.transform.SetParent(null, true);

			//take out of scene
			RemoveFromScene(gm);

		}

		static void RemoveFromScene(GameObject gm){

			scene.Remove(gm);

			//loop all children
			for (int i = 0; i < gm.transform.childCount; i++) {
				RemoveFromScene(gm.transform.GetChild(i).gameObject);
			}

		}

		/// <summary>
		/// Copies the object with its children and copies of its components; the copy has no parent.
		/// </summary>
		public static GameObject Instantiate(GameObject original){

			GameObject copy = new GameObject(original.name);

			copy.SetActive(original.activeSelf);

			//copy components
			foreach (Component component in original.components) {
				Component componentCopy = (Component)component.MemberwiseClone();
				componentCopy.gameObject = copy;
				copy.components.Add(componentCopy);
			}

			//copy children
			for (int i = 0; i < original.transform.childCount; i++) {
				Instantiate(original.transform.GetChild(i).gameObject).transform.SetParent(copy.transform, false);
			}

			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class GameObject : Object
	{
		public Transform transform;

		public bool activeSelf { get; private set; }

		internal List<Component> components = new List<Component>();

		public GameObject(string name){

			this.name = name;
			activeSelf = true;

			//every object has its transform
			transform = new Transform();
			transform.gameObject = this;

			//add to scene
			scene.Add(this);

		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component{

			//first component of that type
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}

			return null;
		}

		/// <summary>
		/// Runs the component's Awake at once, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){

			T component = new T();
			component.gameObject = this;
			components.Add(component);

			//awake
			Call(component, "Awake");

			return component;
		}

		/// <summary>
		/// The most recently created live object of that name, or null.
		/// </summary>
		public static GameObject Find(string name){

			for (int i = scene.Count - 1; i >= 0; i--) {
				if (scene[i].name == name) {
					return scene[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Calls the method on each component that has it, private ones and those of base classes
		/// included: the host's way to call Start, Update and OnValidate.
		/// </summary>
		public void SendMessage(string methodName){

			foreach (Component component in components.ToArray()) {
				Call(component, methodName);
			}

		}

		static void Call(Component component, string methodName){

			//look from the component's own class down to its bases
			for (Type type = component.GetType(); type != null; type = type.BaseType) {

				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);

				if (method != null) {
					method.Invoke(component, null);
					return;
				}

			}

		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index){
			return children[index];
		}

		/// <summary>
		/// A direct child of that name, or null.
		/// </summary>
		public Transform Find(string name){

			foreach (Transform child in children) {
				if (child.gameObject.name == name) {
					return child;
				}
			}

			return null;
		}

		public void SetParent(Transform newParent, bool worldPositionStays){

			//leave the old parent
			if (parent != null) {
				parent.children.Remove(this);
			}

			parent = newParent;

			//join the new one
			if (parent != null) {
				parent.children.Add(this);
			}

		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	#endregion

	#region COROUTINES

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator body;
			public float wait;
		}

		// the routines that wait to be resumed
		static List<Routine> routines = new List<Routine>();

		/// <summary>
		/// Runs the routine to its first yield.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Resume(new Routine { body = routine });
		}

		static void Resume(Routine routine){

			//run to the next yield, or drop it when it ends
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}

			// WaitForSeconds waits its scaled time; anything else waits one frame.
			WaitForSeconds seconds = routine.body.Current as WaitForSeconds;
			routine.wait = seconds != null ? seconds.seconds : 0;

			if (!routines.Contains(routine)) {
				routines.Add(routine);
			}

		}

		/// <summary>
		/// The host's frame of the given length: scaled time passes and each routine whose wait is
		/// over resumes; a routine started during the frame waits for the next one.
		/// </summary>
		public static void RunFrame(float length){

			foreach (Routine routine in routines.ToArray()) {

				routine.wait -= length * Time.timeScale;

				if (routine.wait <= 0) {
					Resume(routine);
				}

			}

		}

		public static void print(object message){
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame { }

	/// <summary>
	/// Fetches an http(s) or file URL at once; the routine that yields it resumes next frame.
	/// </summary>
	public class WWW : IDisposable
	{
		byte[] bytes;

		public string error;

		public WWW(string url){

			try {

				Uri uri = new Uri(url);

				//read file or download
				if (uri.IsFile) {
					bytes = File.ReadAllBytes(uri.LocalPath);
				} else {
					using (HttpClient client = new HttpClient()) {
						bytes = client.GetByteArrayAsync(uri).Result;
					}
				}

			} catch (Exception e) {

				error = e.GetBaseException().Message;

			}

		}

		public void Dispose(){
			bytes = null;
		}

		public string text { get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture {
			get {
				Texture2D tex = new Texture2D(0, 0, TextureFormat.RGB24, false);
				tex.LoadImage(bytes);
				return tex;
			}
		}
	}

	#endregion

	#region MEDIA

	public enum TextureFormat { RGB24 }

	/// <summary>
	/// With no renderer here the pixels stay blank: reading and applying them changes nothing.
	/// </summary>
	public class Texture2D : Object
	{
		static readonly byte[] PNG_SIGNATURE = { 137, 80, 78, 71, 13, 10, 26, 10 };

		public int width;
		public int height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain){
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY){ }

		public void Apply(){ }

		/// <summary>
		/// A PNG of the blank RGB pixels.
		/// </summary>
		public byte[] EncodeToPNG(){

			MemoryStream png = new MemoryStream();
			png.Write(PNG_SIGNATURE);

			//header: size, 8 bits a channel, RGB
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			WriteChunk(png, "IHDR", header);

			//rows of a filter byte and blank pixels, compressed
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true)) {
				zlib.Write(new byte[(width * 3 + 1) * height]);
			}
			WriteChunk(png, "IDAT", pixels.ToArray());

			WriteChunk(png, "IEND", new byte[0]);

			return png.ToArray();
		}

		/// <summary>
		/// Takes width and height from the PNG's header; false when the data is no PNG.
		/// </summary>
		public bool LoadImage(byte[] data){

			if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(PNG_SIGNATURE)) {
				return false;
			}

			width = ReadInt(data, 16);
			height = ReadInt(data, 20);

			return true;
		}

		static void WriteChunk(Stream png, string type, byte[] data){

			//length, type, data and CRC
			byte[] chunk = new byte[data.Length + 12];
			WriteInt(chunk, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
			data.CopyTo(chunk, 8);

			//CRC-32 of type and data
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < chunk.Length - 4; i++) {
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			WriteInt(chunk, chunk.Length - 4, (int)~crc);

			png.Write(chunk);
		}

		static void WriteInt(byte[] data, int index, int value){
			for (int i = 0; i < 4; i++) {
				data[index + i] = (byte)(value >> (24 - 8 * i));
			}
		}

		static int ReadInt(byte[] data, int index){
			return (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3];
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot){
			return new Sprite { texture = texture, rect = rect, pivot = pivot };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen){
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public float aspect = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play(string stateName){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	#endregion

	#region SERVICES

	public static class Debug
	{
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// From min to max, max excluded.
		/// </summary>
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>
		/// No browser here: the URL is logged.
		/// </summary>
		public static void OpenURL(string url){
			Debug.Log("open URL " + url);
		}
	}

	public static class Resources
	{
		// the project's resources by name, filled by the host
		public static Dictionary<string, Object> table = new Dictionary<string, Object>();

		public static Object Load(string path){
			Object resource;
			table.TryGetValue(path, out resource);
			return resource;
		}
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void SetString(string key, string value){
			values[key] = value;
		}

		public static string GetString(string key){
			return values.ContainsKey(key) ? values[key] : string.Empty;
		}

		public static bool HasKey(string key){
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key){
			values.Remove(key);
		}

		public static void Save(){ }
	}

	/// <summary>
	/// Handed on to Newtonsoft.Json.
	/// </summary>
	public static class JsonUtility
	{
		public static string ToJson(object obj){
			return JsonConvert.SerializeObject(obj);
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite){
			JsonConvert.PopulateObject(json, objectToOverwrite);
		}
	}

	#endregion
}
