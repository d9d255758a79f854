// Stand-in for the Everyplay recording service: nothing is recorded or shown; the calls and the
// recording state are kept in plain static fields.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
	/// <summary>Stand-in only: the names of the calls made, in order.</summary>
	public static readonly List<string> Calls = new List<string>();
	public static bool IsRecording;
	public static int TargetFPS;

	static Everyplay()
	{
		EngineLoop.OnReset += () =>
		{
			Calls.Clear();
			IsRecording = false;
			TargetFPS = 0;
		};
	}

	public static void Show()
	{
		Calls.Add("Show");
	}

	public static void SetTargetFPS(int fps)
	{
		Calls.Add("SetTargetFPS");
		TargetFPS = fps;
	}

	public static void StartRecording()
	{
		Calls.Add("StartRecording");
		IsRecording = true;
	}

	public static void StopRecording()
	{
		Calls.Add("StopRecording");
		IsRecording = false;
	}

	public static void PlayLastRecording()
	{
		Calls.Add("PlayLastRecording");
	}
}
