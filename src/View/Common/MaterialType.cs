/*
 * Material choice is none (0) or mono (1), so the default value is none.
 */
namespace Alice.View.Common
{
	public enum MaterialType
	{
		none,
		mono,
	}
}
