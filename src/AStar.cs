/*
 * Finds a grid path with an A* search and leaves the route in the nodes' parent links: from the
 * reached target, parent leads back to the start, whose parent is null. FindPath expands nodes,
 * the cost methods price each neighbour it reaches, and HasAdjascentNonWalkableNode reads
 * battleField to reject diagonal steps past a blocked cell. battleField must therefore be set
 * before a search that can step diagonally.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

	
		public class AStar {
			
			private Node iStartNode, iTargetNode;
			private List<Node> openList = new List<Node>();
			private IList closedList = new ArrayList();
			private Node[,] iBattleField;
			private bool isTargetFound = false;
			private int cnt = 0;
			
			public Node[,] battleField{
				get{return iBattleField;}
				set{iBattleField = value;}
			}
			
			public AStar() {
			
			}
			
			public Node startNode{
				set{iStartNode = value;}
			}
			
			public Node targetNode{
				set{iTargetNode = value;}
			}
			
			public  bool IsTargetFound(){
				return isTargetFound;
			}
			
			/// <summary>
			/// Synchronized lets calls on one instance run only one at a time, since the open list,
			/// closed list and result flag are instance state shared by every call.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void FindPath(Node sNode, Node tNode) {
				// Each call starts with empty open and closed lists and a start node without a
				// parent, so nothing from an earlier search is left over.
				isTargetFound = false;
				openList.Clear();
				closedList.Clear();
				iStartNode = sNode;
				iTargetNode = tNode;
				iStartNode.parent = null;
				openList.Add(iStartNode); 
				// The search stops when a node flagged isTargetNode comes off the open list, not
				// by comparing with iTargetNode, or when the open list runs out, which leaves
				// isTargetFound false.
				while (!isTargetFound && openList.Count > 0) {
					openList.Sort ();
					Node nextNode = openList[0];
					openList.Remove(nextNode);
					closedList.Add(nextNode);
					if (nextNode.isTargetNode) {
						isTargetFound = true;
					}else{
						cnt++;
						cnt= cnt + nextNode.adjascentNodes.Count;
						foreach (Node n in nextNode.adjascentNodes) {
							if (n.isWalkable) {
								if (!(closedList.Contains(n))) {
									if(!HasAdjascentNonWalkableNode(nextNode,n)){
										if(!(openList.Contains(n))){
											openList.Add(n);
											// parent must be set before FindGCost, which walks the
											// parent chain, and hCost before fCost, which adds the
											// two.
											n.parent = nextNode;
											n.gCost = FindGCost(n);
											n.hCost = FindHCost(n);
											n.fCost = FindFCost(n);
										}else if(openList.Contains(n)){
											// A node already queued is tentatively re-parented to
											// nextNode; an equal or lower cost keeps the new
											// parent, a higher one restores the old parent and
											// gCost.
											int oldGCost = n.gCost;
											Node oldParent = n.parent;
											n.parent = nextNode;
											int newGCost = FindGCost(n);
											if(newGCost <= oldGCost){
												n.gCost = newGCost;
												n.fCost = FindFCost(n);
												openList.Sort();
											}else{
												n.parent = oldParent;
												n.gCost = oldGCost;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			/// <summary>
			/// Only diagonal steps, where both coordinates differ, are checked: the two cells
			/// sharing a side with both nodes must be walkable, e.g. (0,0) to (1,1) tests (1,0) and
			/// (0,1); battleField is indexed [x,y] with coordinates cast to int.
			/// </summary>
			bool HasAdjascentNonWalkableNode(Node parent, Node nextNode){
				bool hasNonWalkableAdj = false;
				if(nextNode.location.x != parent.location.x){
					if(nextNode.location.y != parent.location.y){
						Vector2 p = parent.location;
						Vector2 n = nextNode.location;
						if(p.x < n.x && p.y < n.y){
							if(!battleField[(int)n.x,(int)n.y-1].isWalkable
								|| !battleField[(int)n.x-1,(int)n.y].isWalkable){
								hasNonWalkableAdj = true;
							}
						}else if(p.x < n.x && p.y > n.y){
							if(!battleField[(int)n.x,(int)n.y+1].isWalkable
								|| !battleField[(int)n.x-1,(int)n.y].isWalkable){
								hasNonWalkableAdj = true;
							}
						}else if(p.y < n.y){
							if(!battleField[(int)n.x+1,(int)n.y].isWalkable
								|| !battleField[(int)n.x,(int)n.y-1].isWalkable){
								hasNonWalkableAdj = true;
							}
						}else{
							if(!battleField[(int)n.x+1,(int)n.y].isWalkable
								|| !battleField[(int)n.x,(int)n.y+1].isWalkable){
								hasNonWalkableAdj = true;
							}
						}
					}
				}
				return hasNonWalkableAdj;
			}
			
			int FindFCost(Node nextNode){
				return nextNode.gCost + nextNode.hCost;
			}
			
			/// <summary>
			/// Recomputes the whole route cost back to the start: 14 for each link where x and y
			/// both change, 10 otherwise, so (0,0) to (1,1) to (2,1) costs 14 + 10 = 24.
			/// </summary>
			int FindGCost(Node nextNode){
				int g = 0;
				Node parent = nextNode.parent;
				Node child = nextNode;
				while(parent != null){
					if(child.location.x != parent.location.x){
						if(child.location.y != parent.location.y){
							g = g + 14;
						}else{
							g = g + 10;
						}
					}else{
						g = g + 10;
					}
					child=parent;
					parent=parent.parent;
				}
				return g;
			}
			
			/// <summary>
			/// Only the x distance counts, times 10 and truncated: target x 5 and node x 2 give 30,
			/// a node at x 7 gives -20.
			/// </summary>
			int FindHCost (Node nextNode ){
				int h;
				h = (int)(iTargetNode.location.x - nextNode.location.x);
				h = h * 10;
				return h;
			}
		}
