// Renderer stand-in for X-WeaponTrail: no trail mesh is made; Activate/Deactivate and the width
// are kept as plain state.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public float mTrailWidth;
		/// <summary>Stand-in only: true between Activate and Deactivate.</summary>
		public bool Activated;

		public void Activate()
		{
			Activated = true;
		}

		public void Deactivate()
		{
			Activated = false;
		}
	}
}
