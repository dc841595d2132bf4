/*
 * Picks between waiting and then raising an error, or pausing the scheduler.
 */
namespace Aries.Http
{
	public enum NetworkWaitingApproach
    {
        WaitAndError,

        PauseScheduler,
    }
}
