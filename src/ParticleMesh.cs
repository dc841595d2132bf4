/*
 * Copies a base mesh and edits the copy so it shows one cell of an xTile by yTile texture grid,
 * optionally inset by padding, with its vertices rotated, moved and scaled. Check clamps the
 * inputs and sets flags that UVChange reads, so Awake calls them in that order. UVChange hands the
 * copy to a particle or mesh renderer, and OnDestroy destroys it.
 */
using UnityEngine;

[AddComponentMenu("Creative-Tool/Shader/ParticleMesh")]
public class ParticleMesh : MonoBehaviour
{
	public enum RenderMateriallType
	{
		Particle,
		MeshFilter
	}
	[Header("分割数X,Y")]
	public int xTile = 1;
	public int yTile = 1;
	[Header("表示位置")]
	public int dispIndex = 1;
	public RenderMateriallType materialType;
	public Vector3 position;
	public Vector3 rotation;
	public Vector3 scale = Vector3.one;
	public int padding;
	public Mesh baseMesh;
	private ParticleSystemRenderer particleSystemRenderer;
	private MeshFilter meshFilter;
	private Mesh mesh;
	private Vector2[] uv;
	private Vector3[] vertices;
	private bool isChangeUV;
	private bool isChangePosition;
	private bool isChangeRotation;
	private bool isChangeScale;
	void Awake()
	{
		Check();

		UVChange();

	}

	/// <summary>
	/// 数値関係チェック
	/// </summary>
	public void Check()
	{
		isChangeUV = false;
		isChangePosition = false;
		isChangeRotation = false;
		isChangeScale = false;
		if (xTile != 1 || yTile != 1 || dispIndex != 1)
		{
			isChangeUV = true;
		}
		if (yTile < 1)
		{
			yTile = 1;
		}
		if (xTile < 1)
		{
			xTile = 1;
		}
		if (dispIndex <= 1)
		{
			dispIndex = 1;
		}
		if (position != Vector3.zero)
		{
			isChangePosition = true;
		}
		if (rotation != Vector3.zero)
		{
			isChangeRotation = true;
		}
		if (scale != Vector3.one)
		{
			isChangeScale = true;
		}
	}

	/// <summary>
	/// UV書き換え
	/// </summary>
	public void UVChange()
	{
		mesh = Instantiate(baseMesh);
		if (isChangeUV)
		{
			// Row counted from the top, using xTile as the row length: with xTile 2, dispIndex 3
			// gives row 2.
			int vertical = (int)Mathf.Floor((dispIndex - 1) / xTile) + 1;
			// The column is taken as a remainder: xTile 3 with dispIndex 2 gives column 2.
			int horizontal = dispIndex % xTile;
			float pad = (100 - padding) / 100f;
			float padInt = padding / 100f;
			uv = new Vector2[mesh.uv.Length];
			for (int i = 0; i < mesh.uv.Length; i++)
			{
				// Each UV is offset by whole cells first and then divided by the tile counts, so a
				// 0 to 1 UV lands inside the chosen cell; row 1 is the top.
				uv[i] = new Vector2((mesh.uv[i].x + horizontal - 1), mesh.uv[i].y + (yTile - vertical));
				uv[i].Scale(new Vector2(1.0f / xTile, 1.0f / yTile));
				if (padding != 0)
				{
					uv[i].Scale(Vector2.one * pad);
					// With padding 10, xTile 2 and column 1, u from 0 to 0.5 is scaled to 0 to
					// 0.45 and then shifted by 0.025, which leaves an equal margin on each side.
					uv[i] = new Vector2((uv[i].x + 1f / xTile * padInt * 0.5f * (1 + (horizontal - 1) * 2)),
						(uv[i].y + 1f / yTile * padInt * 0.5f * (1 + (yTile - vertical) * 2)));
				}
			}
			mesh.uv = uv;
		}
		if (isChangePosition || isChangeRotation || isChangeScale)
		{
			vertices = new Vector3[mesh.vertices.Length];
			for (int i = 0; i < mesh.vertices.Length; i++)
			{
				vertices[i] = new Vector3(mesh.vertices[i].x, mesh.vertices[i].y, mesh.vertices[i].z);
				if (isChangeRotation)
				{
					vertices[i] = Quaternion.Euler(rotation) * vertices[i];
				}
				if (isChangePosition)
				{
					vertices[i] += position;
				}
				// Scale is applied after the offset, so it also multiplies position: a position of
				// (1,0,0) with scale 2 moves the vertices by 2.
				if (isChangeScale)
				{
					vertices[i].Scale(scale);	
				}
			}
			mesh.vertices = vertices;
		}
		switch (materialType)
		{
			case RenderMateriallType.Particle:
				particleSystemRenderer = GetComponent<ParticleSystemRenderer>();
				particleSystemRenderer.mesh = mesh;
				break;
			case RenderMateriallType.MeshFilter:
				meshFilter = GetComponent<MeshFilter>();
				meshFilter.sharedMesh = mesh;
				break;
		}
	}

	private void OnDestroy()
	{
		if (mesh == null)
		{
			return;
		}
		mesh.Clear();
		Destroy(mesh);
	}
}
