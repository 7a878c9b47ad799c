/*
 * Builds a 16 by 10 lattice of GridPoints on the XZ plane and offers lookups over it: nearest to a
 * position, by player column and row, and at random. Init must run first, because Generate is the
 * only place gridPoints is created, and the border Rect is computed right after it. Rows run along
 * world X and columns along world Z, and each point is linked to its four neighbours by list
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Grid
{
    private const int width = 16;
    private const int length = 10;
    public const float cell_width = 5f;
    public const float cell_length = 5f;

    private const bool drawConnections = false;
    private const bool drawCenters = false;
    private const bool drawCells = false;

    /// <summary>
    /// The Rect lives in XZ space: its x range is world X and its y range is world Z, which is how
    /// the minion AIs read it.
    /// </summary>
    private static Rect borderRect;
    public static Rect borders { get { return borderRect; } }

    private static Vector3 origin = Vector3.zero;

    private static List<GridPoint> gridPoints;

    public static GridPoint randomGridPoint { get { return gridPoints.Random(); } }

    public static GridPoint randomFreeGridPoint
    {
        get
        {
            List<GridPoint> toSelectFrom = new List<GridPoint>();
            foreach (GridPoint potentialGP in gridPoints)
            {
                if (!potentialGP.occupied)
                {
                    toSelectFrom.Add(potentialGP);
                }
            }

            return toSelectFrom.Random();
        }
    }



    public static void Init()
    {
        Generate();

        // With origin at zero, topLeft starts as (-40, -25) and is swapped to (-25, -40), giving a
        // Rect spanning x -25..25 and y -40..40, the outer edges of the generated cells.
        Vector2 topLeft = new Vector2(origin.x - 8f * cell_width, origin.z - 5f * cell_length);
        topLeft = new Vector2(topLeft.y, topLeft.x);
        float height = 8f * cell_width * 2f;
        float width2 = 5f * cell_length * 2f;
        borderRect = new Rect(topLeft.x, topLeft.y, width2, height);
    }

    public static GridPoint GetClosest(Vector3 pos)
    {
        GridPoint closest = null;
        float minDistance = float.PositiveInfinity;
        
        foreach(GridPoint gp in gridPoints)
        {
            // Squared distance keeps the same ordering without a square root; on ties the earlier
            // point in the list wins.
            float distance = Vector3.SqrMagnitude(pos - gp.position);
            if (distance < minDistance)
            {
                minDistance = distance;
                closest = gp;
            }
        }

        return closest;
    }

    private static void Generate()
    {
        gridPoints = new List<GridPoint>();

        // cornerA is the centre of the first cell: (-25, 0, -40) plus half a cell gives (-22.5, 0,
        // -37.5).
        Vector3 cornerA = origin - new Vector3(25f, 0f, 40f) + new Vector3(cell_length / 2f, 0, cell_width / 2f);

        for (int j = 0; j < length; j++)
        {
            for(int i = 0; i < width; i++)
            {
                // Row j steps along X and column i along Z, so the point for (j, i) sits at index
                // j*16 + i.
                Vector3 pos = cornerA + new Vector3(cell_length * j, 0f, cell_width * i);
                gridPoints.Add(new GridPoint(pos));
            }
        }

        for(int k = 0; k < gridPoints.Count; k++)
        {
            GridPoint current = gridPoints[k];

            // Moving by width in the index moves a whole row, so N is the previous row and S the
            // next one.
            if(k - width >= 0) { current.neighbour_N = gridPoints[k - width]; }
            if(k + width < gridPoints.Count) { current.neighbour_S = gridPoints[k + width]; }

            // The modulo checks stop E and W links from wrapping into the next row; for example k
            // = 15 gets no E and k = 16 gets no W.
            if ((k + 1) % width != 0) { current.neighbour_E = gridPoints[k + 1]; }
            if (k % width != 0) { current.neighbour_W = gridPoints[k - 1]; }
        }
    }

    public static GridPoint GetGridPoint(int height, Player player)
    {
        int i = -1;
        if(player == Player.PLAYER_1) { i = 0; }
        if (player == Player.PLAYER_2) { i = 15; }

        // height selects the row; for example height 3 for PLAYER_2 gives index 15 + 48 = 63, the
        // last column of row 3.
        i += width * height;

        return gridPoints[i];
    }

    public static void OnDrawGizmos()
    {
        if (!Application.isPlaying) return;
        if (gridPoints == null) return;

        foreach(GridPoint gp in gridPoints)
        {
        }
    }
}
