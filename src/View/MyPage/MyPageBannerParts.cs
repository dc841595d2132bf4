/*
 * Builds the banner scroll content from a list of banner models as a coroutine. Each run destroys
 * the banners of the previous run. Then, for each model, it instantiates the prefab under the
 * content object and stores the model on its MyPageBannerDetailParts. It waits for that sprite to
 * load before making the next banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Aries.Coroutines;
using Alice.Model.Banner;

namespace Alice.View.MyPage
{
    public class MyPageBannerParts : MonoBehaviour
    {
		[SerializeField]
	    private GameObject bannerPrefab;
	    [SerializeField]
	    private GameObject bannerContent;
	    /// <summary>
	    /// SetView destroys and removes existing entries before it builds new banners.
	    /// </summary>
	    private List<GameObject> bannerList = new List<GameObject>();
	    public IEnumerator SetView(List<BannerDataModel> bannerDataModelList)
	    {
		    foreach (var banner in bannerList)
		    {
			    // Destroy only takes effect at the end of the frame, so the old objects stay
			    // visible until then.
			    Destroy(banner);
		    }
		    bannerList.Clear();
		    yield return new WaitUntil(() => bannerList.Count == 0);
		    foreach (var bannerDataModel in bannerDataModelList)
		    {
			    var bannerObject = Instantiate(bannerPrefab, Vector3.zero, Quaternion.identity);
			    bannerObject.transform.SetParent(bannerContent.transform, false);
			    bannerList.Add(bannerObject);
			    var myPageBannerDetailParts = bannerObject.GetComponent<MyPageBannerDetailParts>();
				myPageBannerDetailParts.Setup(bannerDataModel);
				// Sprites load one at a time, so later banners do not exist yet while earlier ones
				// are still loading.
				yield return bannerDataModel.GetAsyncLoadSprite(sprite => myPageBannerDetailParts.SetImage(sprite));
			}
	    }
    }
}
