// Working replacement for Easy Save 2's file checks: save files live under
// UnityEngine.Application.persistentDataPath.
using System.IO;
using UnityEngine;

public static class ES2
{
	static string FullPath(string path)
	{
		return Path.Combine(Application.persistentDataPath, path);
	}

	public static bool Exists(string path)
	{
		return File.Exists(FullPath(path));
	}

	public static void Delete(string path)
	{
		File.Delete(FullPath(path));
	}
}
