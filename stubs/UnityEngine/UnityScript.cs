// A stand-in of the UnityScript runtime that comes with the Unity engine, which no
// registry serves: only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Push(object value)
		{
			items.Add(value);
		}

		//An Array of the strings that Split returns
		public static implicit operator Array(string[] values)
		{
			Array array = new Array();
			array.items.AddRange(values);
			return array;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}
}
