using System;

namespace Arbor
{
	/// <summary>
	/// Attribute of the menu item on the MenuTree.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class AddCalculatorMenu : Attribute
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
		/// AddCalculatorMenu
		/// </summary>
		/// <param name="menuName">A menu item path.</param>
		public AddCalculatorMenu(string menuName)
		{
			_MenuName = menuName;
		}
	}
}
