namespace RenvaNix.Core.Delegate
{
	/// <summary>
	/// Delegate types shared by the app.
	/// </summary>
	public class AppDelegate
	{
		public delegate void VoidDelegate();
	}
}
