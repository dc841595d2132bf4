using System;

namespace Aries.Login
{
	/// <summary>
	/// Login hooks: OnLoggedInAction runs after every successful login (it does nothing until a
	/// module sets it).
	/// </summary>
	public static class LoginAPI
	{
		public static Action OnLoggedInAction = () => { };
	}
}
