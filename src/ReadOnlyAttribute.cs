/*
 * Marker PropertyAttribute with no members, so it carries no data itself.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;


public class ReadOnlyAttribute : PropertyAttribute {
}
