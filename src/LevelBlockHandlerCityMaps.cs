/*
 * Builds fixed obstacle layouts on a grid of cells running from x 0 to 19 and y 0 to 14 by passing
 * cells one at a time to the Radar's SetAsNonWalkableGeneric. A caller first hands over the Radar
 * through SetRadar and then calls one of the Level methods. Each Level method begins with the
 * shared bounding pass, which closes the bottom three rows, the top two rows and the first and
 * last columns. That pass leaves one entry cell open at x 0 and one exit cell open at x 19, and
 * all Level methods but Level9 then block further cells of their own. No code here clears a cell,
 * so every call only adds blocks to whatever the Radar already holds.
 */
using UnityEngine;

public class LevelBlockHandlerCityMaps : MonoBehaviour {

	/// <summary>
	/// Every block call in this class goes through this reference. It is set only by SetRadar, so
	/// it must be assigned before any Level method runs.
	/// </summary>
	private Radar radar;

	/// <summary>
	/// Does no setup. The radar field keeps its default value until SetRadar is called.
	/// </summary>
	public LevelBlockHandlerCityMaps()
	{
	}

	/// <summary>
	/// Must run before any Level method, because those methods pass every cell to this Radar. If a
	/// different Radar is assigned later, only later calls reach it; cells passed earlier went to
	/// the one held at that time.
	/// </summary>
	public void SetRadar( Radar argRadar )
	{
		radar = argRadar;
	}

	/// <summary>
	/// Start and Update are empty, so nothing happens per frame. The grid changes only when a
	/// caller invokes a Level method.
	/// </summary>
	void Start () {
	}

	void Update () {
	}

	/// <summary>
	/// Closes rows y 0, 1 and 2 across all 20 columns, x 0 to 19, which is 60 calls. With the top
	/// rows closed as well, the interior that Level methods work in runs from y 3 to 12.
	/// </summary>
	private void BlockBottom3Rows () {
		// The bound is inclusive, so i reaches 19, the same column that
		// BlockLastColumnExceptExitRow uses for the exit.
		for(int i = 0; i <= 19; i++){
			radar.SetAsNonWalkableGeneric( new Vector2(i, 0) );
			radar.SetAsNonWalkableGeneric( new Vector2(i, 1) );
			radar.SetAsNonWalkableGeneric( new Vector2(i, 2) );
		}
	}

	/// <summary>
	/// Closes rows y 13 and 14 across x 0 to 19, which is 40 calls. Together with the bottom rows
	/// and the two edge columns, this leaves an open interior of 18 by 10 cells, x 1 to 18 and y 3
	/// to 12.
	/// </summary>
	private void BlockTop2Rows () {
		for(int i = 0; i <= 19; i++){
			radar.SetAsNonWalkableGeneric( new Vector2(i, 13) );
			radar.SetAsNonWalkableGeneric( new Vector2(i, 14) );
		}
	}

	/// <summary>
	/// entryRow is the y of the one cell of column x 0 left open as the entry. A value outside 0
	/// to 14 matches nothing, and all 15 cells of the column get blocked.
	/// </summary>
	private void BlockFirstColumnExceptEntryRow ( int entryRow ) {
		// The loop also visits y 0 to 2 and 13 to 14. Suppose entryRow is 1: this loop skips
		// (0,1), but BlockBottom3Rows already blocks that cell during the bounding pass, so an
		// entry placed in those rows never ends up open.
		for(int i = 0; i <= 14; i++){
			// Example: entryRow 9 blocks (0,0) to (0,8) and (0,10) to (0,14), 14 cells, and
			// leaves (0,9) open.
			if(i != entryRow) {
				// x is fixed at 0 here. The int i converts to float implicitly for the y of the
				// Vector2.
				radar.SetAsNonWalkableGeneric( new Vector2(0.0f, i) );	
			}
		}
	}

