using Alice.Model.Bbs;

namespace Alice.View.Bbs.ThreadList
{
	/// <summary>
	/// Thread category values for BbsThreadRepository.FindByCategory, one per thread list tab:
	/// recruitment, general (strategy) and weekly (etc).
	/// </summary>
	public static class BbsThreadCategory
	{
		public const int Recruitment = (int)BbsThreadCategoryType.Recruitment;
		public const int General = (int)BbsThreadCategoryType.Strategy;
		public const int Weekly = (int)BbsThreadCategoryType.Etc;
	}
}
