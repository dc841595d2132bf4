/*
 * Renders the camera offscreen so SPFX can draw in up to two passes with access to the scene's
 * color and depth. OnPreRender reallocates the render textures when the screen size changes, saves
 * the active buffers and redirects the camera into its textures. OnPostRender optionally copies
 * depth and color, calls SPFXSystem.RenderingAll for DrawLayersBefore and then DrawLayersAfter,
 * restores the saved buffers and blits the result back. The native texture pointers passed to
 * SPFXSystem come from RefreshRenderTextures, which depends on flags settled in Start. OnDestroy
 * releases the textures.
 */
using System;
using UnityEngine;

namespace SPFX
{
	//============================================================================================
	/*!	@brief	This component is a helper class that controls camera that renders SPFX.
	*/
	public class SPFXCameraEx : MonoBehaviour
	{
		protected SPFXCameraEx() { }

		//============================================================================================
		// Public properties.

		public	Light			TargetLight		= null;
		public eDebugInfoType	DebugInfoType	= eDebugInfoType.None;

		/// <summary>
		/// Snapshot of RequireBillboardCamera taken in OnEnable, so OnDisable pops only a camera
		/// that was actually pushed.
		/// </summary>
		private	bool			RequiredBillboardCamera;
		public	bool			RequireBillboardCamera;

		public	bool			ReverseH					= false;
		[Range(0,1)]
		public	float			SceneLightScale				= 1.0f;
		[Range(0,1)]
		public	float			SceneAmbientScale			= 1.0f;

		public	bool			EnableFramebufferFx			= false;
		public	bool			EnableDepthbufferFx			= false;
		public	bool			EnableProjectionMap			= false;

		public	eDrawLayer[]	DrawLayersBefore			= new eDrawLayer[]{ eDrawLayer.Default };
		/// <summary>
		/// Empty by default, so only one pass runs; a non-empty list adds a second pass that can
		/// read the copied color buffer.
		/// </summary>
		public	eDrawLayer[]	DrawLayersAfter				= new eDrawLayer[0];

		//============================================================================================
		// Public functions.

		public void DebugDrawTypePrev()
		{
			if ( this.DebugInfoType != eDebugInfoType.None )
				this.DebugInfoType --;
		}
		public void DebugDrawTypeNext()
		{
			if ( (int)this.DebugInfoType < (int)eDebugInfoType.DrawID )
				this.DebugInfoType ++;
		}

		// ↓Unity implementations.
		//--------------------------------------------------------------------------------------------

		void Awake()
		{
			this.RefCamera	= this.gameObject.GetComponent<Camera>();
		}

		void Start()
		{
			if ( EnableProjectionMap )
			{
				EnableDepthbufferFx	= EnableProjectionMap;
			}

			if ( EnableDepthbufferFx )
			{
				// Only iPhone players on OpenGL ES 2 or 3 copy depth into a separate
				// single-channel texture; otherwise the depth texture itself is passed to
				// SPFXSystem.
				if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
					switch ( SystemInfo.graphicsDeviceType ) {
					case UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2:
					case UnityEngine.Rendering.GraphicsDeviceType.OpenGLES3:
						EnableDepthBufferCopy	= true;
						break;
					}
				}
			}

			SPFXSystem.Initialize();
		}

		void OnEnable()
		{
			// -1 never matches a screen size, so the next OnPreRender rebuilds the render
			// textures.
			this.ActiveRT_SizeX		= -1;
			this.ActiveRT_SizeY		= -1;

			RequiredBillboardCamera = RequireBillboardCamera;
			if ( RequiredBillboardCamera )
			{
				SPFXSystem.PushBillboardCamera( this.RefCamera );
			}
		}

		void OnDisable()
		{
			this.ActiveRT_SizeX		= -1;
			this.ActiveRT_SizeY		= -1;

			if ( RequiredBillboardCamera )
			{
				SPFXSystem.PopBillboardCamera( this.RefCamera );
			}
		}

		void OnDestroy()
		{
			if ( ColorBufferTex != null )	{ ColorBufferTex.Release(); Destroy( ColorBufferTex ); }
			if ( DepthBufferTex != null )	{ DepthBufferTex.Release(); Destroy( DepthBufferTex ); }
			if ( ColorCopyBufferTex != null )	{ ColorCopyBufferTex.Release(); Destroy( ColorCopyBufferTex ); }
			if ( DepthCopyBufferTex != null )	{ DepthCopyBufferTex.Release(); Destroy( DepthCopyBufferTex ); }
		}

