/// <summary>
/// Plain data record with public fields type, no and interval.
/// </summary>
public class EnemyGroup
{
	public int type;
	public int no;
	public float interval;
	
	public EnemyGroup ()
	{
	}
}
