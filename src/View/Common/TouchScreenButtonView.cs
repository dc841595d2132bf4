/*
 * Slides a battle screen's view sideways by a Direction value: arrow clicks combine the current
 * and requested directions, then DOTween moves the status UI to x -750 times the result and, when
 * a SceneCameraRoot root object exists in the loaded GvgBattlePlay scene, the camera root to 16
 * times it. Each public slide or reset reports the new direction to IGvgBattleUiEventHandler
 * components on BaseController.Instance's object, and Update refreshes the arrow icons while
 * arrows are visible.
 */
using Alice.Controller.Common;
using Alice.Config;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.GvgBattle;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// 画面切り替えのボタンView
	/// </summary>
	public class TouchScreenButtonView : MonoBehaviour
	{
		#region 定数
		private const float cameraMoveStartLimit = 70f;
		#endregion

		#region インスペクターからの設定
		[SerializeField]
		private Button screenTouchAreaButton 			= null; // 画面全体のタッチボタン

		[SerializeField]
		private GameObject statusUiView					= null;	// UIオブジェクト

		/// <summary>
		/// Not serialized: found by name once in Start, so if the scene is not loaded then it stays
		/// null and every camera move is skipped.
		/// </summary>
		private GameObject stageCameraRoot				= null; 

		[SerializeField]
		private GvgBattleUiManager gvgBattleUiManager	= null;	// バトルUI

		[SerializeField]
		private GameObject rightButton					= null;	// 右ボタン

		[SerializeField]
		private GameObject leftButton					= null;	// 左ボタン

		[SerializeField]
		private GameObject backLineIcon					= null;	// 配置ラインアイコン

		[SerializeField]
		private Image touchScreenButtonImage			= null;	// 中央に戻るボタンのImage
		#endregion

		#region プロパティ
		/// <summary>
		/// 中央に戻るボタンのImage
		/// </summary>
		public Image TouchScreenButtonImage
		{
			get { return touchScreenButtonImage; }
		}

		/// <summary>
		/// 画面方向
		/// </summary>
		public Direction ScreenDirection
		{
			get { return direction; }
		}
		#endregion

		#region メンバ変数
		/// <summary>
		/// 矢印ボタンを表示するか
		/// </summary>
		private bool ArrowButtonVisible = true;

		/// <summary>
		/// スワイプ中ですか？
		/// </summary>
		public bool isSwipe;

		/// <summary>
		/// 移動中ですか？
		/// </summary>
		public bool isMoving;

		/// <summary>
		///  UI初期位置格納用
		/// </summary>
		private Vector3 startPositionUiview;

		/// <summary>
		/// カメラ初期位置格納用
		/// </summary>
		private Vector3 startPositionCamera;

		/// <summary>
		/// 画面の視点位置
		/// </summary>
		private Direction direction;

		/// <summary>
		/// ポインタの下にあるステータス親ボタンのゲームオブジェクト
		/// </summary>
		private GameObject pointerOverStatusParts;
		#endregion

		#region Unity メッセージ
		private void Start()
		{
			this.stageCameraRoot = GetStageCameraRoot();
			if(this.stageCameraRoot != null)
			{
				this.startPositionCamera = this.stageCameraRoot.transform.position;
			}
			this.startPositionUiview = statusUiView.transform.localPosition;
		}

		private void Update()
		{
			if(ArrowButtonVisible)
			{
				ArrowCheck();
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 矢印が表示の時、画面方向に合わせて更新する
		/// </summary>
		private void ArrowCheck()
		{
			// Rewritten every frame, so a new direction shows without an explicit call; an
			// unlisted value leaves the objects as they are.
			switch(direction)
			{
			case Direction.Right:
				backLineIcon.SetActive(false);
				rightButton.SetActive(true);
				leftButton.SetActive(false);
				break;
			case Direction.Center:
				backLineIcon.SetActive(true);
				rightButton.SetActive(true);
				leftButton.SetActive(true);
				break;
			case Direction.Left:
				backLineIcon.SetActive(true);
				rightButton.SetActive(false);
				leftButton.SetActive(true);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// 矢印を表示するか
		/// </summary>
		/// <param name="visible">表示 = true/非表示 = false</param>
		public void ArrowButtonVisibleChange(bool visible)
		{
			// 矢印
			ArrowButtonVisible = visible;
			Debug.Log("ArrowButtonVisibleChange : hide");
			rightButton.SetActive(ArrowButtonVisible);
			leftButton.SetActive(ArrowButtonVisible);
		}

		/// <summary>
		/// 中心にスライドする
		/// </summary>
		public void SlideToCenterPos()
		{
			// isMoving follows only the UI tween; the camera tween runs the same 0.2 s with no
			// completion handler.
			this.isMoving = true;

			// UI移動
			statusUiView.transform.DOLocalMoveX(0, 0.2f).SetEase(Ease.InOutCubic).OnComplete
			(
				() => 
				{
					this.isMoving = false;
					direction = Direction.Center;
				}
			);

			// カメラ移動
			if(this.stageCameraRoot != null)
			{
				this.stageCameraRoot.transform.DOMoveX(0, 0.2f).SetEase(Ease.InOutCubic);
			}
			// Set now as well as on completion, so the notification below already reports Center
			// while the slide runs.
			direction = Direction.Center;
			this.SetScreenDirection();
		}

		/// <summary>
		/// スライドボタンがクリックされた時
		/// </summary>
		/// <param name="dir">スライド方向</param>
		public void SlideButtonClicked(Direction dir)
		{
			// Read before the update. The new value is the sum of current and requested values,
			// halved with truncating integer division when its magnitude is 2 or more: sums 1, 2,
			// -2 and 3 give 1, 1, -1 and 1, so values within -1..1 stay there. Tweens start
			// whenever the request differed, even if the result is unchanged.
			var isDirectionChanged = direction != dir;
			// 方向を更新
			direction = (Direction)((Mathf.Abs((int)direction + (int)dir) >= 2)? ((int)direction + (int)dir) / 2 : ((int)direction + (int)dir));
			this.SetScreenDirection();

			if(isDirectionChanged)
			{
				this.isMoving = true;

				// A value of 1 sends the UI to local x -750 and the camera root to world x 16; -1
				// mirrors both.
				statusUiView.transform.DOLocalMoveX(-750f * (int)direction, 0.2f).SetEase(Ease.InOutCubic).OnComplete
				(
					() => 
					{
						this.isMoving = false;
						// This class clears isSwipe only in this completion, so when no tween
						// starts the flag is left as it was.
						this.isSwipe = false;
					}
				);

				if(this.stageCameraRoot != null)
				{
					this.stageCameraRoot.transform.DOMoveX(16f * (int)direction, 0.2f).SetEase(Ease.InOutCubic);
				}
			}
	
		}

		/// <summary>
		/// 初期位置に戻す
		/// </summary>
		public void PositionReset()
		{
			statusUiView.transform.localPosition = this.startPositionUiview;
			// As in the slide methods, the camera is moved only when a SceneCameraRoot exists.
			if(this.stageCameraRoot != null)
			{
				this.stageCameraRoot.transform.position = this.startPositionCamera;
			}

			// 初期化
			direction = Direction.Center;
			this.SetScreenDirection();
		}

		/// <summary>
		/// 画面の視点を通知
		/// </summary>
		private void SetScreenDirection()
		{
			// ExecuteEvents.Execute calls OnSetScreenDirection on each component of the
			// controller's object that implements the interface; the direction field is read when
			// the call runs.
			ExecuteEvents.Execute<IGvgBattleUiEventHandler>
			(target: BaseController.Instance.gameObject,
			 eventData: null,
			 functor: (controller, edata) => controller.OnSetScreenDirection(direction)
			);
		}

		/// <summary>
		/// ステージのカメラの親オブジェクトを取りにいく
		/// </summary>
		/// <returns>The stage camera root.</returns>
		private GameObject GetStageCameraRoot()
		{
			var sceneName = AppDefine.SceneType.GvgBattlePlay.ToString();
			// Only a loaded GvgBattlePlay scene is searched; the first root object named
			// SceneCameraRoot wins, and null disables camera moves.
			if (SceneManager.GetSceneByName (sceneName).isLoaded) 
			{
				GameObject[] rootObjects = SceneManager.GetSceneByName (sceneName).GetRootGameObjects ();
				if (rootObjects.Length > 0) 
				{
					for (var i = 0; i < rootObjects.Length; i++) 
					{
						if(rootObjects[i].name == "SceneCameraRoot")
						{
							return rootObjects[i];
						}
					}
				}
				return null;
			}
			return null;
		}
		#endregion
	}
}
