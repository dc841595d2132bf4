using System.Collections.Generic;
using System.Linq;
using Alice.Model.Mst;
using Alice.View.Tips;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// Canvas in the Common scene that blocks input while any mask is up, and holds the loading
	/// circle, the tips shown while loading and the download gauge.
	/// </summary>
	public class EventMaskCanvas : BaseCanvas<EventMaskCanvas>
	{
		[SerializeField] private GameObject maskObj;				// 入力を遮る全画面マスク
		[SerializeField] private Image maskImage;					// マスクの色
		[SerializeField] private GameObject loadingCircle;			// ローディングサークル
		[SerializeField] private GameObject tipsObj;				// 豆知識の表示枠
		[SerializeField] private TipsView tipsView;					// 豆知識
		[SerializeField] private GameObject processObj;				// ローディング中のゲート
		[SerializeField] private GameObject gaugeObj;				// ゲージ枠
		[SerializeField] private Image gaugeImage;					// ゲージ
		[SerializeField] private Text gaugeText;					// ゲージの割合
		[SerializeField] private Text loadingHintText;				// ヒント文言
		[SerializeField] private Text tsText;						// 接続状況の文言
		[SerializeField] private GameObject normalLoadingImage;		// 通常のロード画像
		[SerializeField] private GameObject movieLoadingImage;		// 動画のロード画像

		private readonly HashSet<MaskType> masks = new HashSet<MaskType>();
		private List<TipsMstModel> tipsMstModelList = new List<TipsMstModel>();
		private int totalLoadingCount = 1;
		private int loadingIndex;
		private int gaugeMax;
		private int gaugeCount;

		/// <summary>
		/// Masks that show the loading circle on their own.
		/// </summary>
		private static readonly MaskType[] loadingMaskTypes =
		{
			MaskType.Api,
			MaskType.Transition,
			MaskType.Retry,
			MaskType.Paying,
		};

		/// <summary>
		/// Sets the tips the Tips mask picks from (none until this is called).
		/// </summary>
		public void Init(IEnumerable<TipsMstModel> tipsMstModelList)
		{
			this.tipsMstModelList = tipsMstModelList.ToList();
		}

		/// <summary>
		/// Colors the loading texts; htmlColor is like "#e0d8cb".
		/// </summary>
		public void SetLoadingTextColor(string htmlColor)
		{
			Color color;
			if (!ColorUtility.TryParseHtmlString(htmlColor, out color))
			{
				return;
			}
			if (loadingHintText != null)
			{
				loadingHintText.color = color;
			}
			if (gaugeText != null)
			{
				gaugeText.color = color;
			}
		}

		public void SetGaugeLoadingNumTextColor(Color color)
		{
			if (gaugeText != null)
			{
				gaugeText.color = color;
			}
		}

		public void Show(MaskType maskType, TipsMstModel.TipsType tipsType = TipsMstModel.TipsType.Quest)
		{
			Show(maskType, false, tipsType);
		}

		/// <summary>
		/// Puts up the mask of maskType; isShowLoading shows the loading circle whatever the type.
		/// </summary>
		public void Show(MaskType maskType, bool isShowLoading, TipsMstModel.TipsType tipsType = TipsMstModel.TipsType.Quest)
		{
			masks.Add(maskType);
			if (maskType == MaskType.Tips)
			{
				ShowTips(tipsType);
			}
			if (loadingCircle != null && (isShowLoading || loadingMaskTypes.Contains(maskType)))
			{
				loadingCircle.SetActive(true);
			}
			Refresh();
		}

		public void Hide(MaskType maskType)
		{
			masks.Remove(maskType);
			if (maskType == MaskType.Tips && tipsObj != null)
			{
				tipsObj.SetActive(false);
			}
			Refresh();
		}

		/// <summary>
		/// Lifts every mask; the gauge and the loading gate stay as they are.
		/// </summary>
		public void HideAllMasks()
		{
			masks.Clear();
			if (tipsObj != null)
			{
				tipsObj.SetActive(false);
			}
			Refresh();
		}

		/// <summary>
		/// Lifts every mask and hides the loading gate, the gauge and the hint.
		/// </summary>
		public void HideAll()
		{
			HideAllMasks();
			HideProcess();
			HideGauge();
			SetLoadingHintText(string.Empty);
		}

		public bool IsLoading()
		{
			return (loadingCircle != null && loadingCircle.activeSelf) || (processObj != null && processObj.activeSelf);
		}

		public bool CheckIsMask()
		{
			return masks.Count > 0;
		}

		public void HideLoadingCircle()
		{
			if (loadingCircle != null)
			{
				loadingCircle.SetActive(false);
			}
		}

		/// <summary>
		/// Makes the mask visible (debug option) or clear.
		/// </summary>
		public void SetColor(bool isVisible)
		{
			if (maskImage != null)
			{
				maskImage.color = isVisible ? new Color(1f, 0f, 0f, 0.3f) : new Color(0f, 0f, 0f, 0f);
			}
		}

		public void ShowProcess()
		{
			if (processObj != null)
			{
				processObj.SetActive(true);
			}
		}

		public void HideProcess()
		{
			if (processObj != null)
			{
				processObj.SetActive(false);
			}
		}

		/// <summary>
		/// Sets how many loading steps the gauge covers.
		/// </summary>
		public void SetTotalLoadingCount(int count)
		{
			totalLoadingCount = count > 0 ? count : 1;
		}

		/// <summary>
		/// Moves the gauge to the start of loading step index (0 is the first); with no index, to
		/// the next step.
		/// </summary>
		public void TotalLoading(int index = -1)
		{
			loadingIndex = index < 0 ? loadingIndex + 1 : index;
			SetGauge(0, 1);
		}

		/// <summary>
		/// Starts the current step's gauge from empty, to be filled in max calls of ProgressGauge.
		/// </summary>
		public void InitializeGauge(int max)
		{
			gaugeMax = max;
			gaugeCount = 0;
			SetGauge(gaugeCount, gaugeMax);
		}

		public void ProgressGauge()
		{
			gaugeCount++;
			SetGauge(gaugeCount, gaugeMax);
		}

		public void ShowGauge(LoadingImageType loadingImageType = LoadingImageType.normal)
		{
			SetLoadingImage(loadingImageType);
			if (gaugeObj != null)
			{
				gaugeObj.SetActive(true);
			}
		}

		public void HideGauge()
		{
			if (gaugeObj != null)
			{
				gaugeObj.SetActive(false);
			}
		}

		public void SetLoadingImage(LoadingImageType loadingImageType)
		{
			if (normalLoadingImage != null)
			{
				normalLoadingImage.SetActive(loadingImageType == LoadingImageType.normal);
			}
			if (movieLoadingImage != null)
			{
				movieLoadingImage.SetActive(loadingImageType == LoadingImageType.movie);
			}
		}

		/// <summary>
		/// Shows current out of max of the current step as the gauge's fill and percentage.
		/// </summary>
		public void SetGauge(float current, float max)
		{
			float stepRate = max > 0f ? Mathf.Clamp01(current / max) : 0f;
			float rate = Mathf.Clamp01((loadingIndex + stepRate) / totalLoadingCount);
			if (gaugeImage != null)
			{
				gaugeImage.fillAmount = rate;
			}
			if (gaugeText != null)
			{
				gaugeText.text = string.Format("{0}%", (int)(rate * 100f));
			}
		}

		/// <summary>
		/// Shows a status line of the connection (test server builds).
		/// </summary>
		public void setTsText(string text)
		{
			if (tsText != null)
			{
				tsText.text = text;
			}
		}

		public void SetLoadingHintText(string text)
		{
			if (loadingHintText != null)
			{
				loadingHintText.text = text;
			}
		}

		/// <summary>
		/// Picks one tip of tipsType, weighted by its rate, and shows it.
		/// </summary>
		private void ShowTips(TipsMstModel.TipsType tipsType)
		{
			if (tipsObj != null)
			{
				tipsObj.SetActive(true);
			}
			if (tipsView == null)
			{
				return;
			}
			List<TipsMstModel> tipsList = tipsMstModelList.Where(tips => tips.TypeList.Contains(tipsType)).ToList();
			if (tipsList.Count == 0)
			{
				return;
			}
			int total = tipsList.Sum(tips => Mathf.Max(tips.Rate, 0));
			int value = total > 0 ? Random.Range(0, total) : 0;
			foreach (TipsMstModel tips in tipsList)
			{
				value -= Mathf.Max(tips.Rate, 0);
				if (value < 0 || total == 0)
				{
					tipsView.Init(tips);
					return;
				}
			}
		}

		private void Refresh()
		{
			bool isMask = masks.Count > 0;
			if (maskObj != null)
			{
				maskObj.SetActive(isMask);
			}
			if (!isMask)
			{
				HideLoadingCircle();
			}
		}
	}
}
