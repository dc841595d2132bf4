using System;
using UnityEngine;

namespace RenvaNix.Core.YieldInstruction
{
	/// <summary>
	/// Waits until the condition holds and the seconds (scaled time) have passed, both.
	/// </summary>
	public class WaitUntilAndForSeconds : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		private readonly float endTime;

		public WaitUntilAndForSeconds(Func<bool> predicate, float seconds)
		{
			this.predicate = predicate;
			this.endTime = Time.time + seconds;
		}

		public override bool keepWaiting
		{
			get { return !(endTime <= Time.time && predicate()); }
		}
	}
}
