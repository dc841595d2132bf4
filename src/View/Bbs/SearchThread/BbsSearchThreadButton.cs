/*
 * Button that reads the searchWord Text at click time and passes it to the handler's
 * OnSearchThread.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Bbs;

namespace Alice.View.Bbs.SearchThread
{
    public class BbsSearchThreadButton : BaseButton<IBbsSearchThreadEventHandler>
    {
        [SerializeField]
        private Text searchWord;

        public override void Execute(IBbsSearchThreadEventHandler controller)
        {
            controller.OnSearchThread(searchWord.text);
        }
    }
}
