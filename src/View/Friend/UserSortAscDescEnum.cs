/*
 * Asc is 0, so a default-initialized value means ascending.
 */
namespace Alice.View.Friend
{
	public enum UserSortAscDescEnum
	{
		/// <summary>昇順</summary>
		Asc = 0,
		/// <summary>降順</summary>
		Desc = 1
	}
}
