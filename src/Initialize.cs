/*
 * Sets up the grid, players, minions and marker on Awake and updates players every frame; three
 * seconds after EndGame it restores health, minions, spawning, eye renderers and time scale.
 */
using UnityEngine;

public class Initialize : MonoBehaviour 
{
	private static Initialize self;



	public static void EndGame()
	{
		self.EndGameSelf();
	}


	private void EndGameSelf()
	{
		Invoke("Reset",3f);
	}


	public void Reset()
	{
		Player.ResetBothHP();
		Minion.Reset();

		// EYES
		Spawn.active = true;
		GameObject firstEye = GameObject.Find("Eye_1");
		GameObject secondEye = GameObject.Find("Eye_2");
		firstEye.renderer.enabled = true;
		secondEye.renderer.enabled = true;

		Time.timeScale = 1f;

	}



	void Awake () 
	{
		Grid.Init();
		Player.Init();
		Minion.Init();
		Marker.self.Init();

		// EndGame reaches this instance through self, so Awake must have run first.
		self = this;
	}
	
	void Start()
	{
	}


	private void OnDrawGizmos()
	{
		Grid.OnDrawGizmos();
	}

	public void Update()
	{
		Player.UpdateAll();
	}
}
