namespace Aries.Http
{
	/// <summary>
	/// Base of every response body; the fields of the subclass are what is received.
	/// </summary>
	public class ResBase
	{
	}
}
