/*
 * Checks the level example end to end by running its built program as a separate process, feeding
 * it commands and reading its printed output. Helpers pick state lines, active names and shown
 * positions out of that output. A state's index counts commands: index 0 is the start frame, and
 * index k is the frame after the k-th command.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class LevelTests {

	// Runs the built example as its user does and returns what it prints.
	static string Run(string arguments, params string[] commands)
	{
		// The example's build is expected beside the test assembly.
		string level = Path.Combine(AppContext.BaseDirectory, "Level.dll");
		using Process process = Process.Start(new ProcessStartInfo("dotnet", "\"" + level + "\" " + arguments) { RedirectStandardInput = true, RedirectStandardOutput = true });
		// Every command ends with a newline, so the last command is read as a full line too.
		process.StandardInput.Write(string.Join("\n", commands) + "\n");
		// Closing input makes the program's ReadLine return null, which ends its loop; without
		// this, ReadToEnd would wait forever.
		process.StandardInput.Close();
		return process.StandardOutput.ReadToEnd();
	}

	// The state printed after each frame, the start first.
	static string[] States(string output) => output.Split('\n').Where(l => l.StartsWith("time ")).ToArray();

	// The names, split by spaces, that are active in the state, then those that are not.
	static void AssertActive(string state, string active, string inactive = "")
	{
		// Eight characters skip "active: ". With the default empty list of inactive names, the
		// inactive check only asserts that no object has an empty name.
		string[] names = state.Substring(state.IndexOf("active: ") + 8).Split(", ");
		Assert.All(active.Split(' '), n => Assert.Contains(n, names));
		Assert.All(inactive.Split(' '), n => Assert.DoesNotContain(n, names));
	}

	// What the last `show NAME` printed: its position and its parent.
	static string Shown(string output, string name) => output.Split('\n').Last(l => l.StartsWith(name + " at ")).Substring(name.Length + 4);

	/// <summary>
	/// Slot 13 % 10 = 3. Shown includes the parent, so Player3 must match (3, 0, 30) and have no
	/// parent.
	/// </summary>
	[Fact]
	public void LevelThirteenSetsUpSlotThree()
	{
		string output = Run("13", "show Player3", "show PlayerPos3");
		AssertActive(States(output)[0], "Stage3 GrenadeButton", "Stage0 Stage1 Stage2 Stage4 Stage5 Stage6 Stage7 Stage8 Stage9 GrenadeButtonA GrenadeButtonB");
		Assert.Equal(Shown(output, "PlayerPos3"), Shown(output, "Player3"));
	}

	[Fact]
	public void GrenadeButtonIsHiddenInSlotsZeroToFourButThreeAndKeptInFiveToNine()
	{
		// Slot 1 hides the main grenade button, while slot 7 keeps all three buttons.
		AssertActive(States(Run("1"))[0], "GrenadeButtonA GrenadeButtonB", "GrenadeButton");
		AssertActive(States(Run("7"))[0], "GrenadeButton GrenadeButtonA GrenadeButtonB");
	}

	[Fact]
	public void StatementIsTheSlotsObjective()
	{
		string output = Run("13");
		Assert.Contains("Level is 3", output);
		// The trailing " |" makes the check cover the whole statement text.
		Assert.Contains("statement: You are been trapped in an apartment, keep the zombies away! |", output);
	}

	[Fact]
	public void CounterKeepsTheStartingTotal()
	{
		// After two kills, states[2] shows 10 left of the starting 12.
		string[] states = States(Run("13", "kill", "kill"));
		Assert.Contains("target: 12 / 12 |", states[0]);
		Assert.Contains("target: 10 / 12 |", states[2]);
		// A second argument of 5 sets the total.
		Assert.Contains("target: 5 / 5 |", Run("13 5"));
	}

	[Fact]
	public void CutsceneShowsSkipButtonAfterOneSecond()
	{
		// Seven frames plus the frame after the command take the clock from 0.1 to 0.9, and "wait
		// 0" adds only the following frame, reaching 1.
		string[] states = States(Run("13", "wait 0.7", "wait 0"));
		Assert.StartsWith("time 0.9 ", states[1]);
		AssertActive(states[1], "Cutscene", "SkipButton Controls RccCanvas PauseButton");
		Assert.StartsWith("time 1 ", states[2]);
		AssertActive(states[2], "SkipButton", "Controls RccCanvas PauseButton");
	}

	[Fact]
	public void SkipPutsThePlayerOnTheBoat()
	{
		// Eleven frames after the start put the skip at 1.2 seconds, past the skip button's
		// appearance.
		string output = Run("13", "wait 1", "skip", "show StandPos", "show Player3");
		AssertActive(States(output)[2], "Boat Gameplay Controls RccCanvas PauseButton", "Cutscene SkipButton");
		// StandPos has no parent and sits at (7, 1, 3), so Player3 must be at (7, 1, 3) under
		// Boat.
		Assert.Equal(Shown(output, "StandPos").Replace("nothing", "Boat"), Shown(output, "Player3"));
	}

	[Fact]
	public void CutsceneEndSkipsByTriggerAndByCollisionAndOtherTagsOnlyLog()
	{
		foreach (string command in new[] { "trigger", "collide" }) {
			// The first command's new object is tagged "other" and should only be logged; the
			// second is tagged "End" and should end the cutscene.
			string output = Run("13", command + " Cutscene other", command + " Cutscene End");
			Assert.Contains("Collision isother\n", output);
			AssertActive(States(output)[1], "Cutscene", "Boat");
			AssertActive(States(output)[2], "Boat Gameplay Controls RccCanvas PauseButton", "Cutscene SkipButton");
		}
	}

	[Fact]
	public void IntroGivesWayToGameplayAfterTwentySeconds()
	{
		// Time is rounded to whole milliseconds each frame, so 197 frames plus the following frame
		// land on exactly 19.9, and one more frame lands on 20.
		string[] states = States(Run("13", "wait 19.7", "wait 0"));
		AssertActive(states[1], "IntroStory", "Gameplay");
		Assert.StartsWith("time 20 ", states[2]);
		AssertActive(states[2], "Gameplay Controls", "IntroStory");
	}

	[Fact]
	public void FailTagOpensFailedDialogAndOtherTagsOnlyLog()
	{
		// The state after the "other" trigger keeps the dialog hidden, while the "fail" tag opens
		// it.
		string output = Run("13", "trigger Player3 other", "trigger Player3 fail");
		Assert.Contains("Collision isother\n", output);
		AssertActive(States(output)[1], "Player3", "FailedDialog");
		AssertActive(States(output)[2], "FailedDialog");
	}

	[Fact]
	public void EnvironmentSpawnsAtTheSpawner()
	{
		// The clone must share the spawner's position, (-5, 0, 5), and have no parent.
		string output = Run("13", "show City(Clone)", "show EnvSpawner");
		AssertActive(States(output)[0], "City(Clone)");
		Assert.Equal(Shown(output, "EnvSpawner"), Shown(output, "City(Clone)"));
	}

	[Fact]
	public void StuntStatementsAndLevelsPastFourteenLeaveTheText()
	{
		string[] states = States(Run("13", "statement 3", "statement 7", "statement 12", "statement 20"));
		Assert.Contains("statement: Perform stunts and park", states[1]);
		Assert.Contains("statement: Perform 360 degree flips", states[2]);
		Assert.Contains("statement: Race Along the truck trailer", states[3]);
		// Field 1 of the state is the statement, so statement 20 must leave the text from
		// statement 12 unchanged.
		Assert.Equal(states[3].Split(" | ")[1], states[4].Split(" | ")[1]);
	}

	[Fact]
	public void SoundPlaysTheLevelsClip()
	{
		// The clip name set up in the scene is printed when it plays.
		Assert.Contains("AudioSource plays LevelClip", Run("13", "sound"));
	}

	[Fact]
	public void ResetPutsThePlayerBackOnItsStartPoint()
	{
		// Moving the player to (5, 5, 5) and then resetting must put it back on PlayerPos3.
		string output = Run("13", "move Player3 5 5 5", "show Player3", "reset", "show Player3", "show PlayerPos3");
		Assert.Contains("Player3 at (5, 5, 5)", output);
		Assert.Equal(Shown(output, "PlayerPos3"), Shown(output, "Player3"));
	}
}
