using System;

namespace Arbor
{
	/// <summary>
	/// Attribute of the menu item on the MenuTree.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class AddBehaviourMenu : Attribute
	{
		/// <summary>
		/// Starts empty; the constructor always overwrites it with the argument as given, null
		/// included.
		/// </summary>
		string _MenuName = "";

		/// <summary>
		/// MenuName
		/// </summary>
		public string menuName
		{
			get
			{
				return _MenuName;
			}
		}

		/// <summary>
		/// AddBehaviourMenu
		/// </summary>
		/// <param name="menuName">A menu item path.</param>
		public AddBehaviourMenu(string menuName)
		{
			_MenuName = menuName;
		}
	}
}
