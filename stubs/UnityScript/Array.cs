// Stand-in for UnityScript.Lang.Array, UnityScript's growable array, as far as the scripts use it.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;
		public Array(params object[] items) { this.items = new List<object>(items); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
	}
}
