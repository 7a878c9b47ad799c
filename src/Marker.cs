/*
 * Keyboard grid cursor: Initialize calls Init to place it on a random grid point. Each frame it
 * then floats one unit above that point and steps with WASD to neighbouring points. Key 1 toggles
 * the selected player, and keys 2 to 7 spawn minion types at the point for that player.
 */
using UnityEngine;

public class Marker : MonoBehaviour 
{
	public static Marker self;

	private GridPoint point;
	private Player selectedPlayer;

	void Awake()
	{
		self = this;
	}

	public void Init()
	{
		point = Grid.randomGridPoint;
		selectedPlayer = Player.PLAYER_1;
	}

	void Update () 
	{
		// Stays inert until Init has given it a point.
		if (point == null) return;

		// position
		transform.position = point.position + Vector3.up * 1;


		// keyboard
		GridPoint neighbour = null;
		if (Input.GetKeyDown(KeyCode.W)) neighbour = point.GetNeighbour(Direction.NORTH);
		if (Input.GetKeyDown(KeyCode.A)) neighbour = point.GetNeighbour(Direction.WEST);
		if (Input.GetKeyDown(KeyCode.S)) neighbour = point.GetNeighbour(Direction.SOUTH);
		if (Input.GetKeyDown(KeyCode.D)) neighbour = point.GetNeighbour(Direction.EAST);
		// Null means no key was pressed or there is no neighbour that way, so the cursor stays
		// put. With several keys down in one frame, the later check wins, so D beats W.
		if(neighbour != null)
		{
			point = neighbour;
		}


		// hotkeys
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			selectedPlayer = selectedPlayer.enemy;
			Debug.Log("PLAYER ACTIVE: " + selectedPlayer.name);
		}

		if (Input.GetKeyDown(KeyCode.Alpha2)) Minion.Spawn(point,MinionType.NEUTRAL,selectedPlayer);
		if (Input.GetKeyDown(KeyCode.Alpha3)) Minion.Spawn(point,MinionType.DEAD,selectedPlayer);
		if (Input.GetKeyDown(KeyCode.Alpha4)) Minion.Spawn(point,MinionType.MELEE,selectedPlayer);
		if (Input.GetKeyDown(KeyCode.Alpha5)) Minion.Spawn(point,MinionType.MINE,selectedPlayer);
		if (Input.GetKeyDown(KeyCode.Alpha6)) Minion.Spawn(point,MinionType.NECRO,selectedPlayer);
		if (Input.GetKeyDown(KeyCode.Alpha7)) Minion.Spawn(point,MinionType.GRABBER,selectedPlayer);
	}

}
