/*
 * Shows an enemy Spine character inside UI by asking EnemySpineParts to build it, then, in the
 * completion callback, moving it onto the parent's layer, the given sorting layer, and the
 * serialized position and scale. The EnemySpineManager handed back by that callback is stored and
 * is what every later accessor reads, so GetShaderMaterial, SetShaderMaterialColor,
 * SetChildrenLayer and SetSortingLayerAndOrder only work once SetUI's callback has run. Disabling
 * the component destroys the built children.
 */
using Alice.Controller.Common;
using Alice.Manager.Common;
using Alice.Model.Card;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace Alice.View.Common
{
	public class EnemySpineShaderView : MonoBehaviour
	{
		/// <summary>
		/// Sorting order for the skeleton mesh; the shadow is placed one below it at 9 so it draws
		/// behind the body.
		/// </summary>
		private const int spineLSortingLayer = 10;

		private const string objectName = "enemy_spine_prefab";

		private const string shaderColorPropertyName = "_Color";

		[SerializeField] private EnemySpineParts enemySpineParts;

		[SerializeField] private Vector2 spinePosition;

		[SerializeField] private Vector2 spineScale;

		[SerializeField] private bool maskMaterialSet;

		private EnemySpineManager enemySpineManager;

		public EnemySpineManager EnemySpineManager
		{
			get { return enemySpineManager; }
		}

		public void SetUI(
			CardMstModel cardMstModel,
			string spineUILayer,
			System.Action callback = null,
			bool mustDestroyOnDisable = true
		)
		{
			// maskMaterialSet picks the masked skeleton shader, so the character can be clipped by
			// a UI mask.
			var enemySpineShaderType = maskMaterialSet
				? EnemySpineShader.SkeletonMask
				: EnemySpineShader.Skeleton;
			enemySpineParts.Setup(
				cardMstModel.Kind,
				cardMstModel.KindDetail,
				(int)cardMstModel.Attribute,
				cardMstModel.ModeType,
				(Alice.Model.Card.CardRefineRarity)cardMstModel.Rarity,
				false,
				false,
				enemySpineShaderType,
				enemySpineManager =>
				{
					// Stored before any of the setup helpers below, because each of them reads
					// this field.
					this.enemySpineManager = enemySpineManager;

					// 調整必要な情報を説明

					// 変更箇所1 : UI塀で一番上に持ってくるため、Overlay塀にlayer変更 
					SetChildrenLayer(transform.parent.gameObject.layer);

					// 変更箇所2 : 一番上のSortingLayerに彩るためにlayer変更 
					SetSortingLayerAndOrder(spineUILayer, spineLSortingLayer);

					// 調整しなければいけなかった部分
					// 変更箇所3 : 
					if (cardMstModel.Kind == 12)
					{
						// This overwrites the serialized field, so the 75 by 75 scale stays on
						// this component for any later SetUI call, whatever the kind of the next
						// card.
						spineScale = new Vector2(75, 75);
					}

					// Position and scale are applied to the animator's parent rather than the
					// animator itself.
					SetTransform(enemySpineManager.SkeletonAnimator.transform.parent);

					// 影
					SetShadow(spineUILayer, 9);

					// Heirarchy上のタグ付け
					SetName();

					// The caller's callback runs last, after layer, sorting, transform, shadow and
					// name are all set.
					if (!ReferenceEquals(callback, null))
					{
						callback();
					}
				},
				mustDestroyOnDisable
			);
		}

		private void SetShadow(string sortingLayerName, int orderInLayer)
		{
			enemySpineManager.ShadowSpriteRenderer.sortingLayerName = sortingLayerName;
			enemySpineManager.ShadowSpriteRenderer.sortingOrder = orderInLayer;
		}

		private void SetTransform(Transform t)
		{
			t.localPosition = spinePosition;
			t.localScale = spineScale;
		}

		private void SetName()
		{
			// Renames the manager's parent object, which makes the built instance easy to find in
			// the hierarchy.
			enemySpineManager.transform.parent.gameObject.name = objectName;
		}

		public void SetChildrenLayer(int layer)
		{
			enemySpineManager.gameObject.layer = layer;
			enemySpineManager.ShadowObject.layer = layer;
			enemySpineManager.SkeletonAnimator.gameObject.layer = layer;
		}

		public void SetSortingLayerAndOrder(string sortingLayerName, int orderInLayer)
		{
			enemySpineManager.MeshRenderer.sortingLayerName = sortingLayerName;
			enemySpineManager.MeshRenderer.sortingOrder = orderInLayer;
		}

		public Material GetShaderMaterial()
		{
			return enemySpineManager.Material;
		}

		public void SetShaderMaterialColor(Color spineMaterialColor)
		{
			enemySpineManager.Material.SetColor(shaderColorPropertyName, spineMaterialColor);
		}

		private void OnDisable()
		{
			DestroySpine();
		}

		private void DestroySpine()
		{
			// Unity's Destroy is deferred to the end of the frame, so destroying children while
			// iterating the transform does not disturb the loop.
			foreach (Transform childTransform in enemySpineParts.transform)
			{
				var childObject = childTransform.gameObject;
				Destroy(childObject);
				childObject = null;
			}
		}

		public void DestroySpineAndStopCoroutine()
		{
			DestroySpine();
			// Stopping the creation coroutine as well keeps a build still in progress from adding
			// a new spine after the old one is cleared.
			enemySpineParts.StopCreateEnemyCoroutine();
		}
	}
}
