/*
 * Builds, from prefabs loaded out of Resources, the object tree for the gacha animation shown
 * before results, and returns its controller inactive. CreatePrefab picks the single-draw or
 * ten-draw layout. The helpers instantiate each prefab, copy the prefab's name onto the instance,
 * parent it with its local transform kept, and store references back on the controller or book
 * view. Effect names are compared after that renaming, so the copy must happen before any check.
 * In the ten-draw path each book view is wired to its common book, rare book and rarity glow
 * effects.
 */
using System;
using UnityEngine;
using System.Linq;
using Alice.View.Gacha;
using Alice.Controller.Gacha;

namespace Alice.Util.Gacha
{
	public class GachaAnimationPrefabFactory : MonoBehaviour
	{
		#region const
		const string gachaBeforeResultResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/";
		const string oneGachaBeforeResultEffectResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/OneGachaEffect/";
		const string tenGachaBeforeResultEffectResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/TenGachaEffect/";
		const string gachaBeforeResultDummyResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/Dummy/";
		const string gachaBeforeResultTenBooksResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/TenBooks/";
		const string gachaBeforeResultTenBooksPanelResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/TenBooksPanel/";
		const string gachaBeforeResultTenBooksContentResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/TenBooksContent/";
		const string gachaBeforeResultTenBooksEffectResourcesPath = "Prefab/Alice/Gacha/GachaAnimation/BeforeResult/TenBooksEffect/";

		const string bookSEffectName = "eff_BookResultGlow_S";
		const string bookSSEffectName = "eff_BookResultGlow_SS";

		const string rootPrefabName = "BeforeResultRoot";
		const string commonBookPrefabName = "gch_book_Comon";
		const string rareBookrefabName = "gch_book_Rare";
		const string oneGachaPrefabName = "gch_book_K";
		#endregion

		/// <summary>
		/// Only the length of this array (ten) is read here; it sets how many book views
		/// LoadTensBooks builds and which controller slots it fills.
		/// </summary>
		string[] tenBooksName = { "A", "B", "H", "I", "C", "G", "J", "D", "F", "E" };

		/// <summary>
		/// The single-draw path adds one book and the single-draw effects. The ten-draw path adds
		/// the ten books, the dummy objects under AllBooksRoot, and both the single-draw and
		/// ten-draw effect sets on the root.
		/// </summary>
		public GachaAnimationBeforeResultController CreatePrefab (bool oneGacha = true)
		{
			var gachaAnimationBeforeResultController = LoadRootPrefab ();
			if (oneGacha) {
				LoadOneBook (gachaAnimationBeforeResultController);
				LoadOneGachaEffect(gachaAnimationBeforeResultController.transform);
			} else {
				LoadTensBooks (gachaAnimationBeforeResultController);
				LoadDummyPrefab (gachaAnimationBeforeResultController.AllBooksRoot.transform);
				LoadOneGachaEffect(gachaAnimationBeforeResultController.transform);
				LoadTenGachaEffect (gachaAnimationBeforeResultController.transform);
			}
			return gachaAnimationBeforeResultController;
		}

		GachaAnimationBeforeResultController LoadRootPrefab ()
		{
			// The root prefab is loaded by its controller component, so the instance comes back
			// typed and needs no GetComponent call.
			var prefab = Resources.Load (gachaBeforeResultResourcesPath + rootPrefabName, typeof(GachaAnimationBeforeResultController)) as GachaAnimationBeforeResultController;
			var gachaAnimationBeforeResultController = UnityEngine.Object.Instantiate (prefab);
			// The root is returned inactive, so nothing plays until the caller activates it after
			// the factory has attached all children.
			gachaAnimationBeforeResultController.gameObject.SetActive (false);
			return gachaAnimationBeforeResultController;
		}

		void LoadOneBook (GachaAnimationBeforeResultController gachaAnimationBeforeResultController)
		{
			var prefab = Resources.Load (gachaBeforeResultResourcesPath + oneGachaPrefabName, typeof(GachaBookResultView)) as GachaBookResultView;
			var oneBookGameObject = UnityEngine.Object.Instantiate (prefab);
			// Unity adds "(Clone)" to instantiated names, so the prefab name is copied back to
			// keep the object findable by its plain name.
			oneBookGameObject.gameObject.name = oneGachaPrefabName;
			// Passing false keeps the prefab's local position, rotation and scale under the new
			// parent, instead of keeping its world placement.
			oneBookGameObject.transform.SetParent (gachaAnimationBeforeResultController.AllBooksRoot.transform, false);
			gachaAnimationBeforeResultController.GachaOneBookResultView = oneBookGameObject;
		}

		void LoadDummyPrefab (Transform parent)
		{
			// Every GameObject in the folder is instantiated as it is, with no component type
			// required; an empty folder adds nothing.
			var tenBooksDummyPrefabs = Resources.LoadAll<GameObject> (gachaBeforeResultDummyResourcesPath);
			foreach (var prefab in tenBooksDummyPrefabs) {
				var dummyPraticle = UnityEngine.Object.Instantiate (prefab);
				dummyPraticle.gameObject.name = prefab.gameObject.name;
				dummyPraticle.transform.SetParent (parent, false);
			}
		}

