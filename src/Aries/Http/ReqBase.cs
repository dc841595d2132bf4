namespace Aries.Http
{
	/// <summary>
	/// Base of every request body; the fields of the subclass are what is sent.
	/// </summary>
	public class ReqBase
	{
	}
}
