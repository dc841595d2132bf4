/*
 * Configures UltimateArtMovieBase for god type 2 with a spine texture name, a background texture
 * name and ten effect entries, all returned from overridden properties.
 */
using UnityEngine;

namespace Alice.GvgBattle.View
{
	public class UltimateArtMovie002 : UltimateArtMovieBase
	{
		
		protected readonly int godType = 2;
		
		
		/// <summary>
		/// Three entries add a fifth argument naming another entry of this list, such as
		/// GDS002_handfire_b naming GDS002_handfire; Vector3.up * 180, used by most entries, is (0,
		/// 180, 0).
		/// </summary>
		private readonly EffectObject[] effectObjects = new EffectObject[]
		{
			new EffectObject("GDS002_last_glow",new Vector3(0,26.89f,-3.4f),Vector3.up * 180,Vector3.one),
			new EffectObject("GDS002_handfire",new Vector3(0,13.04f,-0.24f),Vector3.zero,Vector3.one),
			new EffectObject("GDS002_handfire_b",new Vector3(3.02f,9.47f,-0.87f),Vector3.zero,Vector3.one,"GDS002_handfire"),
			new EffectObject("GDS002_start_dust",new Vector3(-1.67f,-2.88f,9.33f),Vector3.up * 180,Vector3.one * 0.5f),
			new EffectObject("GDS002_bg_cloud",new Vector3(0,66.6f,57),Vector3.up * 180,Vector3.one * 2f),
			new EffectObject("GDS002_wind_fierdust",new Vector3(0,32.2f,108.6f),Vector3.up * 180,Vector3.one),
			new EffectObject("GDS002_fireball",new Vector3(0,64.8f,50.2f),Vector3.up * 180,Vector3.one * 2f),
			new EffectObject("GDS002_wind_fierdust_b",new Vector3(0,-0.5f,133.3f),Vector3.up * 180,Vector3.one,"GDS002_wind_fierdust"),
			new EffectObject("GDS002_wind_fire",new Vector3(0,0,169.1f),Vector3.up * 180,Vector3.one * 1.3f),
			new EffectObject("GDS002_wind_fire_b",new Vector3(0,-25.9f,85.4f),Vector3.up * 180,Vector3.one * 1.5f,"GDS002_wind_fire"),
			
		};
		
		protected override int GodType
		{
			get { return godType; }
		}

		protected override string SpineTextureName
		{
			get { return "GDSmn_002"; }
		}

		/// <summary>
		/// Of the six movies here, only 002, 005 and 006 override this; the other three keep the
		/// base class's value.
		/// </summary>
		protected override string BackgroundTextureName
		{
			get { return "GDS_002_bg"; }
		}

		protected override EffectObject[] EffectObjects
		{
			get { return effectObjects; }
		}
		
	}
}
