using System;
using UnityEngine;
using UnityEngine.UI;

namespace SRF.UI
{
	/// <summary>
	/// Simple UnityEngine.UI.Text class with a LayoutDirty event.
	/// </summary>
	[AddComponentMenu("SRF/UI/SRText")]
	public class SRText : Text
	{
		public event Action<SRText> LayoutDirty;

		public override void SetLayoutDirty()
		{
			base.SetLayoutDirty();

			// Copying the delegate first means the null check and the call see the same subscriber
			// list.
			var handler = LayoutDirty;
			if (handler != null)
			{
				handler(this);
			}
		}
	}
}
