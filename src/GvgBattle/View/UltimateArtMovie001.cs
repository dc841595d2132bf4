/*
 * Supplies UltimateArtMovieBase with god type 1, a spine texture name and four effect entries,
 * each returned through an overridden property.
 */
using UnityEngine;

namespace Alice.GvgBattle.View
{
	public class UltimateArtMovie001 : UltimateArtMovieBase
	{
		
		protected readonly int godType = 1;
		
		
		/// <summary>
		/// Built once per instance; EffectObjects hands out this same array, so changes made
		/// through it stay with the object.
		/// </summary>
		private readonly EffectObject[] effectObjects = new EffectObject[]
		{
			new EffectObject("GDS_001",Vector3.zero,Vector3.zero,Vector3.one),
			new EffectObject("GDS_001LanceEdge",new Vector3(-8,-4.56f,0),Vector3.zero,Vector3.one),
			new EffectObject("GDS_001CloudWipe",new Vector3(0,-0.5f,1),Vector3.zero,Vector3.one),
			new EffectObject("GDS003_frontwind_start",new Vector3(0,0,3),new Vector3(0,180f,0),new Vector3(0.02f,0.02f,1)),
		};
		
		protected override int GodType
		{
			get { return godType; }
		}

		protected override string SpineTextureName
		{
			get { return "GDsmn_001"; }
		}
		

		protected override EffectObject[] EffectObjects
		{
			get { return effectObjects; }
		}
		
	}
}
