using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
	// The program from its start: the server stand-in (stubs/Server) and the host example (stubs/Player), each run as
	// the built program in a child process on a free port and a fresh data folder, as a user starts them (Play).
	public class BootTests
	{
		[Fact]
		public void ANewUserBootsToTitleAndATapTakesThemToCreateUser()
		{
			using var play = new Play();
			// Title takes taps once its animation plays and the fade-in (0.5 s) is over
			string output = play.Run("wait-scene Title", "wait-layer TOUCHSCREEN", "wait 20", "tap 640 360", "wait-scene CreateUser");
			Assert.Equal(new[] { "_Start_", "Title", "CreateUser" }, Play.Scenes(output));
		}

		[Fact]
		public void AMaintenanceAnswerShowsTheMaintenanceScene()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_MAINTENANCE", "1" } });
			string output = play.Run("wait-scene Maintenance");
			Assert.Equal(new[] { "_Start_", "Maintenance" }, Play.Scenes(output));
		}
	}
}
