/*
 * Configures UltimateArtMovieBase for god type 3 with a spine texture name and ten effect entries
 * exposed through overridden properties, leaving the background texture name to the base class.
 */
using UnityEngine;

namespace Alice.GvgBattle.View
{
	public class UltimateArtMovie003 : UltimateArtMovieBase
	{

		protected readonly int godType = 3;
		
		/// <summary>
		/// Four entries add a fifth argument naming another entry, two of them
		/// GDS003_frontwind_start; Vector3.forward * 45.9f is (0, 0, 45.9), and only the last entry
		/// passes Vector3.one * 180, that is (180, 180, 180), as its third argument.
		/// </summary>
		private readonly EffectObject[] effectObjects = new EffectObject[]
		{
			new EffectObject("GDS003_auraring",Vector3.forward * 21.6f,Vector3.up * 180,Vector3.one * 2.5f),
			new EffectObject("GDS003_glow",new Vector3(0,-40.9f,-5.2f),Vector3.up * 180,Vector3.one * 5),
			new EffectObject("GDS003_ice_ex",new Vector3(0,3.5f,-4.3f),Vector3.up * 180,Vector3.one*4),
			new EffectObject("GDS003_ice_ex_b",Vector3.up*3.5f,Vector3.up * 180,Vector3.one*2.5f,"GDS003_ice_ex"),
			new EffectObject("GDS003_frontwind",Vector3.forward * 48.9f,Vector3.up * 180,Vector3.one * 0.5f),
			new EffectObject("GDS003_frontwind_start",Vector3.forward * 45.9f,Vector3.up * 180,new Vector3(0.25f,0.25f,1)),
			new EffectObject("GDS003_frontwind_b",Vector3.forward * 50,Vector3.up * 180,new Vector3(7f,5f,5f),"GDS003_frontwind"),
			new EffectObject("GDS003_frontwind_start_b",new Vector3(0,5.89f,45.9f),Vector3.up * 180,new Vector3(1.5f,1.5f,1),"GDS003_frontwind_start"),
			new EffectObject("GDS003_frontwind_start_c",Vector3.forward * 45.9f,new Vector3(0,180,360),new Vector3(4,4,2),"GDS003_frontwind_start"),
			new EffectObject("GDS003_bg",new Vector3(0f,-48f,169.9f),Vector3.one * 180,Vector3.one * 10),
		};
		
		protected override int GodType
		{
			get { return godType; }
		}

		protected override string SpineTextureName
		{
			get { return "GDSmn_003"; }
		}

		protected override EffectObject[] EffectObjects
		{
			get { return effectObjects; }
		}
	
	}
}
