/*
 * Serializable containers for the order-check settings: CheckOrderSetting wraps one CheckOrder
 * holding integer frequency and times values.
 */
using AG.Model;
using Boomlagoon.JSON;
using System;
using UnityEngine;

namespace AG.Net
{
	/// <summary>
	/// コインの注文番号確認用API
	/// </summary>
	[Serializable]
	public class CheckOrderSetting
	{
		public CheckOrder checkOrder;
	}

	/// <summary>
	/// チェックオーダー
	/// </summary>
	[Serializable]
	public class CheckOrder
	{
		public int frequency;
		public int times;
	}
}
