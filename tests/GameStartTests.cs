/*
 * Checks the scene as it stands after start: the marker, the billboards, the eye's hit flash and
 * the grid's lookups, all through shared statics such as Grid and Player.PLAYER_1.
 */
using UnityEngine;
using Xunit;

public class GameStartTests : SceneTest
{
    [Fact]
    public void StartBuildsTheGridAndPutsTheMarkerOnAGridPoint()
    {
        Vector3 marker = GameObject.Find("Marker").transform.position;

        Assert.Equal(1f, marker.y);
        // The marker floats one unit above a grid point, so taking Vector3.up away must land
        // exactly on the closest point.
        Assert.Equal(0f, Vector3.Distance(marker - Vector3.up, Grid.GetClosest(marker).position));
        Assert.NotNull(Player.PLAYER_1.enemy);
    }

    [Fact]
    public void BillboardsFaceTheCameraAndTurnWithIt()
    {
        Transform camera = Camera.main.transform;
        camera.Rotate(new Vector3(30f, 45f, 0f));

        GameObject late = new GameObject("late");
        // AddComponent runs Awake and OnEnable at once, so a billboard added after the camera
        // turned already faces it; later turns need OnCameraRotationChanged to reach every
        // billboard, the late one included.
        late.AddComponent<Billboard>();
        Assert.True(late.transform.rotation == camera.rotation);

        camera.Rotate(new Vector3(0f, 90f, 0f));
        Billboard.OnCameraRotationChanged();
        Assert.True(GameObject.Find("Eye_1").transform.rotation == camera.rotation);
        Assert.True(GameObject.Find("Eye_2").transform.rotation == camera.rotation);
        Assert.True(late.transform.rotation == camera.rotation);
    }

    [Fact]
    public void FlashOnHitShowsTheHitEyeForHalfASecond()
    {
        GameObject eye = GameObject.Find("Eye_1");
        eye.GetComponent<FlashOnHit>().FlashMe();
        Assert.Equal("EyeHit", eye.GetComponent<SpriteRenderer>().sprite.name);

        // The hit sprite must still show at 0.4 s and be gone by 0.6 s, which brackets the half
        // second.
        Program.RunLine("wait 0.4");
        Assert.Equal("EyeHit", eye.GetComponent<SpriteRenderer>().sprite.name);
        Program.RunLine("wait 0.2");
        Assert.Equal("EyeNormal", eye.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void GridQueries()
    {
        // Worked example: (-11, 3, 4) snaps to x -12.5 (1.5 away, against 3.5 for -7.5) and z 2.5
        // (1.5 away, against 3.5 for 7.5), with y dropped to 0; the borders span x -25 to 25 and z
        // -40 to 40.
        Assert.Equal(new Vector3(-12.5f, 0f, 2.5f), Grid.GetClosest(new Vector3(-11f, 3f, 4f)).position);
        Assert.Equal(new Vector3(-7.5f, 0f, -37.5f), Grid.GetGridPoint(3, Player.PLAYER_1).position);
        Assert.Equal(new Vector3(-7.5f, 0f, 37.5f), Grid.GetGridPoint(3, Player.PLAYER_2).position);
        Assert.Equal(new Rect(-25f, -40f, 50f, 80f), Grid.borders);

        // Every cell of the 10 by 16 grid but this one gets a dead minion, so all 20 random draws
        // must return it.
        GridPoint free = Program.Cell(7, 9);
        for (int row = 0; row < 10; row++)
        {
            for (int column = 0; column < 16; column++)
            {
                if (Program.Cell(row, column) != free)
                {
                    Minion.Spawn(Program.Cell(row, column), MinionType.DEAD, Player.PLAYER_1);
                }
            }
        }
        for (int i = 0; i < 20; i++)
        {
            Assert.Same(free, Grid.randomFreeGridPoint);
        }
        // All neighbours of (0,0) are occupied: a plain RandomNeighbour still returns one, but
        // passing true gives null.
        Assert.NotNull(Program.Cell(0, 0).RandomNeighbour());
        Assert.Null(Program.Cell(0, 0).RandomNeighbour(true));
        Assert.Equal(4, Program.Cell(7, 9).neighboursList.Count);
        Assert.Null(Program.Cell(0, 15).neighbour_E);
    }
}
