// Stand-in for the Standard Assets' on-screen sticks: an axis reads what the example last set.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Engine.axes.TryGetValue(name, out float value) ? value : 0;
    }
}
