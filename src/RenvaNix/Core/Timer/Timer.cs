using RenvaNix.Core.Delegate;
using UnityEngine;

namespace RenvaNix.Core.Timer
{
	/// <summary>
	/// A countdown driven by its owner's Update: while enabled it adds the frame time, and once
	/// LimitTime is reached it calls FireDelegate and starts over.
	/// </summary>
	public class Timer
	{
		private float elapsedTime;

		public bool IsEnable { get; set; }

		/// <summary>
		/// Seconds (scaled time) until the timer fires.
		/// </summary>
		public float LimitTime { get; set; }

		public AppDelegate.VoidDelegate FireDelegate { get; set; }

		public void reset()
		{
			elapsedTime = 0f;
		}

		/// <summary>
		/// Call once a frame; true on the frame the timer fires.
		/// </summary>
		public bool Update()
		{
			if (!IsEnable)
			{
				return false;
			}
			elapsedTime += Time.deltaTime;
			if (elapsedTime < LimitTime)
			{
				return false;
			}
			elapsedTime = 0f;
			if (FireDelegate != null)
			{
				FireDelegate();
			}
			return true;
		}
	}
}
