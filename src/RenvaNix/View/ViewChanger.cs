/*
 * Activates the viewList entry whose index equals Current and deactivates the rest, skipping null
 * slots; setting Current refreshes immediately, in the editor too, and an out-of-range value hides
 * all.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RenvaNix.View
{
	/// <summary>
	/// This script is executable in Edit mode
	/// </summary>
	[ExecuteInEditMode]
	public class ViewChanger : MonoBehaviour
	{
		[SerializeField]
		public List<GameObject> viewList;

		[SerializeField]
		int current;

		public int Current
		{
			get{ return current; }
			set
			{
				current = value;
				UpdateView();
			}
		}

		protected void UpdateView()
		{
			for (int i = 0; i < viewList.Count; i++)
			{
				GameObject view = viewList[i];
				if (view == null)
					continue;
				view.SetActive(Current == i);
			}
		}
	}

}
