/*
 * Spawns gridX × gridY copies of prefab, 25 with the defaults, at random positions at height 0.5.
 * The grid sizes set only the count, not the layout.
 */
using System;
using UnityEngine;

	[Serializable]
	public class randomCoins : MonoBehaviour
	{
		public GameObject prefab;
		public int gridX;
		public int gridY;
		public float spacing;
		public randomCoins()
		{
			gridX = 5;
			gridY = 5;
			spacing = 2f;
		}
		public virtual void Start()
		{
			int j = 0;
			while (j < gridY)
			{
				int k = 0;
				while (k < gridX)
				{
					// The int overload of Random.Range is used, so x takes whole numbers from -43
					// to 41.
					Vector3 pos = new Vector3(UnityEngine.Random.Range(-43, 42), 0.5f, UnityEngine.Random.Range(42, -44));
					Instantiate(prefab, pos, Quaternion.identity);
					k += 1;
				}
				j += 1;
			}
		}
		public virtual void Main()
		{
		}
	}
