using UnityEngine;

/// <summary>
/// Marks the obstacle cells of maps 1 to 9 on the radar's 20 by 15 grid (x 0 to 19, y 0 to 14).
/// Enemies enter at x 0 and leave at x 19 on the rows Scene.InitiateBestPathAlgorithm sets; every
/// map leaves a walkable route between them. Nothing here marks a cell walkable again.
/// </summary>
public class LevelBlockHandler {

	/// <summary>
	/// Assigned through SetRadar, which must be called before any map.
	/// </summary>
	private Radar radar;

	public LevelBlockHandler() {
	}

	public void SetRadar( Radar argRadar ) {
		radar = argRadar;
	}

	/// <summary>
	/// Blocks every cell from (fromX, fromY) to (toX, toY), both corners included.
	/// </summary>
	private void BlockRectangle( int fromX, int fromY, int toX, int toY ) {
		for(int x = fromX; x <= toX; x++) {
			for(int y = fromY; y <= toY; y++) {
				radar.SetAsNonWalkableGeneric( new Vector2(x, y) );
			}
		}
	}

	/// <summary>
	/// Map 1, entry row 6, exit row 8. Six 2 by 2 houses, three along the bottom and three along
	/// the top; the street between them, y 4 to 9, stays open.
	/// </summary>
	public void SixHouses () {
		BlockRectangle( 4, 2, 5, 3 );
		BlockRectangle( 9, 2, 10, 3 );
		BlockRectangle( 14, 2, 15, 3 );
		BlockRectangle( 4, 10, 5, 11 );
		BlockRectangle( 9, 10, 10, 11 );
		BlockRectangle( 14, 10, 15, 11 );
	}

	/// <summary>
	/// Map 2, entry row 7, exit row 4. A pond in the middle, x 7 to 12 by y 6 to 9, with a tree
	/// clump at the top left and one at the bottom right.
	/// </summary>
	public void FairyLand_WithPond () {
		BlockRectangle( 7, 6, 12, 9 );
		BlockRectangle( 2, 11, 4, 13 );
		BlockRectangle( 15, 0, 17, 1 );
	}

	/// <summary>
	/// Map 3, entry row 12, exit row 6. Four tree clumps standing in turn from the top and the
	/// bottom, so the route weaves between them.
	/// </summary>
	public void Forest_HideAndSeek () {
		BlockRectangle( 3, 7, 4, 10 );
		BlockRectangle( 7, 2, 8, 5 );
		BlockRectangle( 11, 9, 12, 12 );
		BlockRectangle( 15, 3, 16, 6 );
	}

	/// <summary>
	/// Map 4, entry row 8, exit row 8. Two rows of parked cars, y 2 to 3 and y 11 to 12 from x 3 to
	/// 16, and an island on the straight line, x 8 to 11 by y 7 to 8.
	/// </summary>
	public void Carpark () {
		BlockRectangle( 3, 2, 16, 3 );
		BlockRectangle( 3, 11, 16, 12 );
		BlockRectangle( 8, 7, 11, 8 );
	}

	/// <summary>
	/// Map 5, entry row 8, exit row 3. A butterfly: a body at x 9 to 10 from y 6 to 11 with an
	/// upper and a lower wing on each side. The route passes the left wings at row 8 and goes under
	/// the butterfly.
	/// </summary>
	public void Forest_ButterFly_Field () {
		BlockRectangle( 9, 6, 10, 11 );
		BlockRectangle( 5, 9, 8, 12 );
		BlockRectangle( 11, 9, 14, 12 );
		BlockRectangle( 6, 5, 8, 7 );
		BlockRectangle( 11, 5, 13, 7 );
	}

	/// <summary>
	/// Map 6, entry row 9, exit row 9. A highway along rows 7 to 11 between two barriers, x 2 to 17
	/// at y 5 to 6 and at y 12 to 13.
	/// </summary>
	public void DarkHighway () {
		BlockRectangle( 2, 5, 17, 6 );
		BlockRectangle( 2, 12, 17, 13 );
	}

	/// <summary>
	/// Map 7, entry row 11, exit row 8. A river down x 9 to 10 with a bridge at rows 7 and 8, the
	/// only crossing.
	/// </summary>
	public void River () {
		BlockRectangle( 9, 0, 10, 6 );
		BlockRectangle( 9, 9, 10, 14 );
	}

	/// <summary>
	/// Map 8, entry row 12, exit row 2. Two walls make an S: the upper one from the left edge to x
	/// 14 at y 9 to 10, the lower one from x 5 to the right edge at y 4 to 5. The route runs right
	/// along the top, back left through the middle and right again along the bottom.
	/// </summary>
	public void Forest_S_Curve_Field () {
		BlockRectangle( 0, 9, 14, 10 );
		BlockRectangle( 5, 4, 19, 5 );
	}

	/// <summary>
	/// Map 9, entry row 8, exit row 8. An open field crossed by a dam at x 13 to 14, open from y 6
	/// to 10 where the spillway runs.
	/// </summary>
	public void OpenField_Dam () {
		BlockRectangle( 13, 0, 14, 5 );
		BlockRectangle( 13, 11, 14, 14 );
	}
}
