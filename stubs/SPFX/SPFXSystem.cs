// Stand-in for the SPFX effect runtime (native plugin; no registry serves it): keeps the billboard
// camera stack and draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SPFX
{
	//============================================================================================
	/*!	@brief	Draw layers an SPFX camera renders.
	*/
	public enum eDrawLayer
	{
		Default = 0,
		Camera,
	}

	//============================================================================================
	/*!	@brief	Debug information drawn over the effects; DrawID is the last one.
	*/
	public enum eDebugInfoType
	{
		None = 0,
		DrawID,
	}

	//============================================================================================
	/*!	@brief	Entry points of the SPFX runtime used by the cameras.
	*/
	public static class SPFXSystem
	{
		private static readonly List<Camera> BillboardCameras = new List<Camera>();

		public static bool IsInitialized { get; private set; }

		/// <summary>Camera that billboards face: the last one pushed, or null.</summary>
		public static Camera BillboardCamera
		{
			get { return BillboardCameras.Count > 0 ? BillboardCameras[BillboardCameras.Count - 1] : null; }
		}

		public static void Initialize()
		{
			IsInitialized = true;
		}

		public static void PushBillboardCamera( Camera camera )
		{
			BillboardCameras.Add( camera );
		}

		public static void PopBillboardCamera( Camera camera )
		{
			var index = BillboardCameras.LastIndexOf( camera );
			if ( index >= 0 )
				BillboardCameras.RemoveAt( index );
		}

		/// <summary>Nothing is rendered outside the engine.</summary>
		public static void RenderingAll( Camera camera, Light light, IntPtr colorTexture, IntPtr depthTexture, bool reverseH,
			eDrawLayer[] drawLayers, eDebugInfoType debugInfoType, bool projectionMap, float sceneLightScale, float sceneAmbientScale )
		{
		}
	}
}
