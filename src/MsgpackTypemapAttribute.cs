/*
 * Attribute for classes and structs that carries an optional save path and an AsArray flag; it can
 * be applied at most once per type and is inherited by subclasses.
 */
using System;

[AttributeUsage(
	AttributeTargets.Class | AttributeTargets.Struct,
	AllowMultiple = false, Inherited = true)]
public sealed class MsgpackTypemapAttribute : Attribute
{
	public MsgpackTypemapAttribute() {}

	public MsgpackTypemapAttribute(string savePath, bool asArray = false)
	{
		this.SavePath = savePath;
		this.AsArray = asArray;
	}

	public MsgpackTypemapAttribute(bool asArray)
	{
		this.AsArray = asArray;
	}

	public string SavePath { get; set; }
	public bool AsArray { get; set; }
}
