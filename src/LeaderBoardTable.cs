/*
 * Holds the text meshes for one leaderboard row: rank, name and score.
 */
using UnityEngine;

public class LeaderBoardTable : MonoBehaviour {
	
	public TextMesh rank;
	public TextMesh playerName;
	public TextMesh playerScore;

}
