using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the battlefield grid used by Radar, indexed [x, y] by generic cell, and runs the A*
/// search on it. Cells are walkable unless a map block or a tower marks them.
/// </summary>
public class AStarSetup {

	/// <summary>
	/// 20 by 15 cells: the native field size divided by the cell size, rounded.
	/// </summary>
	public static int FIELD_WIDTH = Mathf.RoundToInt((2 * Radar.NATIVE_FIELD_WIDTH_HALF) / Radar.NATIVE_TO_GENERIC_RATIO_WIDTH);
	public static int FIELD_HEIGHT = Mathf.RoundToInt((2 * Radar.NATIVE_FIELD_HEIGHT_HALF) / Radar.NATIVE_TO_GENERIC_RATIO_HEIGHT);

	private Node[,] battleField;

	public AStarSetup() {
	}

	/// <summary>
	/// Builds a fresh grid, every cell walkable, each node linked to its up to eight neighbours.
	/// </summary>
	public void Initiate() {
		battleField = new Node[FIELD_WIDTH, FIELD_HEIGHT];
		for(int x = 0; x < FIELD_WIDTH; x++) {
			for(int y = 0; y < FIELD_HEIGHT; y++) {
				battleField[x, y] = new Node(new Vector2(x, y));
			}
		}
		for(int x = 0; x < FIELD_WIDTH; x++) {
			for(int y = 0; y < FIELD_HEIGHT; y++) {
				for(int i = x - 1; i <= x + 1; i++) {
					for(int j = y - 1; j <= y + 1; j++) {
						if((i != x || j != y) && IsOnGrid(i, j)) {
							battleField[x, y].adjascentNodes.Add(battleField[i, j]);
						}
					}
				}
			}
		}
	}

	private static bool IsOnGrid(int x, int y) {
		return x >= 0 && x < FIELD_WIDTH && y >= 0 && y < FIELD_HEIGHT;
	}

	public Node[,] GetBattleField() {
		return battleField;
	}

	public void TowerAdded(Vector2 cell) {
		battleField[(int)cell.x, (int)cell.y].isWalkable = false;
	}

	public void TowerRemoved(Vector2 cell) {
		battleField[(int)cell.x, (int)cell.y].isWalkable = true;
	}

	/// <summary>
	/// Returns the nodes from startCell to targetCell (start first, target last), or null when the
	/// target can't be reached or either cell lies off the 20 by 15 grid (an enemy not yet on the
	/// field). Every node's search state is cleared first and each run takes a fresh AStar, so no
	/// run depends on an earlier one. isTemp is Radar's business: it decides whether to keep the
	/// result.
	/// </summary>
	public Node[] RunAStar(Vector2 startCell, Vector2 targetCell, bool isTemp) {
		if(!IsOnGrid((int)startCell.x, (int)startCell.y) || !IsOnGrid((int)targetCell.x, (int)targetCell.y)) {
			return null;
		}
		foreach(Node node in battleField) {
			node.isTargetNode = false;
			node.parent = null;
			node.gCost = 0;
			node.hCost = 0;
			node.fCost = 0;
		}
		Node startNode = battleField[(int)startCell.x, (int)startCell.y];
		Node targetNode = battleField[(int)targetCell.x, (int)targetCell.y];
		targetNode.isTargetNode = true;

		AStar aStar = new AStar();
		aStar.battleField = battleField;
		aStar.FindPath(startNode, targetNode);
		if(!aStar.IsTargetFound()) {
			return null;
		}

		List<Node> path = new List<Node>();
		for(Node node = targetNode; node != null; node = node.parent) {
			path.Insert(0, node);
		}
		return path.ToArray();
	}
}
