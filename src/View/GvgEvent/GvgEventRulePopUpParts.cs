/*
 * Rules popup that ignores its data argument and just shows itself in the container; InitialData
 * carries no fields.
 */
using System;
using UnityEngine;
using Alice.Data.Gvg;
using Alice.View.Common;

namespace Alice.View.GvgEvent
{
    public class GvgEventRulePopUpParts : PopupView
    {
        public class InitialData
        {
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            this.DoShow(container, action);
        }
    }
}
