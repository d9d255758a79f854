// Camera stand-in for ProCamera2D: the camera is not moved. Cinematics keep their target list and
// Play makes IsActive true; shakes are recorded.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	public class ProCamera2D : MonoBehaviour
	{
	}

	public class CinematicTarget
	{
	}

	public class ProCamera2DCinematics : MonoBehaviour
	{
		public List<CinematicTarget> CinematicTargets = new List<CinematicTarget>();
		/// <summary>True from Play on; nothing ends a cinematic here, so a test sets it back.</summary>
		public bool IsActive;

		public void Play()
		{
			IsActive = true;
		}
	}

	public class ProCamera2DShake : MonoBehaviour
	{
		/// <summary>Stand-in only: the preset names shaken, in order.</summary>
		public List<string> ShakePresets = new List<string>();
		/// <summary>Stand-in only: how many times StopShaking was called.</summary>
		public int StopShakingCount;

		public void ShakeUsingPreset(string presetName)
		{
			ShakePresets.Add(presetName);
		}

		public void StopShaking()
		{
			StopShakingCount++;
		}
	}
}
