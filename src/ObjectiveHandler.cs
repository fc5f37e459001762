/*
 * Holds the enemies left; Awake publishes the instance statically.
 */
using UnityEngine;

public class ObjectiveHandler : MonoBehaviour {

	public static ObjectiveHandler instance;

	// The enemies left.
	public int Enemies;

	void Awake()
	{
		instance = this;
	}
}
