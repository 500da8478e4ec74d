/// <summary>
/// Builds wave tables for WaveController. CreateWaves(level, waveType) allocates FULL_WAVE_COUNT
/// empty slots and passes them by ref to OpenMapWave.Map4 for type ONE or Map5 for type TWO; any
/// other type returns the array with every slot null. The result is also kept in the waves field,
/// which the two parameterless builders write into. They need a prior CreateWaves call, or the
/// field is null and they throw, and they overwrite the first slots of that same array, which a
/// caller may already hold. MAX_WAVE_COUNT is the limit HasMoreWaves checks against ScoreBoard.
/// </summary>
public class WaveDesigner {
   public static int MAX_WAVE_COUNT = 3;
   public static int FULL_WAVE_COUNT = Common.EIGHTY;
   Wave[] waves;
   
   public Wave[] CreateWaves(int level, int waveType) {
      waves = new Wave[FULL_WAVE_COUNT];
      if (waveType == Common.ONE) {
         OpenMapWave.Map4(ref waves);
      } else if(waveType == Common.TWO) {
         OpenMapWave.Map5(ref waves);
      }
         
      return waves;
   }
   
   public Wave[] CreateWaves() {
      waves[0] = new Wave(Common.ONE);
      waves[0].CreateEnemyGroup(Enemy.TYPE6, Common.ONE, 8f);        
      
      waves[1] = new Wave(Common.ONE);
      waves[1].CreateEnemyGroup(Enemy.TYPE1, Common.THREE, 0.8f);
            
      waves[2] = new Wave(Common.ONE);
      waves[2].CreateEnemyGroup(Enemy.TYPE6, Common.THREE, 1f);
      return waves;
   }
   
   public Wave[] CreateWaves_RoboDefense() {
      waves[0] = new Wave(Common.ONE);
      waves[0].CreateEnemyGroup(Enemy.TYPE6, Common.ONE, 1f);        
      
      waves[1] = new Wave(Common.ONE);
      waves[1].CreateEnemyGroup(Enemy.TYPE6, Common.TWO, 1f);
            
      waves[2] = new Wave(Common.ONE);
      waves[2].CreateEnemyGroup(Enemy.TYPE6, Common.THREE, 1f);

      waves[3] = new Wave(Common.ONE);
      waves[3].CreateEnemyGroup(Enemy.TYPE6, Common.FOUR, 1f);

      waves[4] = new Wave(Common.TWO);
      waves[4].CreateEnemyGroup(Enemy.TYPE6, Common.TWO, 1f);
      waves[4].CreateEnemyGroup(Enemy.TYPE1, Common.TWO, 1f);

      waves[5] = new Wave(Common.ONE);
      waves[5].CreateEnemyGroup(Enemy.TYPE1, Common.THREE, 1f);
      
      waves[6] = new Wave(Common.ONE);
      waves[6].CreateEnemyGroup(Enemy.TYPE6, Common.SEVEN, 1f);

      waves[7] = new Wave(Common.TWO);
      waves[7].CreateEnemyGroup(Enemy.TYPE1, Common.TWO, 1f);
      waves[7].CreateEnemyGroup(Enemy.TYPE6, Common.FOUR, 1f);

      waves[8] = new Wave(Common.TWO);
      waves[8].CreateEnemyGroup(Enemy.TYPE1, Common.TWO, 1f);
      waves[8].CreateEnemyGroup(Enemy.TYPE6, Common.FOUR, 1f);

      waves[9] = new Wave(Common.ONE);
      waves[9].CreateEnemyGroup(Enemy.TYPE12, Common.NINE, 1f);
      
      waves[10] = new Wave(Common.THREE);
      waves[10].CreateEnemyGroup(Enemy.TYPE6, Common.ONE, 1f);
      waves[10].CreateEnemyGroup(Enemy.TYPE1, Common.TWO, 1f);
      waves[10].CreateEnemyGroup(Enemy.TYPE12, Common.THREE, 1f);

      waves[11] = new Wave(Common.TWO);
      waves[11].CreateEnemyGroup(Enemy.TYPE6, Common.FIVE, 1f);
      waves[11].CreateEnemyGroup(Enemy.TYPE12, Common.FOUR, 1f);

      waves[12] = new Wave(Common.TWO);
      waves[12].CreateEnemyGroup(Enemy.TYPE6, Common.SIX, 1f);
      waves[12].CreateEnemyGroup(Enemy.TYPE1, Common.THREE, 1f);
      
      waves[13] = new Wave(Common.TWO);
      waves[13].CreateEnemyGroup(Enemy.TYPE1, Common.TWO, 1f);
      waves[13].CreateEnemyGroup(Enemy.TYPE12, Common.THREE, 1f);
      
      waves[14] = new Wave(Common.TWO);
      waves[14].CreateEnemyGroup(Enemy.TYPE1, Common.THREE, 1f);
      waves[14].CreateEnemyGroup(Enemy.TYPE12, Common.SIX, 0.5f);
      
      waves[15] = new Wave(Common.TWO);
      waves[15].CreateEnemyGroup(Enemy.TYPE7, Common.ONE, 1f);
      waves[15].CreateEnemyGroup(Enemy.TYPE12, Common.SEVEN, 0.5f);
      
      waves[16] = new Wave(Common.THREE);
      waves[16].CreateEnemyGroup(Enemy.TYPE1, Common.THREE, 1f);
      waves[16].CreateEnemyGroup(Enemy.TYPE6, Common.THREE, 0.5f);
      waves[16].CreateEnemyGroup(Enemy.TYPE12, Common.SIX, 0.5f);

      waves[17] = new Wave(Common.ONE);
      waves[17].CreateEnemyGroup(Enemy.TYPE1, Common.SEVEN, 0.5f);

      waves[18] = new Wave(Common.THREE);
      waves[18].CreateEnemyGroup(Enemy.TYPE7, Common.THREE, 1f);
      waves[18].CreateEnemyGroup(Enemy.TYPE6, Common.FOUR, 0.8f);
      waves[18].CreateEnemyGroup(Enemy.TYPE12, Common.SEVEN, 0.5f);

      waves[19] = new Wave(Common.TWO);
      waves[19].CreateEnemyGroup(Enemy.TYPE1, Common.FOUR, 1f);
      waves[19].CreateEnemyGroup(Enemy.TYPE6, Common.EIGHT, 1f);

    return waves;
   }
}
