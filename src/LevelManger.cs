/*
 * Sets up one of ten level variants from GlobalScripts.CurrLevelIndex modulo 10 and drives that
 * level's on-screen text. Awake turns on the matching level object, hides grenade controls for
 * some variants and moves the matching player to its spawn point. Start works out the same
 * remainder again, registers the static instance, finds the cutscene object and writes the
 * objective statement. Update takes the enemy count once and then shows current enemies over that
 * first count every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManger : MonoBehaviour {

	private GameManager game;

	/// <summary>
	/// Set only in Start, so code that reads it during another object's Awake does not get this
	/// instance.
	/// </summary>
	public static LevelManger Inatance;

	public GameObject[] ActiveLevels;

	public Text textStatment;
	public Text textScore;
	public Text texttarget;

	public AudioClip clip;

	public GameObject camera;
	public GameObject mainCamera;

	public GameObject controls;

	public GameObject cutsceneobj;

	public GameObject grenadebtn;
	public GameObject[] Playerpos;
	public GameObject[] fpsplayer;

	/// <summary>
	/// Indexes ActiveLevels, Playerpos and fpsplayer, so each array needs an entry at this
	/// position.
	/// </summary>
	public int remainder;
	public int totalenemies;
	bool change;

	public GameObject[] grenadelvlbuttons;
	bool totalcheck;
	void Awake()
	{
		totalcheck = true;
		// For example, index 13 gives 3, the apartment variant, which hides every
		// grenadelvlbuttons entry but keeps grenadebtn.
		remainder = GlobalScripts.CurrLevelIndex % 10;
		
		ActiveLevels[remainder].SetActive(true);
		
        // Variants 5 to 9 keep both kinds of grenade control.
        if (remainder == 0 || remainder == 1 || remainder == 2 || remainder == 4)
        {
		grenadebtn.SetActive(false);
		}
		else if(remainder == 3)
		{
			for(int i=0;i<grenadelvlbuttons.Length;i++)
			{
				grenadelvlbuttons[i].SetActive(false);
			}
		}
		fpsplayer[remainder].transform.position = Playerpos[remainder].transform.position;
		fpsplayer[remainder].transform.rotation = Playerpos[remainder].transform.rotation;
	}

	void Start() {
		totalcheck = true;
		remainder = GlobalScripts.CurrLevelIndex % 10;
		cutsceneobj = GameObject.FindWithTag("cutscene");
		Inatance=this;
		change = false;
		
		Debug.Log("Level is "+remainder);

		if (remainder == 0) {
			textStatment.text = "The Zombie Apocalypse is here, Survive the zombies wave!";
		}
		else if(remainder == 1){
			textStatment.text = "Save yourself from the zombies chase before the deadend comes!";
		}
		else if(remainder == 2){
			textStatment.text = "The military men have rescued you, now is the time to attack!";
		}
		else if(remainder == 3){
			textStatment.text = "You are been trapped in an apartment, keep the zombies away!";
		}
		else if(remainder == 4){
			textStatment.text = "You got a sniper rifle, kill zombies before they entered the city!";
		}
		else if(remainder == 5){
			textStatment.text = "The Zombie Apocalypse is here, Survive the zombies wave!";
		}
		else if(remainder == 6){
			textStatment.text = "Save yourself from the zombies chase before the deadend comes!";
		}
		else if(remainder == 7){
			textStatment.text = "The military men have rescued you, now is the time to attack!";
		}
		else if(remainder == 8){
			textStatment.text = "You are been trapped in an apartment, keep the zombies away!";
		}
		else if(remainder == 9){
			textStatment.text = "You got a sniper rifle, kill zombies before they entered the city!";
		}
	}

	public void skipall()
	{
		cutsceneobj.gameObject.GetComponent<storyend>().skipall();
	}


	void Update()
	{
		// The count seen on the first frame becomes the total, so ObjectiveHandler.instance must
		// hold its Enemies value before this first Update runs.
		if(totalcheck)
		{
			totalenemies = ObjectiveHandler.instance.Enemies;
			totalcheck = false;
		}
		// For example, 7 current against a first count of 20 shows "7 / 20".
		texttarget.text = ObjectiveHandler.instance.Enemies.ToString() + " / " + totalenemies.ToString();
	}
	

	/// <summary>
	/// Takes a raw level number rather than the remainder, and any value outside 0 to 14 leaves the
	/// text as it was.
	/// </summary>
	public void showStatment(int currentLevel) {
		if (currentLevel == 0 || currentLevel == 1 || currentLevel == 2 || currentLevel == 3 || currentLevel == 4) {
			textStatment.text = "Perform stunts and park your car in the truck trailer with open doors.";
		}
		if (currentLevel == 5 || currentLevel == 6 || currentLevel == 7 || currentLevel == 8 || currentLevel == 9) {
			textStatment.text = "Perform 360 degree flips from flip ramp and park car in the truck trailer.";
		}
		if (currentLevel == 10 || currentLevel == 11 || currentLevel == 12 || currentLevel == 13 || currentLevel == 14) {
			textStatment.text = "Race Along the truck trailer and do change you lane by crossing under the truck trailer when it is in the air.Avoid Hitting with drums .  ";
		}
	}

	/// <summary>
	/// Uses the remainder stored in Awake and Start to put the level's player back at its spawn
	/// point and facing.
	/// </summary>
	public void resetPosition() {
		fpsplayer[remainder].transform.position = Playerpos[remainder].transform.position;
		fpsplayer[remainder].transform.rotation = Playerpos[remainder].transform.rotation;
	}

	public void playSound() {
		// Needs an AudioSource on this same object.
		GetComponent<AudioSource> ().PlayOneShot (clip);		
	}
}
