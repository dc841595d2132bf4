/*
 * Creates a my page data model around the given info response without checking it.
 */
using Alice.Net.Http.MyPage;
using Aries.Common;

namespace Alice.Model.MyPage
{
	public class MyPageDataModelFactory : AriesSingleton<MyPageDataModelFactory>
	{
		public MyPageDataModel Create (MyPageApi.GetMyPageInfoRes getMyPageInfoRes)
		{
			return new MyPageDataModel (getMyPageInfoRes);
		}
	}
}
