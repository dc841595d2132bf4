/*
 * Animates a skill card's cooldown with one coroutine: a translucent black filter image shrinks by
 * its measured height over the cooldown minus 0.25 seconds, turns white and fades in and out over
 * the last 0.25 seconds, then returns to the idle state before the optional callback runs. Start
 * fetches the RectTransform and height every phase uses, so the effect needs Start to have run.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// スキルカードのクールダウンエフェクト表示View
	/// </summary>
	public class SkillCardCoolTimeEffectView : MonoBehaviour
	{
		#region 定数
		// 点滅開始前のシェーダー演出時間
		private const float exceCoolTimeEffect	 		= 0.05f;
		// 点滅時間
		private const float flashTime 					= 0.2f;
		// 明滅開始までの開始角度
		private const float shineStartAngle 			= 180f;
		// 元の色
		private readonly Color filterBlackColor			= new Color(0, 0, 0, 0.5f);
		// 白色
		private readonly Color filterWhiteColor			= new Color(1, 1, 1, 1f);
		#endregion

		#region インスペクターからの設定
		/// <summary>
		/// カードから下に落ちる白色のシェーダーのゲームオブジェクト
		/// </summary>
		[SerializeField]
		private GameObject coolTimeEffectParts = null;

		/// <summary>
		/// カードに表示する黒い色合いのImage
		/// </summary>
		[SerializeField]
		private Image colorFilterImage = null;

		/// <summary>
		/// 丸いたまのゲームオブジェクト
		/// </summary>
		[SerializeField]
		private GameObject lightLineImage = null;
		#endregion

		#region メンバ変数
		/// <summary>
		/// 調整で使うフィルター画像の高さ
		/// </summary>
		private float filterHeight;

		/// <summary>
		/// フィルター画像のサイズ
		/// </summary>
		private RectTransform filterImageRect;
		#endregion

		#region Unity メッセージ
		private void Start()
		{
			InitializeSkillCardCoolTimeEffect();
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 初期化
		/// </summary>
		private void InitializeSkillCardCoolTimeEffect()
		{
			// 調整に使うフィルター画像の高さを取得
			filterImageRect = colorFilterImage.GetComponent<RectTransform>();
			// Read before the reset below zeroes sizeDelta, so it is the height as laid out at
			// Start, and the shrink phase removes exactly this much.
			filterHeight = filterImageRect.rect.height;

			// リセット
			ResetSkillCardCoolTimeEffect();
		}

		/// <summary>
		/// リセット
		/// </summary>
		public void ResetSkillCardCoolTimeEffect()
		{
			// 各パーツを非表示
			coolTimeEffectParts.SetActive(false);

			// 黒フィルターの色に戻す
			colorFilterImage.color = filterBlackColor; 

			// 下に落ちるシェーダーを非表示
			coolTimeEffectParts.SetActive(false);

			// フィルター画像のサイズを元の大きさに戻す
			filterImageRect.sizeDelta = Vector2.zero;
		}

		/// <summary>
		/// クールタイム実行
		/// </summary>
		/// <param name="coolTime">カードのクールタイム</param>
		/// <param name="onFinish">完了時に呼ぶメソッド</param>
		public void ExecuteSkillCardCoolTimeEffect(float coolTime, Action onFinish)
		{
			// Only this object's own active flag is checked; when it is off, nothing animates and
			// onFinish is not called.
			if(this.gameObject.activeSelf == false)
			{
				return;
			}

			StartCoroutine(SkillCardCoolTimeEffect(coolTime, onFinish));
		}

		/// <summary>
		/// クールタイム演出実行
		/// </summary>
		/// <param name="coolTime">カードのクールタイム</param>
		/// <param name="onFinish">完了時に呼ぶメソッド</param>
		/// <returns>調整用コルーチン</returns>
		private IEnumerator SkillCardCoolTimeEffect(float coolTime, Action onFinish)
		{
			// The two flash loops take 0.05 s and 0.2 s after the shrink, so dampingTime is
			// positive only when coolTime exceeds 0.25; coolTime 3 gives 2.75.
			var flashTimeA = exceCoolTimeEffect;
			var flashTimeB = flashTime;
			// 影が昇っていくエフェクトの表示時間
			var dampingTime = coolTime - (flashTimeA + flashTimeB);
			bool isLoop = true;
			var remainTime 	= 0f;

			// エフェクトパーツを表示
			coolTimeEffectParts.SetActive(true);
			lightLineImage.SetActive(true);

			// 半透明の黒色に変更
			colorFilterImage.color = filterBlackColor; 

			// エフェクトパーツ進行方向にフィルター画像の高さがピッタリと付いてくるようにdampingFactorを求めます
			filterImageRect.sizeDelta = Vector2.zero;
			// Height removed per second: a 110-unit filter over 2.75 s gives 40.
			var dampingFactor = this.filterHeight / dampingTime;
			// Shadows the field: this.filterHeight keeps the total, while this local holds the
			// amount removed so far.
			var filterHeight = this.filterHeight;

			remainTime = dampingTime;
			isLoop = true;
			while(isLoop)
			{
				remainTime -= Time.deltaTime;

				// 指定時間を経過したら終了する
				if(0 >= remainTime)
				{
					// Clamping lands the last frame on exactly the full height rather than
					// overshooting.
					remainTime = 0;
					isLoop = false;
				}

				// フィルター画像の高さを調整する
				filterHeight = this.filterHeight - remainTime * dampingFactor;
				var targetSize = filterImageRect.sizeDelta;
				// With 1.375 s left, 110 - 1.375 * 40 = 55, so sizeDelta.y is -55; at zero
				// remaining it reaches -110.
				targetSize.y = -filterHeight;
				filterImageRect.sizeDelta = targetSize;

				yield return null;
			}

			// 横に流れるエフェクトパーツを非表示にする
			lightLineImage.SetActive(false);

			// 2回、キラっとするので、色とサイズを初期化します
			colorFilterImage.color = filterWhiteColor;
			filterImageRect.sizeDelta = Vector2.zero;

			// 点滅の進行速度を求めます
			var targetAngle = shineStartAngle;
			// 720 degrees per second over both loops; angle carries over between them, so together
			// they trace one half sine: about 36 degrees, alpha 0.59, after the first loop, alpha
			// 1 at 90 degrees during the second, and near 0 at 180.
			var shineFactor = targetAngle / (flashTimeA + flashTimeB);
			double angle = 0;
			double sinValue = 0;
			var alpha = 0f;

			// 最初のキラっとエフェクトの処理
			remainTime = flashTimeA;
			isLoop = true;
			while(isLoop)
			{
				remainTime -= Time.deltaTime;
				
				// 指定時間を経過したら終了する
				if(0 >= remainTime)
				{
					remainTime = 0;
					isLoop = false;
				}

				// アルファ値を表現
				angle += shineFactor * Time.deltaTime;
				sinValue = Math.Sin(angle * (Math.PI / 180));
				alpha = (float)(1.0f * sinValue);
				var targetColor = colorFilterImage.color;
				targetColor.a = alpha;
				colorFilterImage.color = targetColor;

				yield return null;
			}

			// 2回目のキラっとエフェクトの処理
			remainTime = flashTimeB;
			isLoop = true;
			while(isLoop)
			{
				remainTime -= Time.deltaTime;
				
				// 指定時間を経過したら終了する
				if(0 >= remainTime)
				{
					remainTime = 0;
					isLoop = false;
				}

				// アルファ値を表現
				angle += shineFactor * Time.deltaTime;
				sinValue = Math.Sin(angle * (Math.PI / 180));
				alpha = (float)(1.0f * sinValue);
				var targetColor = colorFilterImage.color;
				targetColor.a = alpha;
				colorFilterImage.color = targetColor;

				yield return null;
			}

			// Restores the black filter, zero sizeDelta and hidden parts before onFinish runs;
			// lightLineImage was already hidden after the shrink.
			ResetSkillCardCoolTimeEffect();

			if(onFinish != null)
			{
				onFinish();
			}
		}
		#endregion
	}
}
