/*
 * Runs the level cycle as the one scene object reached through Global.self. Start opens the log
 * and main panels and shows the menu. gotoNextMap clears the old map, then spawns the new map, the
 * player and the powerup timer. Update makes the camera follow the player and passes the level
 * once the enemy list is empty. EnemyScript and PlayerScript change the shared enemy and powerup
 * lists, and ClearMap empties them. Death and passing hand control to UIManager dialogs, and the
 * award and powerup methods read the level index set by gotoNextMapByIndex or setLevelCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game in the scene: the levels, the map, player, enemies and powerups in play, and the awards.
/// </summary>
public class Global : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can use it only after this object has awoken.
    /// </summary>
    public static Global self;

    public GameObject playerInstance;
    public List<GameObject> enemies = new List<GameObject>();
    public List<GameObject> powerups = new List<GameObject>();
    public bool lockCamera;
    public string nextMap;
    /// <summary>
    /// Saved in PlayerPrefs by PassLevel. GetInt returns 0 when nothing is stored yet, so a first
    /// run starts with no passed levels.
    /// </summary>
    public int passedLevelCount;

    public float powerupInterval = 5f;
    public float enemyRange = 4f;
    public float powerupRange = 1.5f;

    static string kPassedLevelKey = "PASSED_LEVEL_COUNT";

    private GameObject _mapInstance;
    private int _levelCount;
    /// <summary>
    /// Read once by GetRandomAward and then reset to 1, so a multiple set by SetAwardMultiple
    /// applies to the next award only.
    /// </summary>
    private int _awardMultiple = 1;
    private bool _isGuiding;
    private bool _isLevelRunning;
    private Coroutine _powerupCoroutine;

    public int levelCountMax
    {
        get { return InfoLevel.allLevels.Count; }
    }

    void Awake()
    {
        self = this;
        passedLevelCount = PlayerPrefs.GetInt(kPassedLevelKey);
    }

    void Start()
    {
        UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlLog);
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlMain);
        GotoMenuMap();
    }

    void Update()
    {
        // The camera keeps its own z and copies only the player's x and y, so it stays in front of
        // the 2D plane.
        if (lockCamera && playerInstance != null)
        {
            Transform cameraTrans = Camera.main.transform;
            Vector3 playerPos = playerInstance.transform.position;
            cameraTrans.position = new Vector3(playerPos.x, playerPos.y, cameraTrans.position.z);
        }

        // 最后一个敌人消失，过关
        if (_isLevelRunning && !_isGuiding && enemies.Count == 0 && playerInstance != null)
        {
            PassLevel();
        }
    }

    /// <summary>
    /// 进入第 i 个关卡，第 0 个为引导关卡
    /// </summary>
    public void gotoNextMapByIndex(int i)
    {
        // The index is stored before loading, because the powerup lists and award counts read
        // InfoLevel.allLevels[_levelCount].
        _levelCount = i;
        gotoNextMap(InfoLevel.allLevels[i].path, i == 0);
    }

    public void gotoNextMapByLevelCount()
    {
        gotoNextMapByIndex(_levelCount);
    }

    /// <summary>
    /// -1 means the next level; the last level stays the last.
    /// </summary>
    public void setLevelCount(int i)
    {
        if (i == -1)
        {
            // With 100 levels, index 5 becomes 6 and index 99 stays 99.
            _levelCount = Mathf.Min(_levelCount + 1, levelCountMax - 1);
        }
        else
        {
            _levelCount = i;
        }
    }

    /// <summary>
    /// 进入地图 path，角色在地图原点
    /// </summary>
    public void gotoNextMap(string path, bool isGuide)
    {
        // Clearing first removes the old map, player, enemies and powerups, stops the powerup
        // timer and ends any guide.
        ClearMap();
        _mapInstance = Instantiate(Resources.Load<GameObject>(path));
        nextMap = path;

        // Map_4_12 的底色为 "4"
        string stage = path.Substring(path.LastIndexOf('/') + 1).Split('_')[1];
        Camera.main.backgroundColor = InfoLevelFashion.allLevelFashion[stage].backgroundColor;

        CreatePlayer(_mapInstance.transform.position);
        lockCamera = true;
        _isLevelRunning = true;
        if (isGuide)
        {
            _isGuiding = true;
            UIGuideMgr.self.Guide(GuideState.Move);
        }
        else
        {
            // The guide level gets no powerups; only ordinary levels start the timer.
            StartCreatePowerup();
        }
    }

    /// <summary>
    /// 回到菜单
    /// </summary>
    public void GotoMenuMap()
    {
        ClearMap();
        _isLevelRunning = false;
        lockCamera = false;
        Camera.main.backgroundColor = InfoLevelFashion.allLevelFashion["Menu"].backgroundColor;
    }

    // 移除地图、角色、敌人和道具，结束引导
    private void ClearMap()
    {
        StopCreatePowerup();
        if (_mapInstance != null)
        {
            Destroy(_mapInstance);
        }
        if (playerInstance != null)
        {
            Destroy(playerInstance);
        }
        // Each enemy is destroyed before the list is cleared; EnemyScript.OnDestroy later removes
        // from the already empty list, which does nothing.
        foreach (var enemy in enemies)
        {
            Destroy(enemy);
        }
        enemies.Clear();
        ResetPowerup();
        if (_isGuiding)
        {
            UIGuideMgr.self.Destory();
            _isGuiding = false;
        }
    }

    /// <summary>
    /// 过关：开启下一关，弹出奖励广告对话框
    /// </summary>
    public void PassLevel()
    {
        // This guard makes a second call after the level ended do nothing.
        if (!_isLevelRunning)
        {
            return;
        }
        _isLevelRunning = false;
        // Max keeps progress from going down. With 5 passed, finishing index 2 gives max(5, 3) =
        // 5, and finishing index 5 gives 6.
        passedLevelCount = Mathf.Max(passedLevelCount, _levelCount + 1);
        PlayerPrefs.SetInt(kPassedLevelKey, passedLevelCount);
        StopCreatePowerup();
        lockCamera = false;
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlFight);
        UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogNextAwardAd);
    }

    /// <summary>
    /// 角色死亡：有心形道具可复活，没有则去商店或看广告
    /// </summary>
    public void OnPlayerDead()
    {
        StopCreatePowerup();
        lockCamera = false;
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlFight);
        // A player who can still use a heart item gets the revive dialog. Otherwise, a coin flip
        // with Random.Range(0, 2), whose upper bound is excluded, picks the shop dialog or the ad
        // dialog.
        if (PlayerDatas.self.isCanUseItem(AwardType.heart))
        {
            UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogDead);
        }
        else if (Random.Range(0, 2) == 0)
        {
            UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogLogicDeadGoShop);
        }
        else
        {
            UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogLogicDeadPlayAd);
        }
    }

    public void CreatePlayer(Vector3 pos)
    {
        playerInstance = Instantiate(Resources.Load<GameObject>("Prefabs/Player/Player"));
        playerInstance.transform.position = pos;
    }

    public void CreateEnemyAtRange(Object prefab)
    {
        GameObject enemy = Instantiate(prefab) as GameObject;
        enemy.transform.position = GetPositionBesidePlayer(enemyRange);
    }

    private Vector3 GetPositionBesidePlayer(float range)
    {
        // The angle is random over the whole circle, so the point is always exactly range away
        // from the player.
        float angle = Random.Range(0f, 2f * (float)System.Math.PI);
        Vector3 offset = new Vector3((float)System.Math.Cos(angle), (float)System.Math.Sin(angle), 0) * range;
        return playerInstance.transform.position + offset;
    }

    /// <summary>
    /// Returns null when there are no enemies. It reads playerInstance, so a player must exist.
    /// </summary>
    public GameObject GetNearestEnemy()
    {
        GameObject nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (var enemy in enemies)
        {
            float distance = Vector3.Distance(enemy.transform.position, playerInstance.transform.position);
            if (distance < nearestDistance)
            {
                nearest = enemy;
                nearestDistance = distance;
            }
        }
        return nearest;
    }

    /// <summary>
    /// 每隔几秒在角色身边产生一个随机道具
    /// </summary>
    public void StartCreatePowerup()
    {
        // Stopping first keeps at most one powerup loop running.
        StopCreatePowerup();
        _powerupCoroutine = StartCoroutine(CreatePowerupLoop());
    }

    private void StopCreatePowerup()
    {
        if (_powerupCoroutine != null)
        {
            StopCoroutine(_powerupCoroutine);
            _powerupCoroutine = null;
        }
    }

    private IEnumerator CreatePowerupLoop()
    {
        while (playerInstance != null)
        {
            // The wait comes first, so the first powerup appears one powerupInterval (5 s by
            // default) after the level starts.
            yield return new WaitForSeconds(powerupInterval);
            if (Random.Range(0, 2) == 0)
            {
                CreatePowerupWithRandomWeapon();
            }
            else
            {
                CreatePowerupWithRandomBullet();
            }
        }
    }

    public void CreatePowerupWithRandomWeapon()
    {
        List<int> weaponList = InfoLevel.allLevels[_levelCount].weaponList;
        // A weapon powerup carries bullet id 0, and PlayerScript ignores id 0, so picking it up
        // keeps the current bullet.
        CreatePowerup(weaponList[Random.Range(0, weaponList.Count)], 0);
    }

    public void CreatePowerupWithRandomBullet()
    {
        List<int> bulletList = InfoLevel.allLevels[_levelCount].bulletList;
        CreatePowerup(0, bulletList[Random.Range(0, bulletList.Count)]);
    }

    private void CreatePowerup(int weaponId, int bulletId)
    {
        GameObject powerupObj = Instantiate(Resources.Load<GameObject>("Prefabs/Powerup/Powerup"));
        powerupObj.transform.position = GetPositionBesidePlayer(powerupRange);
        Powerup powerup = powerupObj.GetComponent<Powerup>();
        powerup.weaponId = weaponId;
        powerup.bulletId = bulletId;
        powerups.Add(powerupObj);
    }

    public void ResetPowerup()
    {
        foreach (var powerup in powerups)
        {
            Destroy(powerup);
        }
        powerups.Clear();
    }

    public bool IsInGuiding()
    {
        return _isGuiding;
    }

    /// <summary>
    /// A random item, awardNum of the level in play times the award multiple, which goes back to 1.
    /// </summary>
    public void GetRandomAward(ref AwardType type, ref int count)
    {
        // The int Range excludes its upper bound, so the type is heart, weapon or bullet, and
        // never none or max.
        type = (AwardType)Random.Range((int)AwardType.heart, (int)AwardType.max);
        // With awardNum 3 and a multiple of 2, the count is 6, and the multiple then goes back to
        // 1.
        count = InfoLevel.allLevels[_levelCount].awardNum * _awardMultiple;
        PlayerDatas.self.AddItem(type, count);
        _awardMultiple = 1;
    }

    public void SetAwardMultiple(int n)
    {
        _awardMultiple = n;
    }
}