		void LoadTensBooks (GachaAnimationBeforeResultController gachaAnimationBeforeResultController)
		{
			var tenBooksEffectsPrefabs = Resources.LoadAll<ParticleSystem> (gachaBeforeResultTenBooksEffectResourcesPath);
			// Sorting by InitialBookOrder makes index i match slot i of GachaAllBooksResultView,
			// whatever order LoadAll returns.
			var tenBooksPrefabs = Resources.LoadAll<GachaBookResultView> (gachaBeforeResultTenBooksResourcesPath)
				.OrderBy (x => x.GachaCardResultView.InitialBookOrder)
				.ToArray ();
			var commonBookPrefab = Resources.Load (gachaBeforeResultTenBooksContentResourcesPath + commonBookPrefabName, typeof(GachaAnimationBook)) as GachaAnimationBook;
			var rareBookrefab = Resources.Load (gachaBeforeResultTenBooksContentResourcesPath + rareBookrefabName, typeof(GachaAnimationBook)) as GachaAnimationBook;

			// At least ten book prefabs must be found, or tenBooksPrefabs[i] throws; any past the
			// tenth are not used.
			for(int i = 0;i < tenBooksName.Length;i++)
			{
				var tenBooks = LoadTenBooks (tenBooksPrefabs, tenBooksPrefabs [i], tenBooksEffectsPrefabs);
				// The instance is activated explicitly, so a book prefab saved inactive still
				// shows once the root is enabled.
				tenBooks.gameObject.SetActive (true);
				LoadCommonBook (tenBooks, commonBookPrefab);
				LoadRareBook (tenBooks, rareBookrefab);
				tenBooks.transform.SetParent (gachaAnimationBeforeResultController.AllBooksRoot.transform, false);
				gachaAnimationBeforeResultController.GachaAllBooksResultView[i] = tenBooks;
			}
		}

		GachaBookResultView LoadTenBooks (GachaBookResultView[] tenBooksPrefabs, GachaBookResultView view, ParticleSystem[] tenBooksEffectsPrefabs)
		{
			var tenBooks = UnityEngine.Object.Instantiate (view);
			tenBooks.gameObject.name = view.name;
			// Every book gets its own copy of every glow effect in the folder, so ten books and
			// two effects give twenty instances.
			foreach (var particle in tenBooksEffectsPrefabs) {
				var effect = UnityEngine.Object.Instantiate (particle);
				effect.gameObject.name = particle.gameObject.name;
				effect.transform.SetParent (tenBooks.transform, false);
				// This works only because the line above set the instance name to the prefab name;
				// without it the name would end in "(Clone)" and match neither constant.
				if (string.Equals (effect.name, bookSEffectName))
					tenBooks.GachaCardResultView.SRarityEffect = effect.gameObject;
				else if (string.Equals (effect.name, bookSSEffectName))
					tenBooks.GachaCardResultView.SSRarityEffect = effect.gameObject;
			}
			return tenBooks;
		}

		void LoadCommonBook (GachaBookResultView tenBooks, GachaAnimationBook prefab)
		{
			var commonBook = UnityEngine.Object.Instantiate (prefab);
			commonBook.gameObject.name = prefab.name;
			// The book view keeps both the book object and its inner Root, so later code can reach
			// either without searching.
			tenBooks.CommonBook = commonBook.gameObject;
			tenBooks.RootCommonBook = commonBook.Root;
			commonBook.transform.SetParent (tenBooks.transform, false);
		}

		void LoadRareBook (GachaBookResultView tenBooks, GachaAnimationBook prefab)
		{
			var rareBook = UnityEngine.Object.Instantiate (prefab);
			rareBook.gameObject.name = prefab.name;
			tenBooks.RareBook = rareBook.gameObject;
			tenBooks.RootRareBook = rareBook.Root;
			// Only the rare book passes on an Effect reference; the common book has none to wire.
			tenBooks.RareBookEffect = rareBook.Effect;
			rareBook.transform.SetParent (tenBooks.transform, false);
		}

		void LoadOneGachaEffect (Transform parent)
		{
			LoadAllEffects (parent, oneGachaBeforeResultEffectResourcesPath);
		}

		void LoadTenGachaEffect (Transform parent)
		{
			LoadAllEffects (parent, tenGachaBeforeResultEffectResourcesPath);
		}

		/// <summary>
		/// Shared by both effect loaders: each ParticleSystem prefab in the folder is instantiated
		/// once under the parent and keeps the prefab's name.
		/// </summary>
		void LoadAllEffects (Transform parent, string path)
		{
			var allEffectPrefabs = Resources.LoadAll<ParticleSystem> (path);
			foreach (var prefab in allEffectPrefabs) {
				var effect = UnityEngine.Object.Instantiate (prefab);
				effect.gameObject.name = prefab.gameObject.name;
				effect.transform.SetParent (parent, false);
			}
		}
	}
}
