/*
 * Empty PropertyAttribute subclass that serves as a marker on serialized fields and carries no
 * data.
 */
using UnityEngine;

public class ReadOnlyInInspectorAttribute : PropertyAttribute
{
}
