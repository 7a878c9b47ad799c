/*
 * Checks pad-driven spawning on each player's own side, play with no pads at all, the three-hit
 * round end with its reset, and the cursor that tracks a selected minion.
 */
using InControl;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void PadsSpawnOnTheirRowOnlyWhileAllowedAndFree()
    {
        Program.RunLine("pad1.Action1");
        Assert.Equal(MinionType.MELEE, Grid.GetGridPoint(5, Player.PLAYER_1).minion.type);

        // Pushing the stick and letting go moves the spawn point one index, from 5 to 4.
        Program.RunLine("pad1.LeftStickY=1");
        Program.RunLine("pad1.LeftStickY=0");
        Program.RunLine("pad1.Action1");
        Assert.Same(Player.PLAYER_1, Grid.GetGridPoint(4, Player.PLAYER_1).minion.player);

        // Spawn.active is static, so it is set back right away, before the assert can fail and
        // leave it off.
        Spawn.active = false;
        Program.RunLine("pad2.Action1");
        Spawn.active = true;
        Assert.False(Grid.GetGridPoint(5, Player.PLAYER_2).occupied);

        // Action2 would spawn a mine, but the cell is taken, so none appears.
        Minion.Spawn(Grid.GetGridPoint(5, Player.PLAYER_2), MinionType.DEAD, Player.PLAYER_2);
        Program.RunLine("pad2.Action2");
        Assert.Empty(Minions(MinionType.MINE));
    }

    [Fact]
    public void WithNoPadTheGameRunsAndNothingSpawns()
    {
        InputManager.DetachDevice(Scene.pad1);
        InputManager.DetachDevice(Scene.pad2);

        Program.RunLine("pad1.Action1");

        Assert.Empty(Object.FindObjectsOfType<Minion>());
    }

    [Fact]
    public void TheThirdHitEndsTheRoundAndResetFollows()
    {
        GameObject eye = GameObject.Find("Eye_1");
        Minion.Spawn(Program.Cell(3, 3), MinionType.MELEE, Player.PLAYER_2);

        // hp starts at 3: the first hit flashes the eye, the third stops spawning and hides it,
        // and 3.1 s later the reset restores hp, spawning and the eye and clears every minion.
        Player.PLAYER_1.TakeDamage(1);
        Assert.Equal("EyeHit", eye.GetComponent<SpriteRenderer>().sprite.name);
        Player.PLAYER_1.TakeDamage(1);
        Assert.True(Spawn.active);
        Player.PLAYER_1.TakeDamage(1);
        Assert.False(Spawn.active);
        Assert.False(eye.renderer.enabled);

        Program.RunLine("wait 3.1");
        Assert.True(Spawn.active);
        Assert.True(eye.renderer.enabled);
        Assert.Equal(3, Player.PLAYER_1.hp);
        Assert.Empty(Object.FindObjectsOfType<Minion>());
    }

    [Fact]
    public void CursorFollowsTheSelectedMinionUntilDeselected()
    {
        Program.RunLine("pad2.Action1");
        // The cursor with a selection is the one pad2 just used; it follows the moving minion
        // within 0.2 and, once deselected, parks at x 1000.
        PlayerCursor cursor = System.Array.Find(Object.FindObjectsOfType<PlayerCursor>(), c => c.selected != null);

        Program.RunLine("wait 0.5");
        Assert.True(Vector3.Distance(cursor.selected.transform.position, cursor.transform.position) < 0.2f);
        Assert.NotEqual(Grid.GetGridPoint(5, Player.PLAYER_2).position, cursor.transform.position);

        cursor.Deselect();
        Program.RunLine("wait 0.5");
        Assert.Equal(Vector3.right * 1000f, cursor.transform.position);
    }
}
