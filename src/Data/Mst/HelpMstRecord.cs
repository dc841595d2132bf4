/*
 * Cached master row for one help page: its category ids and order values, title and body text, a
 * transition caption with a scene name, a deletion flag, and its creation and update times.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	/// <summary>
	/// Cached master row for one help page, grouped by main category.
	/// </summary>
	public class HelpMstRecord : CachedRecordBase
	{
		public int helpMstId { get; set; }
		public int categoryType { get; set; }
		public int mainCategoryId { get; set; }
		public int mainCategoryOrder { get; set; }
		public int subCategoryOrder { get; set; }
		public string title { get; set; }
		public string content { get; set; }
		public string transitionCaption { get; set; }
		public string transitionSceneName { get; set; }
		public bool isDeleted { get; set; }
		public DateTime createdTime { get; set; }
		public DateTime updatedTime { get; set; }
	}
}
