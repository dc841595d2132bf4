using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// Camera image effect: the camera's picture is drawn through Mat (e.g. a monochrome
	/// material); with no Mat it is drawn unchanged.
	/// </summary>
	[RequireComponent(typeof(Camera))]
	public class CameraFilter : MonoBehaviour
	{
		[SerializeField]
		private Material mat;

		public Material Mat
		{
			get { return mat; }
			set { mat = value; }
		}

		void OnRenderImage(RenderTexture source, RenderTexture destination)
		{
			if (mat == null)
			{
				Graphics.Blit(source, destination);
				return;
			}
			Graphics.Blit(source, destination, mat);
		}
	}
}
