namespace Aries.Http
{
	/// <summary>
	/// Marks a request body that can be sent through the Telvonex API (ITelvonexAPIFactory.Create).
	/// </summary>
	public interface TelvonexReqBase
	{
	}
}
