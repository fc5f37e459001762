// The Unity editor's and player's part for one level: builds its scene with the game's scripts, then
// plays it from commands on standard input (see README).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Sets up one level's scene from the command-line arguments and then drives it frame by frame. The
// first argument picks the level and the optional second sets the enemy count. All objects are
// made, given the game's scripts and wired to each other before any frame runs, so the scripts'
// Awake and Start calls in the first frame see the finished scene. Play advances one 0.1 second
// frame and prints one state line. It runs once at the start and again after every command read
// from standard input, until input ends.
GlobalScripts.CurrLevelIndex = int.Parse(args[0]);

// Every object made registers itself in the scene. One made inactive is left out of Find, of the
// printed active list and of the frame's script calls until something activates it.
GameObject Make(string name, bool active = true, string tag = "Untagged")
{
	GameObject made = new GameObject(name) { tag = tag };
	made.SetActive(active);
	return made;
}
GameObject At(string name, float x, float y, float z)
{
	GameObject made = Make(name);
	made.transform.position = new Vector3(x, y, z);
	return made;
}

GameObject level = Make("Level");
LevelManger manager = level.AddComponent<LevelManger>();
level.AddComponent<AudioSource>();
manager.clip = new AudioClip { name = "LevelClip" };
manager.textStatment = Make("Statement").AddComponent<Text>();
manager.textScore = Make("Score").AddComponent<Text>();
manager.texttarget = Make("Target").AddComponent<Text>();
manager.grenadebtn = Make("GrenadeButton");
manager.grenadelvlbuttons = new[] { Make("GrenadeButtonA"), Make("GrenadeButtonB") };
// The stages start inactive. The tests expect only the current slot's stage to be active after the
// first frame.
manager.ActiveLevels = Enumerable.Range(0, 10).Select(i => Make("Stage" + i, false)).ToArray();
// Start point i sits at (i, 0, 10i), so slot 3's is (3, 0, 30).
manager.Playerpos = Enumerable.Range(0, 10).Select(i => At("PlayerPos" + i, i, 0, 10 * i)).ToArray();
manager.fpsplayer = Enumerable.Range(0, 10).Select(i => Make("Player" + i).AddComponent<failchecker>().gameObject).ToArray();

ObjectiveHandler objectives = Make("Objectives").AddComponent<ObjectiveHandler>();
// Twelve enemies unless a second argument gives the count.
objectives.Enemies = args.Length > 1 ? int.Parse(args[1]) : 12;

GameDialogs dialogs = Make("Dialogs").AddComponent<GameDialogs>();
dialogs.skipbtn = Make("SkipButton", false);
dialogs.RccCanvas = Make("RccCanvas");
dialogs.PauseBtn = Make("PauseButton");
dialogs.faileddialog = Make("FailedDialog", false);

GameObject controls = Make("Controls", true, "controls");
GameObject gameplay = Make("Gameplay", false);

GameObject cutscene = Make("Cutscene", true, "cutscene");
storyend story = cutscene.AddComponent<storyend>();
story.story = cutscene;
story.gameplay = gameplay;
story.player = Make("Boat", false);
story.standpos = At("StandPos", 7, 1, 3);
// Level 13 gives 13 % 10 = 3, so the cutscene gets Player3.
story.fpschar = manager.fpsplayer[GlobalScripts.CurrLevelIndex % 10];

levelstarter intro = Make("Intro").AddComponent<levelstarter>();
intro.startstory = Make("IntroStory", false);
intro.gameplay = gameplay;
intro.controls = controls;

// The city starts inactive. The tests expect an active clone of it at the spawner's (-5, 0, 5).
At("EnvSpawner", -5, 0, 5).AddComponent<envstart>().env = Make("City", false);

// The first call's frame also runs Awake and Start for every active script. A text that is still
// null prints as empty.
void Play()
{
	Engine.Frame(0.1f);
	Console.WriteLine("time " + Time.time + " | statement: " + manager.textStatment.text + " | target: " + manager.texttarget.text
		+ " | active: " + string.Join(", ", GameObject.FindObjectsOfType<GameObject>().Select(o => o.name)));
}

Play();
string line;
// Each command is followed by one more frame, so an unknown command only costs that frame. The
// loop ends when standard input closes.
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ');
	switch (words[0]) {
		case "wait":
			// Seconds become frames of 0.1 s. For example, "wait 0.7" makes 7 frames, taking the
			// clock from 0.1 to 0.8, and the frame after the command brings it to 0.9.
			for (int frames = (int)Math.Round(float.Parse(words[1]) * 10); frames > 0; frames--)
				Engine.Frame(0.1f);
			break;
		case "kill": objectives.Enemies--; break;
		case "skip": manager.skipall(); break;
		case "sound": manager.playSound(); break;
		case "statement": manager.showStatment(int.Parse(words[1])); break;
		case "trigger":
			// The target must be active, because Find skips inactive objects. The other party is a
			// new active object whose name and tag are both the second word, and it stays in the
			// scene afterwards.
			GameObject.Find(words[1]).SendMessage("OnTriggerEnter", Make(words[2], true, words[2]).AddComponent<Collider>());
			break;
		case "collide":
			GameObject.Find(words[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Make(words[2], true, words[2]) });
			break;
		case "show":
			Transform shown = GameObject.Find(words[1]).transform;
			// Position and parent name are printed in the form that the tests compare.
			Console.WriteLine(words[1] + " at " + shown.position + " under " + (shown.parent == null ? "nothing" : shown.parent.gameObject.name));
			break;
		case "move":
			GameObject.Find(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
			break;
		case "reset": manager.resetPosition(); break;
	}
	Play();
}
