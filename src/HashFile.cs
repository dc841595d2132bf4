/*
 * One hash list entry (file name, existIn value, hash and byte size), converted to and from the
 * string-keyed dictionary form stored in the JSON hash list.
 */
using System.Collections.Generic;

public class HashFile
{
	public const string KeyFileName = "fileName";
	public const string KeyExistIn = "existIn";
	public const string KeyHash = "hash";
	public const string KeySize = "size";

	public HashFile(string fileName, string existIn, string hash, long size)
	{
		this.fileName = fileName;
		this.existIn = existIn;
		this.hash = hash;
		bytes = size;
	}
	
	/// <summary>
	/// The fileName, existIn and hash keys must be present, or the indexer throws
	/// KeyNotFoundException. Size is optional and is stored as text and parsed, so "1024" gives
	/// 1024 and a missing key gives 0.
	/// </summary>
	public HashFile(Dictionary<string, object> data)
	{
		fileName = (string)data[KeyFileName];
		existIn = (string)data[KeyExistIn];
		hash = (string)data[KeyHash];
		if (data.ContainsKey(KeySize)) {
			string sizeText = (string)data[KeySize];
			bytes = long.Parse(sizeText);
		} else {
			bytes = 0;
		}
	}
	
	public string fileName { get; private set; }

	public string existIn { get; set; }

	public string hash { get; set; }

	/// <summary>
	/// Gets or sets the bytes.
	/// </summary>
	/// <value>The bytes.</value>
	public long bytes { get; set; }


	
	/// <summary>
	/// Serialize hash file, to be insert into hash list
	/// </summary>
	/// <returns>The serialize.</returns>
	public Dictionary<string, object> Serialize()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data[KeyFileName] = fileName;
		data[KeyExistIn] = existIn;
		data[KeyHash] = hash;
		// Written as a string so that the dictionary constructor can parse it back.
		data[KeySize] = bytes.ToString();
		
		return data;
	}
}
