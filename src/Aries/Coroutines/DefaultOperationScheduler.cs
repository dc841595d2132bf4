namespace Aries.Coroutines
{
	/// <summary>
	/// The scheduler for operations that are not connections (file copies, login); no limit on
	/// how many run at once.
	/// </summary>
	public class DefaultOperationScheduler : OperationScheduler<DefaultOperationScheduler>
	{
		public DefaultOperationScheduler()
		{
		}
	}
}
