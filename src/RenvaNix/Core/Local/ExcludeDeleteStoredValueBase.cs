using System;

namespace RenvaNix.Core.Local
{
	/// <summary>
	/// A stored value that is kept when the stored values are cleared.
	/// </summary>
	[Serializable]
	public class ExcludeDeleteStoredValueBase : StoredValueBase
	{
	}
}
