/*
 * Declares attributes that mark or describe a class; each may appear at most once per class and is
 * not inherited by subclasses. The title and help attributes only keep the string passed to their
 * constructor and expose it through a read-only property.
 */
using System;

namespace Arbor
{
	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class BuiltInBehaviour : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class BehaviourTitle : System.Attribute
	{
		private string _TitleName;
		public	string	titleName	{
			get
			{
				return _TitleName;
			}
		}
		
		/// <summary>
		/// The title is stored as given, with no check for null or empty text.
		/// </summary>
		public BehaviourTitle(string titleName)
		{
			_TitleName = titleName;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class BehaviourHelp : System.Attribute
	{
		private string _Url;
		public	string	url	{
			get
			{
				return _Url;
			}
		}
		
		/// <summary>
		/// The url is kept exactly as passed; nothing here checks its form.
		/// </summary>
		public BehaviourHelp(string url)
		{
			_Url = url;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class BuiltInCalculator : System.Attribute
	{
	}
	
	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class CalculatorHelp : System.Attribute
	{
		private string _Url;
		public	string	url	{
			get
			{
				return _Url;
			}
		}
		
		public CalculatorHelp(string url)
		{
			_Url = url;
		}
	}
}