		// called before rendering geometry
		void OnPreRender()
		{
			// Compares against the last allocated size; rotating 1080x1920 to 1920x1080, for
			// example, triggers a rebuild, which also refreshes the native pointers.
			if ( ActiveRT_SizeX != Screen.width || ActiveRT_SizeY != Screen.height )
			{
				ActiveRT_SizeX	= Screen.width;
				ActiveRT_SizeY	= Screen.height;
				RefreshRenderTextures();
			}

			// Saved here and restored at the end of OnPostRender, so the camera and the active
			// target return to what they were before this camera rendered.
			BackupRT_Color	= Graphics.activeColorBuffer;
			BackupRT_Depth	= Graphics.activeDepthBuffer;

			this.RefCamera.SetTargetBuffers( ColorBufferTex.colorBuffer, DepthBufferTex.depthBuffer );
		}

		// called right after rendering geometry
		void OnPostRender()
		{
			// Blit changes the active render target, so each copy is followed by SetRenderTarget
			// back to the offscreen buffers before SPFX draws into them.
			if ( EnableDepthBufferCopy )
			{
				Graphics.Blit( DepthBufferTex, this.DepthCopyBufferTex, DepthCopyMaterial );
				Graphics.SetRenderTarget( ColorBufferTex.colorBuffer, DepthBufferTex.depthBuffer );
			}

			if ( DrawLayersBefore.Length > 0 )
			{
				// Debug info is suppressed here when a second pass follows, so it is drawn once,
				// in the last pass. No color pointer is passed because the color copy has not been
				// made yet.
				SPFXSystem.RenderingAll( this.RefCamera, TargetLight, System.IntPtr.Zero, m_DepthTexPtr, ReverseH, DrawLayersBefore, DrawLayersAfter.Length > 0 ? eDebugInfoType.None : DebugInfoType, EnableProjectionMap, SceneLightScale, SceneAmbientScale );
			}

			if ( DrawLayersAfter.Length > 0 )
			{
				if ( EnableFramebufferFx )
				{
					// The listed device types copy with ReverseColorCopyMaterial; all others use
					// ColorCopyMaterial.
					switch ( SystemInfo.graphicsDeviceType ) {
					case UnityEngine.Rendering.GraphicsDeviceType.Direct3D9:
					case UnityEngine.Rendering.GraphicsDeviceType.Direct3D11:
					case UnityEngine.Rendering.GraphicsDeviceType.PlayStation4:
					case UnityEngine.Rendering.GraphicsDeviceType.Metal:
					case UnityEngine.Rendering.GraphicsDeviceType.Direct3D12:
						Graphics.Blit( ColorBufferTex, ColorCopyBufferTex, ReverseColorCopyMaterial );
						break;
					default:
						Graphics.Blit( ColorBufferTex, ColorCopyBufferTex, ColorCopyMaterial );
						break;
					}
					Graphics.SetRenderTarget( ColorBufferTex.colorBuffer, DepthBufferTex.depthBuffer );
				}

				SPFXSystem.RenderingAll( this.RefCamera, TargetLight, m_ColorTexPtr, m_DepthTexPtr, ReverseH, DrawLayersAfter, DebugInfoType, EnableProjectionMap, SceneLightScale, SceneAmbientScale );
			}

			// Restores the saved targets and draws the offscreen color onto them with
			// ColorCopyMaterial, putting the result on the camera's original target.
			this.RefCamera.SetTargetBuffers( BackupRT_Color, BackupRT_Depth );
			Graphics.SetRenderTarget( BackupRT_Color, BackupRT_Depth );
			Graphics.Blit( ColorBufferTex, ColorCopyMaterial );
		}

		//============================================================================================
		// Public properties.

		public	Material	ColorCopyMaterial;
		public	Material	ReverseColorCopyMaterial;
		public	Material	DepthCopyMaterial;

		private bool		EnableDepthBufferCopy		= false;

		/// <summary>
		/// A positive value scales the render textures so their longer side equals it; zero or
		/// negative keeps the screen size.
		/// </summary>
		public	int			RTMaxResolution	= -1;


