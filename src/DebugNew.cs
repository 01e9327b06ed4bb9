/*
 * Logging methods that accept any object and have empty bodies.
 */
using UnityEngine;

public static class DebugNew {

	static public void Log(object msg)
	{
	}

	static public void LogError(object msg)
	{
	}

	static public void LogWarning(object msg)
	{
	}
}
