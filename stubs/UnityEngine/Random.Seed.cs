// UnityEngine.Random: the setting RANDOM_SEED, when set, seeds it (Unity seeds it by the clock), so that a run of the Player can be repeated.
using System;

namespace UnityEngine
{
	public static partial class Random
	{
		static Random()
		{
			string seed = Environment.GetEnvironmentVariable("RANDOM_SEED");
			if (!string.IsNullOrEmpty(seed)) InitState(int.Parse(seed));
		}
	}
}
