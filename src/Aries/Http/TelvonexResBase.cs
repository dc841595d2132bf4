namespace Aries.Http
{
	/// <summary>
	/// Marks a response body that can be received through the Telvonex API.
	/// </summary>
	public interface TelvonexResBase
	{
	}
}
