/*
 * Maps world x/y positions to cells of an A* grid and keeps the current best path from the start
 * to the target cell. Native positions are turned into cell indices by offsetting and flooring,
 * and cells are turned back into native cell centres. Tower add and remove events from the scene's
 * notifier mark cells in the grid. FindBestPath runs A* and, unless the run is temporary, stores
 * the result in both grid and native form. Later checks compare enemy paths, tower spots or
 * blockages against that stored path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Radar : EventListener
{

    /// <summary>
    /// Cell size in native units. HALF_CELL_WIDTH and HALF_CELL_HEIGHT are exactly half of these
    /// values.
    /// </summary>
    public static float NATIVE_TO_GENERIC_RATIO_WIDTH = 1.335f;
    public static float NATIVE_TO_GENERIC_RATIO_HEIGHT = 1.727f;

    public static float HALF_CELL_WIDTH = 0.6675f;
    public static float HALF_CELL_HEIGHT = 0.8635f;

    /// <summary>
    /// Half the field size. Adding it shifts native coordinates so that the field's lower-left edge
    /// lands at zero.
    /// </summary>
    public static float NATIVE_FIELD_WIDTH_HALF = 13.36f;
    public static float NATIVE_FIELD_HEIGHT_HALF = 12.95f;

    public static float TOWER_Z_LOC = 2.6f;
    public static float ENEMY_Z_LOC = 2.8f;
    /// <summary>
    /// Takes ENEMY_Z_LOC's value, which is already set because it is declared above.
    /// </summary>
    public static float ENEMY_AIR_Z_LOC = ENEMY_Z_LOC;

    /// <summary>
    /// Its own notifier, separate from the scene's notifier that this radar listens to.
    /// </summary>
    public EventNotifier notifier = new EventNotifier();

    private Vector2 iStartLoc;
    private Vector2 iTargetLoc;

    Vector2[] bestPath;

    Scene scene;

    public Vector2 startLoc
    {
        get { return iStartLoc; }
        set { iStartLoc = value; }
    }

    public Vector2 targetLoc
    {
        get { return iTargetLoc; }
        set { iTargetLoc = value; }
    }

    public Vector2 ConvertFromNativeToGeneric(Vector2 nativeVector)
    {
        Vector2 genericVector = new Vector2();
        genericVector.x = (nativeVector.x + NATIVE_FIELD_WIDTH_HALF) / NATIVE_TO_GENERIC_RATIO_WIDTH;
        genericVector.y = (nativeVector.y + NATIVE_FIELD_HEIGHT_HALF) / NATIVE_TO_GENERIC_RATIO_HEIGHT;
        // Example: native (0, 0) gives x = 13.36/1.335 ≈ 10.007 and y = 12.95/1.727 ≈ 7.498, which
        // floor to cell (10, 7).
        genericVector.x = Mathf.Floor(genericVector.x);
        genericVector.y = Mathf.Floor(genericVector.y);
        return genericVector;
    }


    public Vector2 ConvertFromGenericToNative(Vector2 genericVector)
    {

        // Returns the cell centre. Example: cell (10, 7) gives x = 10.5·1.335 − 13.36 = 0.6575 and
        // y = 7.5·1.727 − 12.95 = 0.0025.
        return new Vector2(((genericVector.x + 0.5f) * NATIVE_TO_GENERIC_RATIO_WIDTH) - NATIVE_FIELD_WIDTH_HALF,
                            ((genericVector.y + 0.5f) * NATIVE_TO_GENERIC_RATIO_HEIGHT) - NATIVE_FIELD_HEIGHT_HALF
        );
    }

    AStarSetup aStarSetup = new AStarSetup();

    public void Initialize(Scene scene)
    {

        this.scene = scene;

        // The grid has to be set up before registering, because tower events write into it
        // straight away.
        aStarSetup.Initiate();


        // From here on, tower add and remove events from the scene reach EventOccurred.
        scene.GetEventNotifier().RegisterListener(this);

    }

    public void Destroy()
    {
        scene.GetEventNotifier().UnRegisterListener(this);
        scene = null;
    }

    public Vector2[] FindBestPath(bool isTemp)
    {
        // Uses the stored start and target locations.
        return FindBestPath(iStartLoc, isTemp);
    }

    public Vector2[] GetBestPath()
    {
        return bestPath;
    }

    public System.Collections.IList GetNonWalkablePositions()
    {
        System.Collections.IList positions = new System.Collections.ArrayList();

        // Scans the whole grid and returns node locations in cell coordinates, not native ones.
        Node[,] battleField = aStarSetup.GetBattleField();
        for (int i = 0; i < battleField.GetLength(0); i++)
        {
            for (int j = 0; j < battleField.GetLength(1); j++)
            {
                if (!battleField[i, j].isWalkable)
                    positions.Add(battleField[i, j].location);

            }
        }
        return positions;
    }

    public bool IsNonWalkable(Vector2 location)
    {
        bool isNonWalkable = false;
        Vector2 genericLoc = ConvertFromNativeToGeneric(location);
        Node[,] battleField = aStarSetup.GetBattleField();
        int x = (int)genericLoc.x;
        int y = (int)genericLoc.y;
        // Indices at or beyond the grid size count as walkable.
        if ((x < battleField.GetLength(0) && y < battleField.GetLength(1)) && (!battleField[x, y].isWalkable))
        {
            isNonWalkable = true;
        }

        return isNonWalkable;
    }

    public bool IsNonWalkableGeneric(int x, int y)
    {
        bool isNonWalkable = false;
        Node[,] battleField = aStarSetup.GetBattleField();

        if ((x < battleField.GetLength(0) && y < battleField.GetLength(1)) && (!battleField[x, y].isWalkable))
        {
            isNonWalkable = true;
        }

        return isNonWalkable;
    }

    public void SetAsNonWalkable(Vector2 location)
    {
        Vector2 genericLoc = ConvertFromNativeToGeneric(location);
        Node[,] battleField = aStarSetup.GetBattleField();
        int x = (int)genericLoc.x;
        int y = (int)genericLoc.y;
        // Cells at or beyond the grid size are ignored.
        if ((x < battleField.GetLength(0) && y < battleField.GetLength(1)))
        {
            battleField[x, y].isWalkable = false;
        }

    }

    public void SetAsNonWalkableGeneric(Vector2 genericLocation)
    {
        Node[,] battleField = aStarSetup.GetBattleField();
        int x = (int)genericLocation.x;
        int y = (int)genericLocation.y;
        if ((x < battleField.GetLength(0) && y < battleField.GetLength(1)))
        {
            battleField[x, y].isWalkable = false;
        }
    }

    Node[] bestPathGeneric;

    public Vector2[] FindBestPath(Vector2 startLocation, bool isTemp)
    {
        return FindBestPath(startLocation, iTargetLoc, isTemp);
    }

    public Vector2[] FindBestPath(Vector2 startLocation, Vector2 targetLocation, bool isTemp)
    {
        // Both ends are snapped to cells first, so any point inside a cell gives the same search.
        Node[] path = aStarSetup.RunAStar(ConvertFromNativeToGeneric(startLocation),
                                          ConvertFromNativeToGeneric(targetLocation), isTemp);

        Vector2[] nativePath = null;
        if (path != null)
        {
            nativePath = new Vector2[path.Length];
            int index = 0;
            foreach (Node node in path)
            {
                nativePath[index++] = ConvertFromGenericToNative(node.location);
            }
        }
        // A temporary run leaves the stored path alone. A non-temporary run that finds nothing
        // stores null in both fields.
        if (!isTemp)
        {
            bestPathGeneric = path;
            bestPath = nativePath;
        }


        return nativePath;
    }


    private void notifyPathIsModified()
    {
        Event_EVRAREX eventOccurred = new Event_EVRAREX();
        eventOccurred.type = Event_EVRAREX.PATH_MODIFIED;

        notifier.notify(eventOccurred);
    }

    #region EventListener implementation
    public void EventOccurred(Event_EVRAREX eventOccurred)
    {

        // Only tower add and tower remove events are handled; any other type is ignored, and the
        // path is not recomputed here.
        if (eventOccurred.type == Event_EVRAREX.TOWER_ADDED)
        {
            TowerLocationModified(eventOccurred);
        }
        else if (eventOccurred.type == Event_EVRAREX.TOWER_REMOVED)
        {
            TowerLocationModified(eventOccurred);
        }

    }


    private void TowerLocationModified(Event_EVRAREX eventOccurred)
    {
        if (eventOccurred.type == Event_EVRAREX.TOWER_ADDED)
        {
            // The event position is cast to Vector2 and snapped to a cell before the grid is
            // updated.
            aStarSetup.TowerAdded(ConvertFromNativeToGeneric((Vector2)eventOccurred.position));
        }
        else if (eventOccurred.type == Event_EVRAREX.TOWER_REMOVED)
        {
            aStarSetup.TowerRemoved(ConvertFromNativeToGeneric((Vector2)eventOccurred.position));
        }
    }
    #endregion EventListener implementation

    public void TowerAdded(Vector2 towerLoc)
    {
        aStarSetup.TowerAdded(ConvertFromNativeToGeneric(towerLoc));
    }

    public void TowerRemoved(Vector2 towerLoc)
    {
        aStarSetup.TowerRemoved(ConvertFromNativeToGeneric(towerLoc));
    }

    public void PrintPath(string label, Vector2[] path)
    {
        if (path != null)
        {
            for (int i = 0; i < path.Length; i++)
            {
                // Each point is appended as " (x, y)"; a null path logs " empty".
                label += " (" + path[i].x + ", " + path[i].y + ")";
            }
        }
        else
        {
            label += " empty";
        }
        Debug.Log(label);
    }

    public void PrintPath(string label, Node[] path)
    {
        if (path != null)
        {
            for (int i = 0; i < path.Length; i++)
            {
                label += " (" + path[i].location.x + ", " + path[i].location.y + ")";
            }
        }
        else
        {
            label += " empty";
        }
        Debug.Log(label);
    }

    /// <summary>
    /// Answers whether a tower here would cut the start off from the target. It blocks the cell for
    /// a moment, runs a temporary search, then frees the cell again. The start cell always counts
    /// as part of the path.
    /// </summary>
    public bool IsPartOfBestPath(Vector3 position)
    {
        Vector2 location = new Vector2(position.x, position.y);
        if (!IsStartLoc(location))
        {
            scene.GetRadar().TowerAdded(location);
            Vector2[] testBestPath = scene.GetRadar().FindBestPath(true);
            // The removal has to follow the probe so the grid returns to its earlier state.
            scene.GetRadar().TowerRemoved(location);
            // Returns true only when no path is left at all; a longer detour still counts as free.
            if (testBestPath == null)
                return true;
        }
        else
        {
            return true;
        }
        return false;
    }

    bool IsStartLoc(Vector2 loc)
    {
        Vector2 genericLoc = ConvertFromNativeToGeneric(loc);
        Vector2 genericStartLoc = ConvertFromNativeToGeneric(iStartLoc);
        // Compared by cell, so any position inside the start cell matches.
        if ((genericStartLoc.x == genericLoc.x) && (genericStartLoc.y == genericLoc.y))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks every stored grid node against the current grid. With no stored path it reports not
    /// blocked.
    /// </summary>
    public bool IsBestPathBlocked()
    {
        bool isBlocked = false;
        if (bestPathGeneric != null)
        {
            foreach (Node node in bestPathGeneric)
            {
                if (IsNonWalkableGeneric((int)node.location.x, (int)node.location.y))
                {
                    isBlocked = true;
                }
            }
        }
        Debug.Log("IsBestPathBlocked" + isBlocked + ", Size:" + (bestPathGeneric != null ? bestPathGeneric.GetLength(0) : 0));
        return isBlocked;
    }

    /// <summary>
    /// Requires a stored best path; matches by cell after converting loc.
    /// </summary>
    public bool IsOnBestPath(Vector2 loc)
    {
        Debug.Log("loc" + loc);
        Vector2 genericLoc = ConvertFromNativeToGeneric(loc);
        Debug.Log("genericLoc" + genericLoc);
        bool isOnBestPath = false;
        foreach (Node node in bestPathGeneric)
        {
            if (node.location.x == genericLoc.x)
            {
                if (node.location.y == genericLoc.y)
                {
                    isOnBestPath = true;
                    Debug.Log("node.location" + node.location);
                }
            }
        }
        Debug.Log("isOnBestPath" + isOnBestPath);
        return isOnBestPath;
    }

    /// <summary>
    /// Checks whether the rest of an enemy's path is the same as the tail of the best path. The
    /// enemy's next waypoint is looked up in bestPath. Its remaining point count must equal the
    /// count from that match to the end, and then every later point must agree. Requires
    /// enemyPathIndex + 1 &lt; enemyPath.Length and a stored bestPath.
    /// </summary>
    public bool IsStillOnBestPath(Vector2[] enemyPath, int enemyPathIndex)
    {
        bool isSame = true;

        bool isOnPaths = false;

        // Example: a path of 6 points at index 1 gives remaining = 4, and the next waypoint is
        // enemyPath[2].
        int remaining = enemyPath.Length - (enemyPathIndex + 1);

        Vector2 nextWaypoint = enemyPath[enemyPathIndex + 1];
        Vector2 bestPathPoint;
        int i = 0;

        for (i = 0; i < bestPath.Length; i++)
        {
            bestPathPoint = bestPath[i];
            if ((nextWaypoint.x == bestPathPoint.x) && (nextWaypoint.y == bestPathPoint.y))
            {
                // Continuing the example: with a bestPath of 7 points, a match at i = 3 passes
                // because 7 − 3 = 4.
                if (bestPath.Length - i == remaining)
                {
                    isOnPaths = true;
                }
                else
                {
                    isSame = false;
                }
                break;
            }

        }

        if (isOnPaths)
        {
            // The index moves in step, so enemyPath[2..5] is compared with bestPath[3..6]; the
            // first pair repeats the match already found.
            for (int j = i; j < bestPath.Length; j++)
            {
                enemyPathIndex += 1;
                if (enemyPath[enemyPathIndex].x != bestPath[j].x ||
                    enemyPath[enemyPathIndex].y != bestPath[j].y)
                {
                    isSame = false;
                    break;
                }
            }
        }
        else
        {
            isSame = false;
        }
        Debug.Log("isStillOnBestPath:" + isSame);
        return isSame;
    }

    public bool IsSameAsBestPath(Vector2[] newPath)
    {
        PrintPath("BestPath:", bestPath);
        PrintPath("NewPath :", newPath);
        bool isSame = true;

        // Paths must have the same length and identical coordinates at every index.
        if (bestPath.Length == newPath.Length)
        {
            for (int i = 0; i < bestPath.Length; i++)
            {
                if ((bestPath[i].x != newPath[i].x) || (bestPath[i].y != newPath[i].y))
                {
                    isSame = false;
                    break;
                }
            }

        }
        else
        {
            isSame = false;
        }
        Debug.Log("isSame:" + isSame);
        return isSame;
    }
}
