/*
 * Configures UltimateArtMovieBase for god type 5 with spine and background texture names and ten
 * effect entries, all returned through overridden properties.
 */
using UnityEngine;

namespace Alice.GvgBattle.View
{
	public class UltimateArtMovie005 : UltimateArtMovieBase
	{
		protected readonly int godType = 5;

		/// <summary>
		/// GDS005_tornado fills the fifth argument position with null ahead of a sixth: a
		/// one-element array holding GDS005_tornado_start at zero offset, a name also listed on its
		/// own at (0, -76.6, 190). The first and seventh entries pass a negative x in their fourth
		/// argument, (-0.5, 0.5, 0.5) and (-4, 4, 4).
		/// </summary>
		private readonly EffectObject[] effectObjects = new EffectObject[]
		{
			new EffectObject("GDS003_frontwind_A",Vector3.forward*21.36f,Vector3.up * 180,new Vector3(-0.5f,0.5f,0.5f),"GDS003_frontwind"),
			new EffectObject("GDS005_tornado_start",new Vector3(0f,-76.6f,190f),Vector3.up * 180f,Vector3.one),
			new EffectObject("GDS005_cloud_top",new Vector3(0,136f,102f),Vector3.up * 180,new Vector3(5,7,5)),
			new EffectObject("GDS005_cloud_top_right",new Vector3(0,146f,115f),new Vector3(0f,180,180),new Vector3(3,3,4),"GDS005_cloud_ground"),
			new EffectObject("GDS005_cloud_ground_dark",new Vector3(0,-126f,102f),new Vector3(0f,180,180),Vector3.one * 5,"GDS005_cloud_top"),
			new EffectObject("GDS005_cloud_ground_S",new Vector3(0,-102f,81.4f),Vector3.up * 180,new Vector3(3f,4f,2f),"GDS005_cloud_ground"),
			new EffectObject("GDS005_cloud_ground_M",new Vector3(0,-59f,115f),Vector3.up * 180,new Vector3(-4,4,4),"GDS005_cloud_ground"),
			new EffectObject("GDS005_tornado",new Vector3(0f,-32.6f,124.6f),Vector3.up * 180,new Vector3(1.5f,2f,1.5f),null,new EffectObject[]{new EffectObject("GDS005_tornado_start",Vector3.zero,Vector3.zero,Vector3.one)}),
			new EffectObject("GDS005_door",new Vector3(0,10f,60),Vector3.up * 180,Vector3.one),
			new EffectObject("GDS005_door_end",Vector3.forward*60,Vector3.up * 180,Vector3.one),
		};

		protected override int GodType
		{
			get { return godType; }
		}

		protected override string SpineTextureName
		{
			get { return "GDsmn_005"; }
		}

		/// <summary>
		/// Returns GDS_005_bg, one of three background overrides among these movies.
		/// </summary>
		protected override string BackgroundTextureName
		{
			get { return "GDS_005_bg"; }
		}

		protected override EffectObject[] EffectObjects
		{
			get { return effectObjects; }
		}
	}
}
