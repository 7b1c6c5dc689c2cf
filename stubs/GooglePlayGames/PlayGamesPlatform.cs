// Stand-in for the sign-in service's plug-in: its platform. Social in the engine stand-in is the
// sign-in and leaderboard service itself, so activating changes nothing here.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled { get; set; }

		/// <summary>Makes this the platform Social uses; the stand-in's Social already is.</summary>
		public static void Activate ()
		{
		}
	}
}
