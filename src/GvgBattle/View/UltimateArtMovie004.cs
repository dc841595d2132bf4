/*
 * Configures UltimateArtMovieBase for god type 4 with a spine texture name and three effect
 * entries sharing the third argument Vector3.up * 180, (0, 180, 0); only the last is offset, to
 * Vector3.back, (0, 0, -1).
 */
using UnityEngine;

namespace Alice.GvgBattle.View
{
	public class UltimateArtMovie004 : UltimateArtMovieBase
	{
		
		protected readonly int godType = 4;
		
		
		private readonly EffectObject[] effectObjects = new EffectObject[]
		{
			new EffectObject("GodSummonMeteor",Vector3.zero,Vector3.up * 180,Vector3.one),
			new EffectObject("GodSummonMeteor2",Vector3.zero,Vector3.up * 180,Vector3.one),
			new EffectObject("GodSummonMeteor3",Vector3.back,Vector3.up * 180,Vector3.one),
			
		};
		
		protected override int GodType
		{
			get { return godType; }
		}

		protected override string SpineTextureName
		{
			get { return "GDsmn_004"; }
		}

		protected override EffectObject[] EffectObjects
		{
			get { return effectObjects; }
		}
		
	}
}
