/*
 * Keeps hash list entries keyed by file name and answers hash and size lookups, returning null or
 * 0 for unknown names. It round-trips through JSON whose top-level object maps each name to a
 * serialized HashFile. Compare lists the entries this list has that a newer list lacks.
 */
using System.Collections.Generic;

#region //原方式
public class HashList
{
	private Dictionary<string, HashFile> mFileList = new Dictionary<string, HashFile>();

	public HashList()
	{
	}

	public Dictionary<string, HashFile> fileList
	{
		get { return mFileList; }
	}

	public void Add(HashFile hashFile)
	{
		// Dictionary.Add throws ArgumentException when a second entry has the same fileName.
		mFileList.Add(hashFile.fileName, hashFile);
	}

	public HashFile GetHashFile(string fileName)
	{
		if (mFileList.ContainsKey(fileName)) {
			return mFileList[fileName];
		}

		return null;
	}
	
	/// <summary>
	/// Gets the hash.
	/// </summary>
	/// <returns>The hash.</returns>
	/// <param name="fileName">File name.</param>
	public string GetHash(string fileName)
	{
		if (mFileList.ContainsKey(fileName)) {
			return mFileList[fileName].hash;
		}

		return null;
	}

	public long GetSize(string fileName)
	{
		if (mFileList.ContainsKey(fileName)) {
			return mFileList[fileName].bytes;
		}

		return 0;
	}

	public string ToJson() {
		Dictionary<string, object> json = new Dictionary<string, object>();

		foreach (KeyValuePair<string, HashFile> pair in mFileList) {
			json.Add(pair.Key, pair.Value.Serialize());
		}

		return AGMiniJSON.Json.Serialize(json);
	}

	public static HashList FromJson(string json) 
	{
		HashList hashList = new HashList();
		Dictionary<string, object> info = AGMiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
		// The outer JSON key is ignored, and entries are keyed by their own fileName field. So two
		// outer keys whose entries share a fileName make Add throw.
		foreach (var filePair in info) {
			Dictionary<string, object> fileData = filePair.Value as Dictionary<string, object>;
			HashFile hashFile = new HashFile(fileData);
			hashList.Add(hashFile);
		}
		return hashList;
	}
	
	/// <summary>
	/// Compare the specified newList and deleteList.
	/// </summary>
	/// <param name="newList">New list.ss</param>
	/// <param name="deleteList">Delete list.</param>
	public void Compare(HashList newList, List<HashFile> deleteList)
	{
		foreach (var ownFile in mFileList.Values) {
			HashFile file = newList.GetHashFile(ownFile.fileName);
			if (file == null) {
				deleteList.Add(ownFile);
			}
		}
	}
}

#endregion
