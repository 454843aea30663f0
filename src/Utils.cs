/*
 * Static helpers for shuffling, random ints, tick-based time differences, reflection lookups and
 * linear mapping.
 */
using System. IO;
using System. Text; 
using System. Globalization;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Utils
{

	#region ARRAY 
	public static void Shuffle<T>(List<T> _param){
		
		// Swaps each position with a random index from the whole list; an empty list is left as it
		// is.
		for (int t = 0; t < _param.Count; t++ )
		{
			int ranINT = Random(0, _param.Count);

			T tmp = _param[t];
			_param[t] = _param[ranINT];
			_param[ranINT] = tmp;
		}
		
	}
	#endregion

	#region ARRAY 
	public static void Shuffle<T>(T[] _param){
		
		for (int t = 0; t < _param.Length; t++ )
		{
			int ranINT = Random(0, _param.Length);
			
			T tmp = _param[t];
			_param[t] = _param[ranINT];
			_param[ranINT] = tmp;
		}
		
	}
	#endregion
	
	
	#region RANDOM
	public static int Random( int min , int max ){
		// Range with ints excludes max, so Random(0, 3) yields 0, 1 or 2.
		return UnityEngine.Random.Range(min, max);
	}
	#endregion
	
	#region DATES
	public static long GetTodayUTC(){
		return System.DateTime.Now.ToFileTimeUtc ();
	}
	
	public static long GetDateDif(long date1, long date2){
		return  GetRealDate(date1 - date2);
	}
	
	public static long GetRealDate(long date1){
		// File times count 100-nanosecond ticks, so dividing by TicksPerSecond gives whole
		// seconds, e.g. 25,000,000 becomes 2.
		return date1/System.TimeSpan.TicksPerSecond;
	}
	#endregion

	#region REFLECTIONS
	public static object FindProperty(System.Type type, object _propName){
		
		string _prop = _propName.ToString ();
		
		// GetField finds public fields only; passing the type as target works for static fields.
		return type.GetField(_prop).GetValue(type);
	}

	public static object InstantiateClassByName( string className ){
		
		//create the type
		System.Type type = System.Type.GetType(className);

		//check if is not empty
		if (type != null){
			return System.Activator.CreateInstance (type);
		}

		//return nothing
		return null;

	}
	#endregion

	#region MATH
	/// <summary>
	/// Maps val linearly from the a..c range onto b..d, e.g. Simple3(0, 0, 10, 100, 5) = 50.
	/// </summary>
	public static float Simple3( float a  , float b, float c, float d , float val ){
		
		float dif = ( val - a) / ( c - a);
		
		return  b + (d - b) * dif;
	}
	#endregion


}
