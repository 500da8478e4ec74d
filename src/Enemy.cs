/*
 * Drives one enemy unit from spawn until it is killed or escapes. Start picks a sprite sheet by
 * type and takes the radar's best path. Each unpaused Update then counts down any EMP effect and
 * moves the unit: land units lerp between path waypoints and reroute when the radar reports a path
 * change, while air units fly straight right. Trigger callbacks apply bullet damage, EMP shield
 * loss and the tower-to-enemy bolt line. The static list of living land units lets
 * IsReRoutePossible check a proposed tower against every one of their paths. SetRadar and SetType
 * must run before Start, and SetWaveController before the unit is destroyed.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Types 9, 10 and 11 are air units everywhere in this class, and every other type is a land unit.
/// Only land units join the static list, reroute, lose shields to EMP and draw EMP bolts.
/// </summary>
public class Enemy : MonoBehaviour, EventListener {
    public float speed;
    /// <summary>
    /// Shared by every enemy and multiplied into both air and land movement; 1.0 is normal speed
    /// and 2.0 halves travel time.
    /// </summary>
    public static float fastForwardFactor = 1.0f;
    public int yDirection;
    public GameObject explosion_mg;
    public GameObject explosion_canon;
    public GameObject explosion_ml;
    public GameObject explosion_bomber;
    public GameObject smallExplosion_gun;
    public GameObject smallExplosion_canon;

    public int xDirection = 1;
    public int strength = 3;
    public int type;
    /// <summary>
    /// Z depth written on every lerped land position, so land units keep a fixed depth whatever
    /// their path coordinates are.
    /// </summary>
    float enemyZLoc = Radar.ENEMY_Z_LOC;
    WaveController waveController;
    bool isKilled = false;
    /// <summary>
    /// Each sprite sheet holds four of these type values. The order in which Start groups them
    /// matches the row GetY gives them: the first of each group gets row 0, then 0.25, 0.5 and
    /// 0.75.
    /// </summary>
    public static int TYPE1 = 1;
    public static int TYPE2 = 2;
    public static int TYPE3 = 3;
    public static int TYPE4 = 4;
    public static int TYPE5 = 5;
    public static int TYPE6 = 6;
    public static int TYPE7 = 7;
    public static int TYPE8 = 8;
    public static int TYPE9 = 9;
    public static int TYPE10 = 10;
    public static int TYPE11 = 11;
    public static int TYPE12 = 12;
    public static int TYPE13 = 13;
    public static int TYPE14 = 14;
    public static int TYPE15 = 15;

    public AStarSetup aStarSetup;

    GameObject healthBarGameObject;

    Vector2[] path;
    /// <summary>
    /// -1 means not yet set; Start fills it from the type unless a caller set it first.
    /// </summary>
    public int medium = -1;
    /// <summary>
    /// Land sheets are a 4x4 grid of quarter-size cells: the column is the facing and the row is
    /// the type. Air sheets are a 2x2 grid, so TYPE9 uses (0,0), TYPE10 uses (0.5,0) and TYPE11
    /// uses (0,0.5).
    /// </summary>
    Vector2 uvDimensions = new Vector2(0.25f, 0.25f);
    Vector2 uvDimensions_Air = new Vector2(0.5f, 0.5f);
    Radar radar;
    /// <summary>
    /// Holds the waypoint the unit is heading for. ReRoute and IsReRoutePossible start their path
    /// searches from it, so the current segment is always finished before a new path is taken.
    /// </summary>
    public Vector2 endPos = new Vector2(Common.ENEMY_START_LOC.x, Common.ENEMY_START_LOC.y);
    /// <summary>
    /// Set by EventOccurred and used on the next land-unit Update, which then reroutes once and
    /// clears it.
    /// </summary>
    bool isPathModified = false;
    SpriteManager sm;
    Sprite sprite;
    public int pathSize = -1;
    public int pathIndex = 0;
    /// <summary>
    /// Static and shared by all instances; it holds land units only and is left in
    /// DestroyMeWithoutExplosion. Removing an air unit that was never added does nothing.
    /// </summary>
    static ArrayList aliveLandEnemyScripts = new ArrayList();
    /// <summary>
    /// Written by MoveThroughLerp each frame and read on the next segment start to choose the
    /// facing column.
    /// </summary>
    private float segmentDeltaX, segmentDeltaY;
    /// <summary>
    /// True while one EMP effect is running. Further EMP hits are ignored until
    /// RestoreShieldIfEMPActivated clears it after towerSpecificEMPLimit * Common.EMP_BASE_TIME
    /// seconds. The speed pair below uses the same flag and timer.
    /// </summary>
    bool hasEmpSpeedActivated = false;
    public bool isShieldDown = false;

    private float towerSpecificEMPLimit;
    private float empTime = 0.0f;

    /// <summary>
    /// The sentinel (-99,-99) marks a facing UV that has not been computed yet. MoveLandUnit fills
    /// each one the first time it is needed, because GetY needs the type.
    /// </summary>
    static private Vector2 initVector = new Vector2(-99, -99);
    private Vector2 right = initVector;
    private Vector2 front = initVector;
    private Vector2 left = initVector;
    private Vector2 back = initVector;

    /// <summary>
    /// True between ReRoute and the end of the segment under way. While it is set, MoveLandUnit
    /// keeps the old startPos/endPos instead of reading the new path.
    /// </summary>
    bool isPathAlterationInProgress = false;
    Vector2 startPos;
    /// <summary>
    /// Fraction of the current segment already covered; whatever goes past 1 is carried into the
    /// next segment.
    /// </summary>
    float t = 0.0f;

    float distanceToCenterOfBlock_width;
    float distanceToCenterOfBlock_height;
    Vector2 offset;
    GameObject body;
    public GameObject priceDisplayText;

    public LineRenderer myEmpBolt;
    Transform fireEmpBoltFromTrans;

    public void SetRadar(Radar radar) {
        this.radar = radar;
    }

    void Start() {
        if (type != TYPE9 && type != TYPE10 && type != TYPE11) {
            aliveLandEnemyScripts.Add(this);
        }

        // The prefab must have a child named BODY; the sprite is attached to it and the death
        // explosion is centred on it.
        body = this.gameObject.transform.Find("BODY").gameObject;
        if (type == TYPE6 || type == TYPE1 || type == TYPE12 || type == TYPE7) {
            sm = UIGoodies.FindSpriteManager("SM_EnemySet1");
        }
        else if (type == TYPE2 || type == TYPE14 || type == TYPE4 || type == TYPE13) {
            sm = UIGoodies.FindSpriteManager("SM_EnemySet2");
        }
        else if (type == TYPE3 || type == TYPE5 || type == TYPE15 || type == TYPE8) {
            sm = UIGoodies.FindSpriteManager("SM_EnemySet3");
        }
        else if (type == TYPE9 || type == TYPE10 || type == TYPE11) {
            sm = UIGoodies.FindSpriteManager("SM_EnemySet4");
        }

        // Air units use half-size cells picked by GetX_Air/GetY_Air. Land units start in column 0
        // (the right-facing cell) of their type's row.
        if (type == TYPE9 || type == TYPE10 || type == TYPE11) {
            sprite = sm.AddSprite(body, GetSizeX(type), GetSizeY(type), new Vector2(GetX_Air(type), GetY_Air(type)), uvDimensions_Air, false);
        }
        else {
            sprite = sm.AddSprite(body, GetSizeX(type), GetSizeY(type), new Vector2(0, GetY(type)), uvDimensions, false);
        }
        // The radar must already be set through SetRadar. pathSize is cached here and only changes
        // when ReRoute replaces the path.
        path = radar.GetBestPath();
        pathSize = path.Length;
        if (medium == -1) medium = this.GetMedium();
    }

    /// <summary>
    /// Returns 1.5 for every type from 1 to 15 and 0 for any other value; GetSizeY does the same
    /// with 2.115.
    /// </summary>
    private float GetSizeX(int enemyType) {
        float sizeX = 0f;

        if (enemyType == TYPE6) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE1) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE12) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE7) {
            sizeX = 1.5f;
        }

        else if (enemyType == TYPE2) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE14) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE4) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE13) {
            sizeX = 1.5f;
        }

        else if (enemyType == TYPE3) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE5) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE15) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE8) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE9) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE10) {
            sizeX = 1.5f;
        }
        else if (enemyType == TYPE11) {
            sizeX = 1.5f;
        }

        return sizeX;
    }
    private float GetSizeY(int enemyType) {
        float sizeY = 0f;

        if (enemyType == TYPE6) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE1) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE12) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE7) {
            sizeY = 2.115f;
        }

        else if (enemyType == TYPE2) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE14) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE4) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE13) {
            sizeY = 2.115f;
        }

        else if (enemyType == TYPE3) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE5) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE15) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE8) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE9) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE10) {
            sizeY = 2.115f;
        }
        else if (enemyType == TYPE11) {
            sizeY = 2.115f;
        }

        return sizeY;
    }

    void Update() {
        if (!PauseButton.IsPaused) {
            // The EMP timer runs only on unpaused frames, so a pause also stops the shield
            // countdown.
            RestoreShieldIfEMPActivated();

            if (medium == Common.MEDIUM_LAND) {
                MoveLandUnit();
                VerifyIfExitedBattleField();
                CheckIfReRouteRequired();
            }
            else {
                MoveAirUnit();
                VerifyIfExitedBattleField();
            }

            // Keeps the bolt's ends on the nozzle and the enemy every frame. If either reference
            // is null, which includes a destroyed Unity object, the bolt is removed instead.
            if (myEmpBolt != null && fireEmpBoltFromTrans != null) {
                UpdateEMP_ElectricBolt(myEmpBolt, fireEmpBoltFromTrans.position);
            }
            else {
                RemoveEMP_ElectricBolt();
            }
        }
    }

    /// <summary>
    /// Air units ignore the path and travel along local +x at speed * fastForwardFactor units per
    /// second until VerifyIfExitedBattleField catches them.
    /// </summary>
    void MoveAirUnit() {
        transform.Translate(Vector3.right * Time.deltaTime * speed * fastForwardFactor);
    }

    private void CheckIfReRouteRequired() {
        if (isPathModified) {
            ReRoute();
            isPathModified = false;
        }
    }

    /// <summary>
    /// Gives the land sheet row for each type; air types and unknown values get row 0.
    /// </summary>
    private float GetY(int enemyType) {
        float yValue = 0f;
        if (enemyType == TYPE6) {
            yValue = 0f;
        }
        else if (enemyType == TYPE1) {
            yValue = 0.25f;
        }
        else if (enemyType == TYPE12) {
            yValue = 0.5f;
        }
        else if (enemyType == TYPE7) {
            yValue = 0.75f;
        }

        else if (enemyType == TYPE2) {
            yValue = 0f;
        }
        else if (enemyType == TYPE14) {
            yValue = 0.25f;
        }
        else if (enemyType == TYPE4) {
            yValue = 0.5f;
        }
        else if (enemyType == TYPE13) {
            yValue = 0.75f;
        }

        else if (enemyType == TYPE3) {
            yValue = 0f;
        }
        else if (enemyType == TYPE5) {
            yValue = 0.25f;
        }
        else if (enemyType == TYPE15) {
            yValue = 0.5f;
        }
        else if (enemyType == TYPE8) {
            yValue = 0.75f;
        }

        return yValue;
    }

    private float GetX_Air(int enemyType) {
        float xValue = 0;
        if (enemyType == TYPE10) {
            xValue = 0.5f;
        }
        return xValue;
    }

    private float GetY_Air(int enemyType) {
        float yValue = 0;
        if (enemyType == TYPE11) {
            yValue = 0.5f;
        }
        return yValue;
    }

    /// <summary>
    /// For waypoints 0 to pathSize-2 the unit lerps from path[pathIndex] to path[pathIndex+1]. On
    /// the last waypoint it lerps 2 units further right, toward the exit edge.
    /// </summary>
    private void MoveLandUnit() {
        if (pathIndex < (pathSize - 1)) {
            if (!isPathAlterationInProgress) {
                startPos = path[pathIndex];
                endPos = path[pathIndex + 1];

                // Waypoints are already cell centres (Radar.ConvertFromGenericToNative). The
                // distanceToCenterOfBlock offsets are never assigned, so they stay 0 and move nothing.
                startPos = new Vector2(startPos.x + distanceToCenterOfBlock_width, startPos.y + (distanceToCenterOfBlock_height * 2));
                endPos = new Vector2(endPos.x + distanceToCenterOfBlock_width, endPos.y + (distanceToCenterOfBlock_height * 2));

                if (right == initVector) {
                    right = new Vector2(0, GetY(type));
                }
                if (front == initVector) {
                    front = new Vector2(0.25f, GetY(type));
                }
                if (left == initVector) {
                    left = new Vector2(0.5f, GetY(type));
                }
                if (back == initVector) {
                    back = new Vector2(0.75f, GetY(type));
                }
                // Picks the facing from the previous segment's direction (segmentDeltaX,
                // segmentDeltaY from MoveThroughLerp); a vertical move overrides a horizontal one
                // because it is checked last.
                if (segmentDeltaX > 0) {
                    offset = right;
                }
                if (segmentDeltaX < 0) {
                    offset = left;
                }
                if (segmentDeltaY > 0) {
                    offset = back;
                }
                if (segmentDeltaY < 0) {
                    offset = front;
                }

                sprite.lowerLeftUV = offset;
            }
            MoveThroughLerp();
        }
        else if (pathIndex == (pathSize - 1)) {
            startPos = new Vector2(path[pathIndex].x + distanceToCenterOfBlock_width, path[pathIndex].y + (distanceToCenterOfBlock_height * 2));
            endPos = new Vector2(startPos.x + 2, startPos.y);
            MoveThroughLerp();
        }

        // A yaw of exactly 180 is folded back to 0 and z is mirrored; for example, z 30 becomes
        // 150.
        if (this.transform.eulerAngles.y == 180.0f) {
            this.transform.eulerAngles = new Vector3(0, 0, 180 - this.transform.eulerAngles.z);
        }
    }
    /// <summary>
    /// t grows by speed * fastForwardFactor * deltaTime, so speed counts segments per second
    /// whatever the segment length. At speed 1.8 and 0.02 s frames, t gains 0.036 per frame, about
    /// 28 frames per segment. Vector2.Lerp clamps t to 1, so the unit never overshoots endPos.
    /// </summary>
    void MoveThroughLerp() {
        segmentDeltaX = endPos.x - startPos.x;
        segmentDeltaY = endPos.y - startPos.y;
        if (t < 1) {
            t = t + Time.deltaTime * speed * fastForwardFactor;
            Vector2 lerpedPos = Vector2.Lerp(startPos, endPos, t);
            this.transform.position = new Vector3(lerpedPos.x, lerpedPos.y, enemyZLoc);
        }
        else {
            t -= 1.0f;
            pathIndex++;
            // After a reroute the next segment must start at the new path's first waypoint, which
            // is the old endPos where the search began. Resetting to 0 replaces the 1 that ReRoute
            // stored.
            if (isPathAlterationInProgress) {
                pathIndex = 0;

                isPathAlterationInProgress = false;
            }
        }
    }

    /// <summary>
    /// Reroutes only while at least two segments remain. With pathSize 10, pathIndex 0 to 7
    /// reroutes and 8 or 9 keeps the old path. Searching from endPos lets the segment under way
    /// finish before the new path is used.
    /// </summary>
    private void ReRoute() {
        if (pathIndex < pathSize - 2) {
            isPathAlterationInProgress = true;
            path = radar.FindBestPath(endPos, true);
            pathIndex = 1;
            pathSize = path.Length;
        }
    }

    /// <summary>
    /// Tests whether a tower at towerLoc would cut off any living land unit. The tower is added to
    /// the radar, each unit that ReRoute would reroute is searched from its endPos, and a null path
    /// means blocked. The tower is removed on both return paths, so the radar ends unchanged. With
    /// no land units it returns true.
    /// </summary>
    public static bool IsReRoutePossible(Vector3 towerLoc) {
        Scene.GetScene().GetRadar().TowerAdded(towerLoc);
        foreach (Enemy enemy in aliveLandEnemyScripts) {
            if (enemy != null) {
                if (enemy.pathIndex < (enemy.pathSize - 2)) {
                    Vector2[] path = Scene.GetScene().GetRadar().FindBestPath(enemy.endPos, true);
                    if (path == null) {
                        Scene.GetScene().GetRadar().TowerRemoved(towerLoc);
                        return false;
                    }
                }
            }
        }
        Scene.GetScene().GetRadar().TowerRemoved(towerLoc);
        return true;
    }

    private bool IsStillOnBestPath(int pathIndex) {
        return radar.IsStillOnBestPath(path, pathIndex);
    }

    /// <summary>
    /// Exit happens at the right-hand half-width of the field, which is the direction both movement
    /// modes travel.
    /// </summary>
    private void VerifyIfExitedBattleField() {
        if (transform.position.x >= Radar.NATIVE_FIELD_WIDTH_HALF) {
            Escape();
        }
    }

    void OnTriggerEnter(Collider otherCollider) {
        if (otherCollider.gameObject.CompareTag("Bullet")) {
            Bullet incomingBullet = otherCollider.gameObject.GetComponent<Bullet>();
            float damage = 0;
            // EMP bullets are told apart by their instance name, not by tag. Every other bullet
            // deals its strength, doubled while the shield is down. For example, at strength 40 a
            // strength-6 bullet leaves 34 with the shield up and 28 with it down.
            if (otherCollider.gameObject.name != "Bullet_emp_Prefab(Clone)") {
                int prevStrength = this.strength;
                if (isShieldDown) {//This means a simple normal bullet hit has happened without the shields
                    damage = 2 * incomingBullet.strength;
                }
                else {
                    damage = incomingBullet.strength;
                }
                this.strength = (int)(this.strength - damage);

                // Skips the resize when strength was already 0 or less, because AlterHealthBar
                // divides by prevStrength.
                if (prevStrength > 0) {
                    AlterHealthBar(prevStrength);
                }

                // A lethal hit gets the big explosion through Kill; a non-lethal hit only sparks a
                // small explosion at the bullet's position.
                if (strength <= 0) {
                    Kill(otherCollider);
                }
                else {
                    Scene.GetScene().GetExplosionPool().IgniteSmallExplosion(otherCollider.gameObject.transform.position);
                }
            }

            else if (type != TYPE9 && type != TYPE10 && type != TYPE11) {//If it is an EMP tower and enemy is terrain Enemy.
                damage = incomingBullet.strength;
                DisableShieldIfEMPAttack((int)damage);
            }

            incomingBullet.PushBackToPool(true);
        }
        else if (otherCollider.gameObject.CompareTag("TowerRange")) {
            // The range trigger is a child of the tower, so the Tower component is taken from its
            // parent. Towers still outside the battlefield draw no bolt.
            Tower towerScript = otherCollider.transform.parent.GetComponent<Tower>();
            if (towerScript.isInBattleField) {
                if (type != TYPE9 && type != TYPE10 && type != TYPE11) {
                    CreateEMP_ElecBolt(otherCollider.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Halves speed once per EMP effect. MaintainSpeedIfEMPActivate doubles it back when the timer
    /// expires, which restores the original value.
    /// </summary>
    private void ReduceSpeedIfEMPAttack(int empStrength) {
        if (!hasEmpSpeedActivated) {
            towerSpecificEMPLimit = empStrength;
            speed = speed * 0.5f;
            hasEmpSpeedActivated = true;
        }
    }

    private void MaintainSpeedIfEMPActivate() {
        if (hasEmpSpeedActivated) {
            empTime += Time.deltaTime;
            if (empTime >= (towerSpecificEMPLimit * Common.EMP_BASE_TIME)) {
                empTime = 0.0f;
                speed = speed * 2f;
                hasEmpSpeedActivated = false;
            }
        }
    }

    /// <summary>
    /// The first EMP hit sets the effect's length to empStrength * Common.EMP_BASE_TIME seconds and
    /// lowers the shield, which doubles bullet damage. Hits during the effect neither extend nor
    /// restart it.
    /// </summary>
    private void DisableShieldIfEMPAttack(int empStrength) {
        if (!hasEmpSpeedActivated) {
            towerSpecificEMPLimit = empStrength;
            isShieldDown = true;
            hasEmpSpeedActivated = true;
            Scene.GetScene().GetExplosionPool().IgniteEMP_Sparks(this.gameObject);
        }
    }

    /// <summary>
    /// empTime is reset to 0 when the effect ends, so the next EMP effect starts counting from
    /// zero.
    /// </summary>
    private void RestoreShieldIfEMPActivated() {
        if (hasEmpSpeedActivated) {
            empTime += Time.deltaTime;
            if (empTime >= (towerSpecificEMPLimit * Common.EMP_BASE_TIME)) {
                empTime = 0.0f;
                isShieldDown = false;
                hasEmpSpeedActivated = false;
                Scene.GetScene().GetExplosionPool().StopEMP_Spark(this.gameObject);
            }
        }
    }

    /// <summary>
    /// The nozzle is found at BASE/TOP/nozzle under the tower. Any earlier bolt is destroyed first,
    /// so an enemy holds at most one bolt. The coroutine destroys whichever bolt is current 0.2 s
    /// later.
    /// </summary>
    private void CreateEMP_ElecBolt(GameObject towerGO) {
        Transform nozzle = towerGO.transform.parent.FindChild("BASE/TOP/nozzle");

        GameObject t_empBolt = (GameObject)GameObject.Instantiate(Scene.GetScene().GetExplosionPool().empEnemyConnector, nozzle.position, Quaternion.identity);
        LineRenderer empBolt = t_empBolt.GetComponent<LineRenderer>();
        empBolt.SetPosition(0, nozzle.position);

        RemoveEMP_ElectricBolt();

        myEmpBolt = empBolt;
        fireEmpBoltFromTrans = nozzle;

        UpdateEMP_ElectricBolt(empBolt, fireEmpBoltFromTrans.position);
        StartCoroutine(RemoveEMP_ElectricBolt_AfterDelay());
    }

    private void UpdateEMP_ElectricBolt(LineRenderer empBolt, Vector3 startPos) {
        empBolt.SetPosition(0, startPos);
        empBolt.SetPosition(1, transform.position);
    }

    /// <summary>
    /// Clearing both references makes the Update check fail, so no later frame touches the
    /// destroyed line.
    /// </summary>
    private void RemoveEMP_ElectricBolt() {
        if (myEmpBolt != null) {
            GameObject.Destroy(myEmpBolt.gameObject);
            myEmpBolt = null;
            fireEmpBoltFromTrans = null;
        }
    }

    private IEnumerator RemoveEMP_ElectricBolt_AfterDelay() {
        yield return new WaitForSeconds(0.2f);
        if (myEmpBolt != null) {
            GameObject.Destroy(myEmpBolt.gameObject);
            myEmpBolt = null;
            fireEmpBoltFromTrans = null;
        }
    }

    /// <summary>
    /// Scales the bar's x by the ratio of new to old strength. Scale 1, prev 40 and strength 34
    /// give 0.85. The ratios multiply together, so the bar stays at its starting scale times
    /// current strength over starting strength.
    /// </summary>
    private void AlterHealthBar(int prevStrength) {
        if (healthBarGameObject == null) {
            healthBarGameObject = this.gameObject.transform.Find("HealthBar").gameObject;
        }
        Vector3 t_localScale = healthBarGameObject.transform.localScale;

        float newScale = (t_localScale.x * strength) / prevStrength;

        healthBarGameObject.transform.localScale = new Vector3(newScale, t_localScale.y, t_localScale.z);

    }

    /// <summary>
    /// Body's position is still readable after DestroyMeWithoutExplosion because Unity's Destroy
    /// takes effect at the end of the frame. The explosion is placed 0.5 closer on z than the body.
    /// </summary>
    void DestroyMe(Collider collider) {
        DestroyMeWithoutExplosion();
        Vector3 target = new Vector3(body.transform.position.x, body.transform.position.y, body.transform.position.z - 0.5f);
        Scene.GetScene().GetExplosionPool().IgniteBigExplosion(target);
    }

    /// <summary>
    /// Teardown: leave the land list, unregister from the radar notifier so no more path events
    /// arrive, free the sprite from the shared manager, destroy, then tell the wave controller,
    /// which must already be set.
    /// </summary>
    void DestroyMeWithoutExplosion() {
        RemoveEMP_ElectricBolt();
        aliveLandEnemyScripts.Remove(this);
        radar.notifier.UnRegisterListener(this);
        sm.RemoveSprite(sprite);
        Destroy(this.gameObject);
        waveController.EnemyDestroyed();
    }

    void Kill(Collider collider) {
        // isKilled blocks a second reward when two bullets land in the same frame, and stops
        // Escape from running after a kill.
        if (!isKilled) {
            isKilled = true;
            RemoveEMP_ElectricBolt();
            Accountant.EnemyDied(type);
            DisplayPrice();
            DestroyMe(collider);
        }
    }
    /// <summary>
    /// Places the cash bundle below the enemy: (2.8 - 1) * tan 40° ≈ 1.8 * 0.839 ≈ 1.51 units lower
    /// on y, at z = 1, rotated -90° on x.
    /// </summary>
    private void DisplayPrice() {
        float width = 1f;
        float topLocation = 2.8f;
        float moveDisFromParticularBaseLine = topLocation - width;

        float angleDeg = 40f;
        float angleRad = Mathf.Deg2Rad * angleDeg;
        float moveDisFromStandardBaseLine = moveDisFromParticularBaseLine * Mathf.Tan(angleRad);

        float newLocY = transform.position.y - moveDisFromStandardBaseLine;
        Vector3 target = new Vector3(transform.position.x, newLocY, width);

        GameObject cashBundle = (GameObject)GameObject.Instantiate(Scene.GetScene().cashBundlePrefab, target, Quaternion.Euler(-90f, 0f, 0f));
        CashBundle cashBundleScript = cashBundle.GetComponent<CashBundle>();
        cashBundleScript.SetEnemyType(type);
    }

    /// <summary>
    /// Shares the isKilled guard with Kill, so a unit is either killed or escapes, never both. An
    /// escape adds to ScoreBoard.tempLife and gives no reward or explosion.
    /// </summary>
    void Escape() {
        if (!isKilled) {
            // Run by the scene, so the alarm still stops after this enemy is destroyed.
            Scene.GetScene().StartCoroutine(PlayAlarmSound());
            isKilled = true;
            ScoreBoard.tempLife++;
            DestroyMeWithoutExplosion();
        }
    }

    /// <summary>
    /// Swaps in the alarm clip and starts it only if nothing is playing. Every call stops the scene
    /// audio 2 s later, even when another enemy's alarm started in between.
    /// </summary>
    private IEnumerator PlayAlarmSound() {
        Scene.GetScene().audio.clip = Scene.GetScene().alarmSound;
        if (!Scene.GetScene().audio.isPlaying) {
            Scene.GetScene().audio.Play();
        }
        yield return new WaitForSeconds(2);
        Scene.GetScene().audio.Stop();
    }

    void OnTriggerStay(Collider otherCollider) {
    }

    /// <summary>
    /// Leaving any tower range removes the bolt, even one drawn from a different tower.
    /// </summary>
    void OnTriggerExit(Collider otherCollider) {
        if (otherCollider.gameObject.CompareTag("TowerRange")) {
            RemoveEMP_ElectricBolt();
        }
    }

    public void SetStrength(int enemyStrength) {
        this.strength = enemyStrength;
    }

    public void SetSpeed(float value) {
        this.speed = value;
    }

    public void SetWaveController(WaveController waveObject) {
        this.waveController = waveObject;
    }

    /// <summary>
    /// Must be called before Start, which uses the type to choose the sheet, sprite cell and list
    /// membership.
    /// </summary>
    public void SetType(int enemyType) {
        this.type = enemyType;
    }

    public int GetMedium() {
        return GetMedium(type);
    }

    /// <summary>
    /// Static so callers can classify a type without an instance; only 9, 10 and 11 count as air.
    /// </summary>
    public static int GetMedium(int enemyType) {
        if (enemyType == TYPE9 || enemyType == TYPE10 || enemyType == TYPE11) {
            return Common.MEDIUM_AIR;
        }
        else {
            return Common.MEDIUM_LAND;
        }
    }

    /// <summary>
    /// Only PATH_MODIFIED is handled. The flag it sets is read only in the land branch of Update,
    /// so air units never reroute.
    /// </summary>
    public void EventOccurred(Event_EVRAREX eventOccurred) {
        if (eventOccurred.type == Event_EVRAREX.PATH_MODIFIED) {
            isPathModified = true;
        }
    }
}