	/// <summary>
	/// Works like the entry helper but on column x 19. exitRow is the y of the exit cell left
	/// open.
	/// </summary>
	private void BlockLastColumnExceptExitRow ( int exitRow ) {
		// Same range as the entry loop, so an exitRow in y 0 to 2 or 13 to 14 is still blocked by
		// the row helpers. For example, exitRow 12 in Level1 blocks (19,0) to (19,11) plus (19,13)
		// and (19,14), leaving (19,12) open.
		for(int i = 0; i <= 14; i++){
			if(i != exitRow) {
				// x is fixed at 19, the last column reached by the row helpers' loops.
				radar.SetAsNonWalkableGeneric( new Vector2(19.0f, i) );	
			}
		}
	}

	/// <summary>
	/// Only the y of each argument is read, so the entry always lands at x 0 and the exit at x 19,
	/// whatever x the caller passes. Every step only adds blocks, so the set of cells handed to
	/// radar is the same in any order of the four calls. The two column helpers re-pass the corner
	/// cells in rows 0 to 2 and 13 to 14 that the row helpers already covered.
	/// </summary>
	private void BlockBoundingAreasExceptEntryAndExit( Vector2 entry, Vector2 exit ){
		BlockBottom3Rows();
		BlockTop2Rows();

		// The int cast truncates toward zero. The whole-number floats used by the Level methods
		// map directly, 9.0f to 9, and a value such as 9.7f would also give 9.
		BlockFirstColumnExceptEntryRow( (int) entry.y );
		BlockLastColumnExceptExitRow( (int) exit.y );
	}

