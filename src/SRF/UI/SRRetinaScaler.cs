using SRF;
using UnityEngine;
using UnityEngine.UI;

namespace SRF.UI
{
	/// <summary>
	/// Component which makes all UI within canvas scale with a retina display.
	/// </summary>
	[RequireComponent(typeof(CanvasScaler))]
	[AddComponentMenu("SRF/UI/Retina Scaler")]
	public class SRRetinaScaler : SRMonoBehaviour
	{
		public int ThresholdDpi
		{
			get { return _thresholdDpi; }
		}

		public float RetinaScale
		{
			get { return _retinaScale; }
		}
		
		[SerializeField]
		private float _retinaScale = 2;

		[SerializeField]
		private int _thresholdDpi = 250;

		private void Start()
		{
			// Screen.dpi is 0 when the platform cannot report it, so an unknown density leaves the
			// scaler as configured.
			float dpi = UnityEngine.Screen.dpi;

			// If the DPI is above the threshold, use the retina scaling
			if (dpi > 0 && dpi > ThresholdDpi)
			{
				var scaler = GetComponent<CanvasScaler>();

				// scaleFactor only applies in ConstantPixelSize mode; a value of 2 draws each UI
				// unit as two pixels.
				scaler.uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;
				scaler.scaleFactor = RetinaScale;
			}
		}
	}
}
