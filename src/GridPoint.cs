/*
 * One cell of the board: a fixed position, the minion standing on it, and up to four neighbour
 * links stored in N, E, S, W order. A cell counts as occupied exactly when minion is set. The
 * random neighbour helpers build a fresh candidate list from those links, optionally skipping
 * occupied cells, and the weighted version draws by per-direction weights.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridPoint
{
    public GridPoint(Vector3 position)
    {
        this.position = position;
    }

    public Vector3 position { get; private set; }
    public Minion minion;
    public bool occupied
    {
        get
        {
            return minion != null;
        }
        // Setting false clears the minion; setting true changes nothing, so OccupyBy is how a cell
        // gets filled.
        set
        {
            if (!value)
            {
                minion = null;
            }
        }
    }

    /// <summary>
    /// Slots 0..3 are N, E, S, W, matching the neighbour_ properties; an edge cell keeps null in
    /// each slot that has no neighbour.
    /// </summary>
    public GridPoint[] neighbours = new GridPoint[4];
    public List<GridPoint> neighboursList
    {
        get
        {
            // A new list is built on every read, so callers may change it; edge cells yield two or
            // three entries.
            List<GridPoint> list = new List<GridPoint>();
            foreach(GridPoint n in neighbours)
            {
                if(n != null)
                {
                    list.Add(n);
                }
            }
            return list;
        }
    }
    
    public GridPoint RandomNeighbour()
    {
        return RandomNeighbour(false);
    }

    public GridPoint RandomNeighbour(bool onlyUnoccupied)
    {
        List<GridPoint> selectFrom = new List<GridPoint>();
        foreach (GridPoint gp in neighboursList)
        {
            if (!onlyUnoccupied || !gp.occupied)
            {
                selectFrom.Add(gp);
            }
        }

        return selectFrom.Random();
    }

    public GridPoint RandomNeighbourWeighted(bool onlyUnoccupied, Dictionary<Direction, float> weightDictionary)
    {
        float summedWeight = 0f;
        List<GridPoint> selectFrom = new List<GridPoint>();
        List<float> selectWeights = new List<float>();
        List<Direction> selectDirections = new List<Direction>();

        // Only directions present in weightDictionary can be chosen; a neighbour whose direction
        // is missing from it is never picked.
        foreach (KeyValuePair<Direction, float> pair in weightDictionary)
        {
            GridPoint potentialSelection = GetNeighbour(pair.Key);

            if (potentialSelection != null)
            {
                if (!onlyUnoccupied || !potentialSelection.occupied)
                {
                    selectFrom.Add(potentialSelection);
                    selectWeights.Add(pair.Value);
                    selectDirections.Add(pair.Key);
                    summedWeight += pair.Value;
                }
            }
        }

        if (selectFrom.Count == 0)
        {
            // Null when no listed direction has a usable neighbour.
            return null;
        }

        List<GridPoint> possibleOutcomes = new List<GridPoint>();
        // Cumulative pick: with N = 1 and E = 3 both usable, summedWeight is 4, a draw up to 1
        // picks N and anything above picks E, so E wins about three times in four. If all weights
        // are zero the draw is 0 and the first candidate is returned.
        float rnd = Random.Range(0f, summedWeight);

        float sum = 0f;
        for(int i = 0; i < selectFrom.Count; i++)
        {
            sum += selectWeights[i];

            if(rnd <= sum)
            {
                return selectFrom[i];
            }
        }

        return null;
    }

    public GridPoint GetNeighbour(Direction direction)
    {
        switch (direction)
        {
            case Direction.NORTH:
                return neighbour_N;

            case Direction.EAST:
                return neighbour_E;

            case Direction.SOUTH:
                return neighbour_S;

            case Direction.WEST:
                return neighbour_W;

            default:
                return null;
        }
    }

    public GridPoint neighbour_N { get { return neighbours[0]; } set { neighbours[0] = value; } }
    public GridPoint neighbour_E { get { return neighbours[1]; } set { neighbours[1] = value; } }
    public GridPoint neighbour_S { get { return neighbours[2]; } set { neighbours[2] = value; } }
    public GridPoint neighbour_W { get { return neighbours[3]; } set { neighbours[3] = value; } }

    public void OccupyBy(Minion minion)
    {
        this.minion = minion;
    }
}
