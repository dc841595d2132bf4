/*
 * Horizontal direction as a sign: Right is -1, Center 0 and Left 1.
 */
namespace Alice.View.Common
{
	public enum Direction
	{
		Right = -1,
		Center = 0,
		Left = 1,
	}

}
