/*
 * MakeChance takes an Action and returns a bool, Attempts reports the tries, and Reset clears
 * them.
 */
using System;

namespace Aries.Http.Util
{
	/// <summary>
	/// リトライ戦略
	/// </summary>
	public interface IRetryStrategy
	{
		bool MakeChance(Action goAhead);
		void Reset();
		int Attempts { get; }
	}
}
