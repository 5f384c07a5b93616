/*
 * Stand-in for UnityScript's runtime library (UnityScript.Lang): the dynamic Array of UnityScript.
 * Its indexer's setter grows the list up to the index, as a UnityScript array does.
 */
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public static implicit operator Array(System.Array items)
		{
			Array array = new Array();
			foreach (object item in items)
			{
				array.Add(item);
			}
			return array;
		}

		public object this[int index]
		{
			get
			{
				return InnerList[index];
			}
			set
			{
				while (InnerList.Count <= index)
				{
					InnerList.Add(null);
				}
				InnerList[index] = value;
			}
		}

		public void Add(object value)
		{
			InnerList.Add(value);
		}

		public int length
		{
			get
			{
				return Count;
			}
		}
	}
}
