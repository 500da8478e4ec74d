using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One cell of the battlefield grid for the A* search. location is the generic cell (x, y); the
/// search fills parent and the costs, and AStar sorts its open list by fCost.
/// </summary>
public class Node : IComparable<Node> {

	public Vector2 location;
	public bool isWalkable = true;
	public bool isTargetNode = false;
	public List<Node> adjascentNodes = new List<Node>();
	public Node parent;
	public int gCost;
	public int hCost;
	public int fCost;

	public Node(Vector2 location) {
		this.location = location;
	}

	public int CompareTo(Node other) {
		return fCost.CompareTo(other.fCost);
	}
}
