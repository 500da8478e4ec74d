  /// <summary>
  /// Holds a fixed-size list of enemy groups. Each CreateEnemyGroup call fills the next slot, so
  /// calls beyond the constructor's size throw IndexOutOfRangeException, and unused slots stay
  /// null.
  /// </summary>
  public class Wave {

    public EnemyGroup[] enemyGroupArray;
    private int index = Common.ZERO;
    
    public Wave(int enemyGroupSize) {
      enemyGroupArray = new EnemyGroup[enemyGroupSize];
    }

    public void CreateEnemyGroup(int type, int number, float interval) {
      EnemyGroup enemyGroup = new EnemyGroup();
      enemyGroup.type = type;
      enemyGroup.no = number;
      enemyGroup.interval = interval;
      enemyGroupArray[index++] = enemyGroup;
    }
  }
