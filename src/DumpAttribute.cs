/*
 * Marks a class or struct for dump output: the keyed constructor stores the given keys, while the
 * parameterless one leaves keys null and sets isAllOn.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Dump出力に使う属性
/// </summary>
[AttributeUsageAttribute(System.AttributeTargets.Class | System.AttributeTargets.Struct,Inherited = true)]
public class DumpAttribute : System.Attribute
{
    public DumpAttribute(params string[] keys)
    {
        this.keys = keys;
    }

    public DumpAttribute()
    {
        this.isAllOn = true;
    }

	public IEnumerable<string> keys;

	public bool isAllOn { get; private set; }
}
