/*
 * Two components keep objects aligned across two cameras each frame: FollowSprite pins a UI
 * element's anchors to a sprite's viewport position, and FollowUI moves this object to the world
 * point that the sprite camera sees behind a UI element's center.
 */
using UnityEngine;
using UniRx;
using RenvaNix.Core.Extension;

namespace RenvaNix.Core.Render
{
	/// <summary>
	/// Keeps a UI element on the screen position of a sprite
	/// </summary>
	public class FollowSprite : MonoBehaviour 
	{
		#pragma warning disable

		[SerializeField]
		private SpriteRenderer followee;

		[SerializeField]
		private Camera spriteCamera;

		#pragma warning restore

		void Update()
		{
			var viewportPosition = this.spriteCamera.WorldToViewportPoint(this.followee.transform.position);
			var tr = this.transform as RectTransform;
			// Viewport coordinates run 0 to 1, as anchors do within the parent rect, so equal min
			// and max put the anchor on the sprite when the parent spans the view.
			tr.anchorMax = viewportPosition;
			tr.anchorMin = viewportPosition;
		}
	}

	public class FollowUI : MonoBehaviour 
	{
		#pragma warning disable

		[SerializeField]
		private UnityEngine.EventSystems.UIBehaviour followee;

		[SerializeField]
		private Camera uiCamera;

		[SerializeField]
		private Camera spriteCamera;

		#pragma warning restore

		private void Update()
		{

			var followeeRectTr = this.followee.transform as RectTransform;
			var followeePos = followeeRectTr.TransformPoint(followeeRectTr.rect.center);

			var followeeViewportPos = this.uiCamera.WorldToViewportPoint(followeePos);
			// The viewport z is the depth from the UI camera and is reused as the distance from
			// the sprite camera.
			var worldPosition = this.spriteCamera.ViewportToWorldPoint(followeeViewportPos);
			this.transform.position = worldPosition;
		}
	}
}
