/*
 * Wraps a Slider found on the same GameObject together with a label that shows its value as a
 * whole-number percentage. The slider is looked up lazily on first access and then cached, and all
 * members go through that lookup.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Option
{
	public class SoundSettingSliderView : MonoBehaviour {

		Slider settingSlider = null;
		
		[SerializeField]
		Text settingValueText;

		public float SliderValue {
			get { return GetSettingSlider().value; }
			set { GetSettingSlider().value = value; }
		}
		
		/// <summary>
		/// スライダーのコンポーネントを取得する
		/// </summary>
		/// <returns></returns>
		Slider GetSettingSlider() 
		{
			// Plain reference check: only calls made while the field is still unassigned look the
			// component up.
			if(object.ReferenceEquals(null,settingSlider)) {
				settingSlider = GetComponent<Slider>();
			}
			return settingSlider;
		}
		
		/// <summary>
		/// スライダーの値変更時の処理
		/// </summary>
		public float OnSliderValueChanged() 
		{
			float value = GetSettingSlider().value;
			// Scales to a percent with no decimals, e.g. 0.756 becomes 75.6 and is shown as "76".
			settingValueText.text = ((value) * 100).ToString("0");
			return value;
		}
		
		/// <summary>
		/// スライダーの値セットメソッド
		/// </summary>
		/// <param name="value"></param>
		public void SetSliderValue(float value)
		{
			GetSettingSlider().value = value;
		}
	}
}
