using System;
using UnityEngine;

namespace RenvaNix.Core.YieldInstruction
{
	/// <summary>
	/// Waits until the condition holds or the seconds (scaled time) have passed, whichever comes
	/// first.
	/// </summary>
	public class WaitUntilOrForSeconds : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		private readonly float endTime;

		public WaitUntilOrForSeconds(Func<bool> predicate, float seconds)
		{
			this.predicate = predicate;
			this.endTime = Time.time + seconds;
		}

		public override bool keepWaiting
		{
			get { return !(predicate() || endTime <= Time.time); }
		}
	}
}
