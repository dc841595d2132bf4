/*
 * Sets up a screen with the shared header and footer turned off; Start calls Initialize, which
 * does nothing.
 */
using Alice.Controller.Common;
using UnityEngine;

namespace Alice.Controller.MyPage
{
    public class TestHideHeaderFooterController : BaseController
    {
        protected override bool IsViewHeader
        {
            get { return false; }
        }
        protected override bool IsViewFooter
        {
            get { return false; }
        }

        // Use this for initialization
        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
        }
    }
}