		//============================================================================================
		// Private properties.

		private	Camera			RefCamera;

		private	int				ActiveRT_SizeX				= -1;
		private	int				ActiveRT_SizeY				= -1;
		private	RenderTexture	ColorBufferTex				= null;
		private	RenderTexture	DepthBufferTex				= null;
		private	RenderTexture	ColorCopyBufferTex			= null;
		private	RenderTexture	DepthCopyBufferTex			= null;

		private	IntPtr			m_ColorTexPtr				= System.IntPtr.Zero;
		private	IntPtr			m_DepthTexPtr				= System.IntPtr.Zero;
		private	RenderBuffer	BackupRT_Color;
		private	RenderBuffer	BackupRT_Depth;

		//============================================================================================
		// Private functions.

		// Internal
		//--------------------------------------------------------------------------------------------

		private void RefreshRenderTextures()
		{
			int	sizeX	= ActiveRT_SizeX;
			int	sizeY	= ActiveRT_SizeY;
			if ( RTMaxResolution > 0 )
			{
				int	maxScreen	= Math.Max( sizeX, sizeY );
				// Integer scaling keeps the aspect: a 1920x1080 screen with RTMaxResolution 960
				// gives 1920*960/1920 = 960 by 1080*960/1920 = 540; a value above the screen size
				// enlarges instead.
				sizeX	= sizeX * RTMaxResolution / maxScreen;
				sizeY	= sizeY * RTMaxResolution / maxScreen;
			}

			// Old textures are released and destroyed before reallocation, so a resize does not
			// keep the previous GPU memory.
			if ( ColorBufferTex != null )	{ ColorBufferTex.Release(); Destroy( ColorBufferTex ); }
			if ( DepthBufferTex != null )	{ DepthBufferTex.Release(); Destroy( DepthBufferTex ); }
			if ( ColorCopyBufferTex != null )	{ ColorCopyBufferTex.Release(); Destroy( ColorCopyBufferTex ); }
			if ( DepthCopyBufferTex != null )	{ DepthCopyBufferTex.Release(); Destroy( DepthCopyBufferTex ); }

			ColorBufferTex		= null;
			DepthBufferTex		= null;
			ColorCopyBufferTex	= null;
			DepthCopyBufferTex	= null;

			ColorBufferTex		= new RenderTexture( sizeX, sizeY, 0, RenderTextureFormat.Default );
			ColorBufferTex.Create();
			ColorBufferTex.filterMode	= FilterMode.Bilinear;

			// 24-bit depth texture; point filtering keeps neighboring depth values from being
			// blended when sampled.
			DepthBufferTex		= new RenderTexture( sizeX, sizeY, 24, RenderTextureFormat.Depth );
			DepthBufferTex.Create();
			DepthBufferTex.filterMode	= FilterMode.Point;

			if ( this.EnableFramebufferFx )
			{
				ColorCopyBufferTex	= new RenderTexture( sizeX, sizeY, 0, RenderTextureFormat.Default );
				ColorCopyBufferTex.Create();
				ColorCopyBufferTex.filterMode	= FilterMode.Bilinear;
			}

			if ( this.EnableDepthBufferCopy )
			{
				RenderTextureFormat	type = RenderTextureFormat.RFloat;
				// Prefers the half-precision single-channel format when the device supports it,
				// else full float.
				if ( SystemInfo.SupportsRenderTextureFormat( RenderTextureFormat.RHalf ) )
					type = RenderTextureFormat.RHalf;

				DepthCopyBufferTex	= new RenderTexture( sizeX, sizeY, 0, type );
				DepthCopyBufferTex.Create();
				DepthCopyBufferTex.filterMode	= FilterMode.Point;
			}

			// m_ColorTexPtr is refreshed only when framebuffer effects are on; the depth pointer
			// targets the copy when one is made, else the depth texture.
			if ( this.EnableFramebufferFx )
				this.m_ColorTexPtr = ColorCopyBufferTex.GetNativeTexturePtr();

			if (this.EnableDepthBufferCopy)
				this.m_DepthTexPtr = DepthCopyBufferTex.GetNativeTexturePtr();
			else
				this.m_DepthTexPtr = DepthBufferTex.GetNativeTexturePtr();
		}
	}
}
