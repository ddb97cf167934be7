// Stand-in for the leaderboard (the engine's Social API): no player is signed in here, so a score
// is not reported and the answer is false.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Leaderboard: no player signed in, score " + score + " not reported");
			callback(false);
		}
	}
}
