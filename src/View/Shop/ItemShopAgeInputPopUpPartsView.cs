/*
 * Opens the age input popup, ignoring the data argument. InitialData carries nothing.
 */
using UnityEngine;
using System;
using Alice.View.Common;
using DG.Tweening;
using Alice.Data.Shop;

namespace Alice.View.Shop
{
	public class ItemShopAgeInputPopUpPartsView : PopupView
	{
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			base.Show(container, action);
		}

        public class InitialData
        {   
            public InitialData(){}
        }
    }
}
