/*
 * Hooks SPFX rendering onto a Unity camera. After the camera draws its geometry, OnPostRender
 * passes the camera, light, flip flag, layer table, debug mode and light scales to
 * SPFXSystem.RenderingAll, with zero native texture pointers. Awake caches the Camera before
 * OnEnable may register it as a billboard camera, and Start initializes SPFXSystem.
 */
using System;
using UnityEngine;

namespace SPFX
{
	//============================================================================================
	/*!	@brief	This component is a helper class that controls camera that renders SPFX.
	*/
	public class SPFXCamera : MonoBehaviour
	{
		protected	SPFXCamera()	{ }

		private	Camera			RefCamera;

		//============================================================================================
		// Public properties.

		public	Light			TargetLight		= null;
		public eDebugInfoType	DebugInfoType	= eDebugInfoType.None;

		/// <summary>
		/// Snapshot of RequireBillboardCamera taken in OnEnable, so OnDisable pops the camera only
		/// if it was pushed, even if the public flag changed while enabled.
		/// </summary>
		private	bool			RequiredBillboardCamera;
		public	bool			RequireBillboardCamera;
		public	bool			ReverseH		= false;

		//============================================================================================
		// Public functions.
		public void DebugDrawTypePrev()
		{
			if ( this.DebugInfoType != eDebugInfoType.None )
				this.DebugInfoType --;
		}
		public void DebugDrawTypeNext()
		{
			// Stepping stops at DrawID, the last debug mode reachable here; Prev stops at None.
			if ( (int)this.DebugInfoType < (int)eDebugInfoType.DrawID )
				this.DebugInfoType ++;
		}

		// ↓Unity implementations.
		//--------------------------------------------------------------------------------------------

		void OnEnable()
		{
			RequiredBillboardCamera = RequireBillboardCamera;
			if ( RequiredBillboardCamera )
			{
				SPFXSystem.PushBillboardCamera( this.RefCamera );
			}
		}

		void OnDisable()
		{
			if ( RequiredBillboardCamera )
			{
				SPFXSystem.PopBillboardCamera( this.RefCamera );
			}
		}

		void Awake()
		{
			this.RefCamera	= this.gameObject.GetComponent<Camera>();
		}

		void Start()
		{
			SPFXSystem.Initialize();
		}

		// called right after rendering geometry
		void OnPostRender()
		{
			SPFXSystem.RenderingAll( this.RefCamera, TargetLight, IntPtr.Zero, IntPtr.Zero, ReverseH, DrawLayerTable, DebugInfoType, false, SceneLightScale, SceneAmbientScale );
		}

		//============================================================================================
		// Public properties.

		[Range(0,1)]
		public	float	SceneLightScale			= 1.0f;
		[Range(0,1)]
		public	float	SceneAmbientScale		= 1.0f;
		/// <summary>
		/// Layers drawn in the single post-render pass; defaults to the Camera layer only.
		/// </summary>
		public	eDrawLayer[]	DrawLayerTable		= new eDrawLayer[]{ eDrawLayer.Camera };
	}
}
