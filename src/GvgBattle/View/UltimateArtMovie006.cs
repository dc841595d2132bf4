/*
 * Configures UltimateArtMovieBase for god type 6 with spine and background texture names and eight
 * effect entries: five GDS006_twister_t02 variants spread along z from 200 to 1305, then three
 * GDS006_sonick_wave variants near the origin.
 */
using UnityEngine;

namespace Alice.GvgBattle.View
{
	public class UltimateArtMovie006 : UltimateArtMovieBase
	{
		protected readonly int godType = 6;

		/// <summary>
		/// The first four twisters each carry their own two-element child array with identical
		/// content: GDS006_twist_top at Vector3.up * 145f, (0, 145, 0), naming its sibling
		/// GDS006_twist_ground, and that ground entry at zero offset; twister E has none. Each
		/// array literal builds a separate array, so editing one twister's children leaves the
		/// others alone. Sonic wave B and C differ only in scale, 0.2 versus 0.1; A sits at z -0.1
		/// with a (3, 0, 0) third argument instead of (12, 0, 0).
		/// </summary>
		private readonly EffectObject[] effectObjects = new EffectObject[]
		{
			new EffectObject("GDS006_twister_t02_A",new Vector3(77f,-171f,200f),Vector3.up * 180,new Vector3(2,2.5f,2),"GDS006_twister_t02",
			                 new EffectObject[]{
				new EffectObject("GDS006_twist_top",Vector3.up * 145f,Vector3.forward * 180,new Vector3(2,2.4f,2),"GDS006_twist_ground"),
				new EffectObject("GDS006_twist_ground",Vector3.zero,Vector3.zero,new Vector3(2f,1.2f,2)),
			}),
			new EffectObject("GDS006_twister_t02_B",new Vector3(-93.1f,-158f,326f),Vector3.up * 180,new Vector3(2,2.5f,2),"GDS006_twister_t02",
			                 new EffectObject[]{
				new EffectObject("GDS006_twist_top",Vector3.up * 145f,Vector3.forward * 180,new Vector3(2,2.4f,2),"GDS006_twist_ground"),
				new EffectObject("GDS006_twist_ground",Vector3.zero,Vector3.zero,new Vector3(2f,1.2f,2)),
			}),
			new EffectObject("GDS006_twister_t02_C",new Vector3(-88f,-171f,685f),Vector3.up * 180,new Vector3(3,3.5f,3),"GDS006_twister_t02",
			                 new EffectObject[]{
				new EffectObject("GDS006_twist_top",Vector3.up * 145f,Vector3.forward * 180,new Vector3(2,2.4f,2),"GDS006_twist_ground"),
				new EffectObject("GDS006_twist_ground",Vector3.zero,Vector3.zero,new Vector3(2f,1.2f,2)),
			}),
			new EffectObject("GDS006_twister_t02_D",new Vector3(144f,-171f,912f),Vector3.up * 180,new Vector3(3,3.5f,3),"GDS006_twister_t02",
			               	 new EffectObject[]{
				new EffectObject("GDS006_twist_top",Vector3.up * 145f,Vector3.forward * 180,new Vector3(2,2.4f,2),"GDS006_twist_ground"),
				new EffectObject("GDS006_twist_ground",Vector3.zero,Vector3.zero,new Vector3(2f,1.2f,2)),
			}),
			new EffectObject("GDS006_twister_t02_E",new Vector3(-51f,-171f,1305f),Vector3.up * 180,new Vector3(3f,3.5f,3),"GDS006_twister_t02"),

			new EffectObject("GDS006_sonick_wave_A",new Vector3(0,-0.35f,-0.1f),Vector3.right * 3,Vector3.one * 0.3f,"GDS006_sonick_wave"),
			new EffectObject("GDS006_sonick_wave_B",new Vector3(0,-0.35f,0),Vector3.right * 12,Vector3.one * 0.2f,"GDS006_sonick_wave"),
			new EffectObject("GDS006_sonick_wave_C",new Vector3(0,-0.35f,0),Vector3.right * 12,Vector3.one * 0.1f,"GDS006_sonick_wave"),
		};

		protected override int GodType
		{
			get { return godType; }
		}

		protected override string SpineTextureName
		{
			get { return "GDsmn_006"; }
		}

		protected override string BackgroundTextureName
		{
			get { return "GDS_006_bg"; }
		}

		protected override EffectObject[] EffectObjects
		{
			get { return effectObjects; }
		}
	}
}
