/*
 * Keeps the last awoken dialog holder in a static instance; Dia_Failed activates the failed
 * dialog.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {

	public static GameDialogs instance;

	public GameObject skipbtn;
	public GameObject RccCanvas;
	public GameObject PauseBtn;

	public GameObject faileddialog;

	void Awake()
	{
		instance = this;
	}

	public void Dia_Failed()
	{
		faileddialog.SetActive(true);
	}
}
