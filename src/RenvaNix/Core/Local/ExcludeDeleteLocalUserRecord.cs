namespace RenvaNix.Core.Local
{
	/// <summary>
	/// A per-user record that is kept when the local user records are wiped before a login.
	/// </summary>
	public class ExcludeDeleteLocalUserRecord : RecordBase
	{
	}
}
