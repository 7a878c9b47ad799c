/*
 * Spawns minions of each type on chosen cells, lets scripted time run, and checks where they end,
 * what they kill and what they turn into. Destroyed minions are tested with == null, because the
 * engine's operator treats a destroyed object as null while Assert.Null sees only real null
 * references.
 */
using UnityEngine;
using Xunit;

public class MinionTests : SceneTest
{
    private static void AssertCell(int row, int column, MinionType type, Player player)
    {
        Minion minion = Program.Cell(row, column).minion;
        // The overloaded != also fails for a destroyed minion, so a cell holding one reports
        // nothing there.
        Assert.True(minion != null, "nothing at " + row + "," + column);
        Assert.Equal(type, minion.type);
        Assert.Same(player, minion.player);
    }

    private static void Frames(float seconds)
    {
        // Invariant culture keeps the decimal point a dot, so a line such as "wait 0.1" reads the
        // same under any locale.
        Program.RunLine("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    [Fact]
    public void MarkerStepsSwitchesSideAndSpawns()
    {
        // Eleven W and A pairs and five more A drive the marker into the corner, and it must end
        // on cell (0,0); S and D then step it one row and one column.
        Transform marker = GameObject.Find("Marker").transform;
        for (int i = 0; i < 11; i++)
        {
            Program.RunLine("W");
            Program.RunLine("A");
        }
        Program.RunLine("A");
        Program.RunLine("A");
        Program.RunLine("A");
        Program.RunLine("A");
        Program.RunLine("A");
        Program.RunLine("");
        Assert.Equal(Program.Cell(0, 0).position + Vector3.up, marker.position);

        Program.RunLine("S");
        Program.RunLine("D");
        Program.RunLine("");
        Assert.Equal(Program.Cell(1, 1).position + Vector3.up, marker.position);

        // Alpha4 spawns a melee for player one; after Alpha1 the same key spawns for player two,
        // the side switch the test name refers to.
        Program.RunLine("Alpha4");
        AssertCell(1, 1, MinionType.MELEE, Player.PLAYER_1);
        Program.RunLine("S");
        Program.RunLine("Alpha1");
        Program.RunLine("Alpha4");
        AssertCell(2, 1, MinionType.MELEE, Player.PLAYER_2);
    }

    [Fact]
    public void MeleesFightToTheDeathAndTrampleTheDead()
    {
        // The two opposing melees meet and kill each other, each leaving a dead body of its own
        // side; the lone melee walks through the dead minion at (6,6), removing it, so only two
        // dead remain.
        Minion.Spawn(Program.Cell(2, 5), MinionType.MELEE, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(2, 8), MinionType.MELEE, Player.PLAYER_2);
        Minion.Spawn(Program.Cell(6, 5), MinionType.MELEE, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(6, 6), MinionType.DEAD, Player.PLAYER_2);

        Frames(3f);

        AssertCell(2, 6, MinionType.DEAD, Player.PLAYER_1);
        AssertCell(2, 7, MinionType.DEAD, Player.PLAYER_2);
        Assert.Equal(2, Minions(MinionType.DEAD).Count);
        AssertCell(6, 7, MinionType.MELEE, Player.PLAYER_1);
        Assert.False(Program.Cell(6, 6).occupied);
    }

    [Fact]
    public void NecroTurnsANeutralIntoANecroballThatKillsWithItself()
    {
        // Within 0.1 s the necro claims the adjacent neutral as a dead minion of player one, by
        // 1.2 s one necroball of player one exists, and by 4.2 s the necroball is spent and the
        // melee at column 12 destroyed.
        Minion.Spawn(Program.Cell(4, 5), MinionType.NECRO, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(4, 6), MinionType.NEUTRAL, Player.PLAYER_2);
        Minion enemy = Minion.Spawn(Program.Cell(4, 12), MinionType.MELEE, Player.PLAYER_2);

        Frames(0.1f);
        AssertCell(4, 6, MinionType.DEAD, Player.PLAYER_1);

        Frames(1.1f);
        Assert.Same(Player.PLAYER_1, Assert.Single(Minions(MinionType.NECROBALL)).player);

        Frames(3f);
        Assert.Empty(Minions(MinionType.NECROBALL));
        Assert.True(enemy == null);
    }

    [Fact]
    public void GrabberPushesItsMineKillsNeutralsAndDiesToMelee()
    {
        Minion grabber = Minion.Spawn(Program.Cell(0, 5), MinionType.GRABBER, Player.PLAYER_1);
        Minion mine = Minion.Spawn(Program.Cell(0, 6), MinionType.MINE, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(4, 5), MinionType.GRABBER, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(4, 6), MinionType.NEUTRAL, Player.PLAYER_2);
        Minion doomed = Minion.Spawn(Program.Cell(8, 5), MinionType.GRABBER, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(8, 6), MinionType.MELEE, Player.PLAYER_2);

        // One frame is enough: a grabber pushes its own mine one cell on and steps in, another
        // turns the neutral dead for its owner, player two, and the third is destroyed by the
        // adjacent melee.
        Program.RunLine("");

        Assert.Same(Program.Cell(0, 7), mine.currentGridPoint);
        Assert.Same(Program.Cell(0, 6), grabber.currentGridPoint);
        AssertCell(4, 6, MinionType.DEAD, Player.PLAYER_2);
        Assert.True(doomed == null);
    }

    [Fact]
    public void NeutralStepsOnlyOntoAFreeNeighbour()
    {
        Minion neutral = Minion.Spawn(Program.Cell(0, 0), MinionType.NEUTRAL, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(0, 1), MinionType.DEAD, Player.PLAYER_1);

        // The dead minion blocks (0,1), so the neutral is still at (0,0) after 0.9 s and by 3.1 s
        // has stepped to (1,0), its only free neighbour.
        Frames(0.9f);
        Assert.Same(Program.Cell(0, 0), neutral.currentGridPoint);

        Frames(2.2f);
        Assert.Same(Program.Cell(1, 0), neutral.currentGridPoint);
        AssertCell(0, 1, MinionType.DEAD, Player.PLAYER_1);
    }

    [Fact]
    public void MineExplodesNextToAnEnemyButNotAGrabber()
    {
        // The melee walks in from two cells away; the mine holds at 0.1 s and is gone by 0.4 s,
        // killing the melee at (5,6) and its own side's neutral at (6,5), while the second mine,
        // next to an enemy grabber, stays idle.
        Minion mine = Minion.Spawn(Program.Cell(5, 5), MinionType.MINE, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(5, 7), MinionType.MELEE, Player.PLAYER_2);
        Minion.Spawn(Program.Cell(6, 5), MinionType.NEUTRAL, Player.PLAYER_1);
        Minion calm = Minion.Spawn(Program.Cell(1, 5), MinionType.MINE, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(0, 5), MinionType.GRABBER, Player.PLAYER_2);
        Minion.Spawn(Program.Cell(0, 4), MinionType.DEAD, Player.PLAYER_2);

        Frames(0.1f);
        Assert.True(mine != null);

        Frames(0.3f);
        Assert.True(mine == null);
        Assert.False(Program.Cell(5, 5).occupied);
        AssertCell(5, 6, MinionType.DEAD, Player.PLAYER_2);
        AssertCell(6, 5, MinionType.DEAD, Player.PLAYER_1);

        Frames(1f);
        Assert.Equal(Minion.State.IDLE, calm.state);
    }

    [Fact]
    public void PinballBouncesKillsAndHurtsThePlayerWhoseEndItPasses()
    {
        // Four pinballs run together: one first turned by Reflect, one that hits a neutral, one
        // that meets a bumper, and one near column 15 that passes player two's end, so only player
        // two loses a point from the starting 3.
        Minion wall = Minion.Spawn(Program.Cell(9, 0), MinionType.PINBALL, Player.PLAYER_1);
        wall.Reflect(wall.transform.position + new Vector3(1f, 0f, 1f));
        Minion hit = Minion.Spawn(Program.Cell(5, 3), MinionType.PINBALL, Player.PLAYER_1);
        Minion neutral = Minion.Spawn(Program.Cell(5, 4), MinionType.NEUTRAL, Player.PLAYER_2);
        Minion bounced = Minion.Spawn(Program.Cell(1, 3), MinionType.PINBALL, Player.PLAYER_1);
        Minion.Spawn(Program.Cell(1, 4), MinionType.BUMPER, Player.PLAYER_2);
        Minion end = Minion.Spawn(Program.Cell(3, 14), MinionType.PINBALL, Player.PLAYER_1);

        Frames(1.5f);

        Assert.True(wall.transform.position.x < 22.5f);
        Assert.True(neutral == null);
        Assert.True(hit.transform.position.z < -22.5f);
        Assert.True(bounced.transform.position.z < -22.5f);
        Assert.True(end == null);
        Assert.Equal(2, Player.PLAYER_2.hp);
        Assert.Equal(3, Player.PLAYER_1.hp);
    }

    [Fact]
    public void BumperComesToRestAndExpires()
    {
        // The bumper moves along z, is at rest by 1.5 s, and is destroyed by 15.1 s in all.
        Minion bumper = Minion.Spawn(Program.Cell(5, 5), MinionType.BUMPER, Player.PLAYER_1);

        Frames(1.5f);
        Vector3 rest = bumper.transform.position;
        Frames(1f);
        Assert.Equal(rest, bumper.transform.position);
        Assert.True(rest.z > Program.Cell(5, 5).position.z);

        Frames(12.6f);
        Assert.True(bumper == null);
    }

    [Fact]
    public void PiercersDestroyEachOther()
    {
        // Two opposing piercers on the same row must both be gone after 3 s.
        Minion first = Minion.Spawn(Program.Cell(5, 3), MinionType.PIERCER, Player.PLAYER_1);
        Minion second = Minion.Spawn(Program.Cell(5, 12), MinionType.PIERCER, Player.PLAYER_2);

        Frames(3f);

        Assert.True(first == null);
        Assert.True(second == null);
    }
}
