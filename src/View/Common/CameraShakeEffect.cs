using UnityEngine;
using DG.Tweening;
namespace Alice.View.Common
{
	/// <summary>
	/// Moves every camera by random offsets each tick, then puts them back at their saved
	/// positions.
	/// </summary>
	public class CameraShakeEffect : MonoBehaviour
	{
		private const float waitTime = 0;                                          	//初回発動までの時間
		private const float repeatRate = 0.01f;                                       //繰り返し間隔
		[SerializeField] private float shakeStrenght;                                //震えの強度
		[SerializeField] private float shakeLenght;                                  //震える時間
		private Vector3[] allCamerasOriginalPosition;		//カメラの初期位置

		/// <summary>ここでカメラを震わせる。</summary>
		public void Shake(){
			//初期時に全部のカメラを取る
			if (IsInvoking (nameof (DoShake))) {
				Stop ();
			}
			if (object.ReferenceEquals (allCamerasOriginalPosition, null) || allCamerasOriginalPosition.Length < Camera.allCamerasCount) {
				// The array is sized from the current camera count whenever it is too small. Later
				// Shake and Stop calls index it in the same order.
				allCamerasOriginalPosition = new Vector3[ Camera.allCamerasCount ];
			}
			// カメラが登録順に並んでいるという前提なので注意
			int i = 0;
			foreach (Camera camera in Camera.allCameras) {
				allCamerasOriginalPosition [i++] = camera.transform.position;
			}
			// 繰り返す設定
			InvokeRepeating (nameof (DoShake), waitTime, repeatRate);

			// 終了処理
			Invoke (nameof (Stop), shakeLenght);
		}

		/// <summary>
		/// カメラを震わせる処理
		/// </summary>
		void DoShake ()
		{
			// 値が設定されていなかったら処理無し
			if( shakeLenght <= 0 ) return;

			// Random.value is in [0,1], so the offset is in [-shakeStrenght, shakeStrenght]. For
			// example, 0.5 gives a range from -0.5 to 0.5. Offsets add up from tick to tick, and
			// only Stop restores the positions.
			float x = UnityEngine.Random.value * shakeStrenght * 2 - shakeStrenght;
			float y = UnityEngine.Random.value * shakeStrenght * 2 - shakeStrenght;
			foreach(Camera camera in Camera.allCameras){
				Vector3 cameraPosition = camera.transform.position;
				cameraPosition.x += x;
				cameraPosition.y += y;

				camera.transform.position= cameraPosition;
			}
		}

		/// <summary>カメラが震えるのを止める。</summary>
		public void Stop ()
		{
			// Cancelling Stop as well lets an early manual stop clear the timed stop that is still
			// pending.
			CancelInvoke (nameof(DoShake));
			CancelInvoke (nameof(Stop));
			// カメラが登録順に並んでいるという前提なので注意
			int i = 0;
			foreach (Camera camera in Camera.allCameras) {
				camera.transform.position = allCamerasOriginalPosition [i++];
			}
		}
	}
}