	/// <summary>
	/// Entry at (0,9), exit at (19,12). The layout is a corridor from the entry, an open middle
	/// area, and one block in front of the exit side.
	/// </summary>
	public void Level1 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 9.0f), new Vector2(19.0f, 12.0f) );

		// Columns 1 to 6 each block y 3 to 7 and y 10 to 12. Only y 8 and 9 stay open there, a
		// two-row corridor beside the entry cell at y 9.
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 12.0f) );		

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 12.0f) );		

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 12.0f) );

		// Columns 7 to 10 get no block between y 3 and 12, so all of their interior cells stay
		// open between the corridor and the block that starts at x 11.
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 1.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 2.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 13.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 1.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 2.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 13.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 13.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 13.0f) );

		// Columns 11 to 14 block y 6 to 10. Open cells remain below at y 3 to 5 and above at y 11
		// and 12.
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 13.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 13.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 13.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 13.0f) );

		// Columns 15 to 18 get no block between y 3 and 12, so (18,12) stays open next to the exit
		// at (19,12).
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 1.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 2.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 13.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 13.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 13.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 13.0f) );
	}

	/// <summary>
	/// Entry at (0,12), exit at (19,6). Columns 1, 16, 17 and 18 get no block below y 12, and
	/// column 1 stays fully open from y 3 to 12.
	/// </summary>
	public void Level7 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 12.0f), new Vector2(19.0f, 6.0f) );

		// The large block here spans x 2 to 15 between y 5 and 10, with its exact rows varying by
		// column. Open lanes remain above it at y 11 and 12 and below it from y 3.
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 10.0f) );

		// (5,3) and (6,3), together with the block starting at y 5 in these columns, leave (5,4)
		// and (6,4) as the only open cells under the block at x 5 and 6.
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 10.0f) );

		// Columns 9 to 14 stop at y 8 rather than 10. That opens y 9 and 10 in those columns, so
		// the space above the block widens there compared with columns 2 to 8.
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );
		// From here through (18,12), row 12 is closed from x 12 to the last column. At x 12 and
		// beyond, the highest open cell in each column is y 11.
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 12.0f) );

		// Column 15 blocks only y 6 to 8 inside the big block's range. That leaves (15,5) open,
		// along with y 3 and 4 below it and y 9 to 11 above it.
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 12.0f) );

		// Columns 16 to 18 have no blocks from y 3 to 11, so the exit at (19,6) sits beside a
		// fully open band in column 18.
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 12.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 12.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 12.0f) );

	}

	/// <summary>
	/// Entry at (0,6), exit at (19,11). Columns 7, 15 and 16 get no blocks at all, which leaves
	/// them open from y 3 to 12.
	/// </summary>
	public void Level3 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 6.0f), new Vector2(19.0f, 11.0f) );

		// Columns 1 and 2 block y 3, 4, 11 and 12. That leaves y 5 to 10 open next to the entry at
		// y 6.
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 4.0f) );
		// Columns 3 to 5 add y 7 and 8 to the same pattern, splitting the open cells into y 5 and
		// 6 below and y 9 and 10 above. The entry row 6 lines up with the lower pair.
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 12.0f) );

		// Column 6 blocks only y 3 and 4, so y 5 to 12 stay open there.
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 4.0f) );

		// Column 8 blocks y 5 and 6, the rows of the lower lane from columns 3 to 5. At x 8 that
		// leaves y 3, 4 and 7 to 12 open.
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 6.0f) );

		// Columns 9 to 14 block y 4 to 8. y 3 stays open below, and y 9 to 12 stay open above,
		// except (13,12), which is blocked below.
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 8.0f) );

		// Column 17 blocks y 5 to 10 and 12, leaving y 3, 4 and 11 open.
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 12.0f) );

		// Column 18 blocks y 3 to 10 and 12, so (18,11) is its only open cell. It sits beside the
		// exit at (19,11).
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 12.0f) );

	}

	/// <summary>
	/// Entry at (0,11), exit at (19,8). Columns 7 to 9 get no blocks, leaving them open from y 3 to
	/// 12.
	/// </summary>
	public void Level4 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 11.0f), new Vector2(19.0f, 8.0f) );

		// Columns 1 to 6 block y 4 to 10. Only y 3 and y 11 to 12 stay open there, and the entry
		// row 11 lines up with the upper pair.
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 10.0f) );

		// Columns 10 and 11 block y 3 to 6 and y 10 to 12, so y 7, 8 and 9 are the only open cells
		// in these two columns.
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 12.0f) );

		// Columns 12 to 14 block only y 3 to 6, leaving y 7 to 12 open.
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 6.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 6.0f) );

		// Column 15 adds (15,9) to the y 3 to 6 block, leaving y 7, 8 and 10 to 12 open.
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 9.0f) );

		// Columns 16 to 18 block y 3 and 9. That leaves a band at y 4 to 8 below and y 10 to 12
		// above, and the exit at y 8 lines up with the lower band.
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 9.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 9.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 9.0f) );

	}

	/// <summary>
	/// Entry at (0,8), exit at (19,12). Columns 1 to 3, 10, 16 and 17 get no blocks and stay open
	/// from y 3 to 12.
	/// </summary>
	public void Level6 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 8.0f), new Vector2(19.0f, 12.0f) );

		// Columns 4 to 9 block y 4 to 10. Only y 3 below and y 11 and 12 above stay open across
		// this block.
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 10.0f) );	

		// Column 11 blocks y 7 to 9 and column 12 blocks y 6 to 10, a smaller block standing in
		// front of the one at x 13.
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 9.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 10.0f) );

		// Columns 13 to 15 block y 5 to 12, so y 3 and 4 are the only open cells in these three
		// columns.
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 12.0f) );

		// Column 18 blocks y 3 to 11, so (18,12) is its only open cell. It lies beside the exit at
		// (19,12).
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 11.0f) );

	}

	/// <summary>
	/// Entry at (0,12), exit at (19,3). Columns 8 and 9 get no blocks and stay open from y 3 to 12.
	/// </summary>
	public void Level5 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 12.0f), new Vector2(19.0f, 3.0f) );

		// Column 1 blocks y 5 to 9. That leaves y 10 to 12 open beside the entry, and y 3 and 4
		// open below.
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 9.0f) );

		// Columns 2 to 5 all block y 11 and 12, so from x 2 to 5 the highest open cell is y 10.
		// Column 4 blocks nothing else.
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 9.0f) );

		// Column 7 blocks only y 6 to 8, leaving y 3 to 5 and 9 to 12 open.
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 8.0f) );

		// Columns 10 to 12 block y 5 to 9 and y 12, and column 11 also blocks y 10. Column 12 adds
		// (12,3), the first cell of the row 3 wall that continues to x 16.
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 12.0f) );

		// Columns 13 and 14 block only y 3, and column 15 adds (15,12). Together with (12,3) and
		// (16,3), row 3 is closed from x 12 to 16.
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 3.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 3.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 12.0f) );

		// Column 16 blocks y 3 and y 5 to 12, so (16,4) is its only open cell.
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 12.0f) );

		// Column 17 blocks y 5 to 12, leaving only y 3 and 4 open.
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 12.0f) );

		// Column 18 blocks y 4 to 12, so (18,3) is its only open cell. It sits beside the exit at
		// (19,3).
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 12.0f) );

	}

	/// <summary>
	/// Entry at (0,3), exit at (19,9). Columns 1, 2, 9, 10, 16 and 17 get no blocks and stay open
	/// from y 3 to 12.
	/// </summary>
	public void Level8 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 3.0f), new Vector2(19.0f, 9.0f) );

		// Column 3 blocks y 5 to 11, and columns 4 to 8 block y 4 to 11. Row 3 stays open through
		// all six columns, level with the entry at y 3, and y 12 stays open above.
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 11.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 11.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 11.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 11.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(7.0f, 11.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(8.0f, 11.0f) );

		// Columns 11 to 15 block y 4 to 9. That leaves y 3 open below and y 10 to 12 open above.
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 9.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 9.0f) );
		
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 9.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 9.0f) );
		
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 9.0f) );

		// Column 18 blocks y 3 to 8 and 10 to 12, so (18,9) is its only open cell. It lies beside
		// the exit at (19,9).
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 12.0f) );

	}

	/// <summary>
	/// Entry at (0,9), exit at (19,12). Columns 7 and 8 get no blocks and stay open from y 3 to 12.
	/// </summary>
	public void Level2 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 9.0f), new Vector2(19.0f, 12.0f) );

		// Column 1 blocks every interior cell except y 9, so (1,9) is the only open cell beside
		// the entry at (0,9).
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(1.0f, 12.0f) );

		// Columns 2 to 4 each block one or two cells near the top: (2,11), (2,12), (3,12) and
		// (4,10). The rest of those columns stays open.
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 11.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(2.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(3.0f, 12.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(4.0f, 10.0f) );

		// Column 5 blocks y 6 to 11, leaving y 3 to 5 and y 12 open. Column 6 then blocks only
		// (6,11).
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 10.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(5.0f, 11.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(6.0f, 11.0f) );

		// Columns 9 to 17 block y 7 to 10, a wall that leaves y 3 to 6 open below and y 11 and 12
		// open above.
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(9.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(10.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(11.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(12.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(13.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(14.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(15.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(16.0f, 10.0f) );

		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(17.0f, 10.0f) );

		// Column 18 blocks y 3 to 10, so y 11 and 12 are its only open cells, beside the exit at
		// (19,12).
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 3.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 4.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 5.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 6.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 7.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 8.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 9.0f) );
		radar.SetAsNonWalkableGeneric( new Vector2(18.0f, 10.0f) );	
		
	}

	/// <summary>
	/// Runs only the bounding pass, with the entry at (0,12) and the exit at (19,4). Every interior
	/// cell, x 1 to 18 and y 3 to 12, stays open.
	/// </summary>
	public void Level9 () {

		BlockBoundingAreasExceptEntryAndExit( new Vector2(0.0f, 12.0f), new Vector2(19.0f, 4.0f) );

	}

}
