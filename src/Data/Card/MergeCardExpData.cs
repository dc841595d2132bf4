/*
 * Holds merge experience and additional experience, both starting at zero.
 */
namespace Alice.Data.Card
{
	public class MergeCardExpData
	{
		public int mergeCardExp = 0;
		public int additionalExp = 0;
	}
}
