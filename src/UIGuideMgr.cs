/*
 * Runs the tutorial level as a state machine over GuideState. The first access to self builds the
 * manager on a new GameObject, and Init opens PnlFight with every control hidden and PnlGuideLogic
 * with every tip hidden. Each Guide call reveals a control or tip, spawns tip enemies where needed
 * and records the state. Update advances the state as the player moves, boosts, clears enemies or
 * gains a powerup, and Clear tears everything down so the next access starts over.
 */
using System;
using UnityEngine;

public class UIGuideMgr : MonoBehaviour
{
    private static UIGuideMgr _self;

    private PnlFightLogic _pnlFightLogic;
    private PnlGuideLogic _pnlGuideLogic;

    /// <summary>
    /// Until Guide is first called, this holds the enum's default value, and Update acts on it like
    /// any other state.
    /// </summary>
    private GuideState _state;

    public static UIGuideMgr self
    {
        get
        {
            if (_self == null)
            {
                GameObject go = new GameObject("__UIGuideMgr");
                _self = go.AddComponent<UIGuideMgr>();
                _self.Init();
            }

            return _self;
        }
    }

    public void Init()
    {
        // Every key button is hidden here so the guide steps can reveal the controls one by one.
        _pnlFightLogic = UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlFight) as PnlFightLogic;
        _pnlFightLogic.HideAllKeyBtn();


        _pnlGuideLogic = UIManager.self.CreateUILogicInShow(UILogicGlobalEnum.PnlGuideLogic) as PnlGuideLogic;
        _pnlGuideLogic.HideAllTips();
    }

    public void Guide(GuideState state)
    {
        if (state == GuideState.Move)
        {
            GuideMove();
        }
        else if (state == GuideState.Attack)
        {
            GuideAttack();
        }
        else if (state == GuideState.Bullet)
        {
            GuideBullet();
        }
        else if (state == GuideState.BulletAttack)
        {
            GuideBulletAttack();
        }
        else if (state == GuideState.Weapon)
        {
            GuideWeapon();
        }
        else if (state == GuideState.WeaponAttack)
        {
            GuideWeaponAttack();
        }
        else if (state == GuideState.Star)
        {
            GuideStar();
        }
        else if (state == GuideState.Go)
        {
            GuideGo();
        }

        // Recorded after the step runs, and Update reads it on its next check.
        _state = state;
    }

    /// <summary>
    /// 引导移动
    /// </summary>
    public void GuideMove()
    {
        _pnlFightLogic.MoveJoyStickGo.SetActive(true);
        _pnlGuideLogic.NegoMoveTipsGo.SetActive(true);
    }

    /// <summary>
    /// 引导攻击
    /// </summary>
    public void GuideAttack()
    {
        _pnlGuideLogic.HideAllTips();

        _pnlFightLogic.BtnAttackGo.SetActive(true);
        _pnlGuideLogic.NegoAttackTipsGo.SetActive(true);

        // Spawns three tip enemies from a Resources prefab. The step ends once Global.self.enemies
        // is empty again.
        var obj = Resources.Load<UnityEngine.Object>("Prefabs/Enemy/Enemy-Bounce-L-1-Tips");
        for (int i = 0; i < 3; ++i)
        {
            Global.self.CreateEnemyAtRange(obj);
        }
    }

    /// <summary>
    /// 引导添加子弹
    /// </summary>
    public void GuideBullet()
    {
        _pnlGuideLogic.HideAllTips();

        _pnlGuideLogic.NegoBulletTipsGo.SetActive(true);
        _pnlFightLogic.BtnBulletGo.SetActive(true);

        UnityEngine.Object obj = Resources.Load<UnityEngine.Object>("Prefabs/Enemy/Enemy-Bounce-L-2-Tips");
        for (int i = 0; i < 3; ++i)
        {
            Global.self.CreateEnemyAtRange(obj);
        }
    }

    /// <summary>
    /// 引导带子弹攻击
    /// </summary>
    public void GuideBulletAttack()
    {
        _pnlGuideLogic.HideAllTips();

        _pnlGuideLogic.NegoItemAttackGo.SetActive(true);
    }

    /// <summary>
    /// 引导添加武器
    /// </summary>
    public void GuideWeapon()
    {
        _pnlGuideLogic.HideAllTips();

        _pnlGuideLogic.NegoWeaponTipsGo.SetActive(true);
        _pnlFightLogic.BtnWeaponGo.SetActive(true);

        // Weapon advances as soon as powerups is non-empty, and ResetPowerup runs before Update
        // next checks that count.
        Global.self.ResetPowerup();

        UnityEngine.Object obj = Resources.Load<UnityEngine.Object>("Prefabs/Enemy/Enemy-Bounce-L-8-Tips");
        for (int i = 0; i < 3; ++i)
        {
            Global.self.CreateEnemyAtRange(obj);
        }
    }

    /// <summary>
    /// 引导带武器攻击
    /// </summary>
    public void GuideWeaponAttack()
    {
        _pnlGuideLogic.HideAllTips();

        _pnlGuideLogic.NegoItemAttackGo.SetActive(true);
    }

    /// <summary>
    /// 引导加速
    /// </summary>
    private void GuideGo()
    {
        _pnlGuideLogic.HideAllTips();
        _pnlGuideLogic.NegoGoTipsGo.SetActive(true);
        _pnlFightLogic.BtnSpeedGo.SetActive(true);
    }


    /// <summary>
    /// 引导过关
    /// </summary>
    private void GuideStar()
    {
        _pnlGuideLogic.HideAllTips();
        _pnlGuideLogic.NegoStarTipsGo.SetActive(true);
    }

    void Update()
    {
        // Update does nothing until Init has assigned both panels.
        if (_pnlGuideLogic == null || _pnlFightLogic == null)
        {
            return;
        }
        // 移动
        if (_state == GuideState.Move)
        {
            GameObject player = Global.self.playerInstance;
            if (player != null && player.GetComponent<PlayerScript>().hasMoved)
            {
                Guide(GuideState.Go);
            }
        }
        // 加速
        if (_state == GuideState.Go)
        {
            GameObject player = Global.self.playerInstance;
            if (player != null && player.GetComponent<PlayerScript>().hasPushed)
            {
                Guide(GuideState.Attack);
            }
        }
        // 射击敌人
        if (_state == GuideState.Attack)
        {
            // Attack, BulletAttack and WeaponAttack end when the enemy list is empty. Bullet and
            // Weapon end when any powerup exists.
            int enemyObjNum = Global.self.enemies.Count;
            if (enemyObjNum == 0)
            {
                Guide(GuideState.Bullet);
            }
        }
        // 获得子弹
        if (_state == GuideState.Bullet)
        {
            int powerupNum = Global.self.powerups.Count;
            if (powerupNum > 0)
            {
                Guide(GuideState.BulletAttack);
            }
        }
        if (_state == GuideState.BulletAttack)
        {
            int enemyObjNum = Global.self.enemies.Count;
            if (enemyObjNum == 0)
            {
                Guide(GuideState.Weapon);
            }
        }
        if (_state == GuideState.Weapon)
        {
            int powerupNum = Global.self.powerups.Count;
            if (powerupNum > 0)
            {
                Guide(GuideState.WeaponAttack);
            }
        }
        if (_state == GuideState.WeaponAttack)
        {
            int enemyObjNum = Global.self.enemies.Count;
            if (enemyObjNum == 0)
            {
                Guide(GuideState.Star);
            }
        }
        // 过关
        if (_state == GuideState.Star)
        {
            // Star has no exit here, so PassLevel is called on every frame the state stays Star.
            Global.self.PassLevel();
        }
    }

    public void Clear()
    {
        // Destroys the guide panel and this manager and clears the singleton, so the next access
        // to self runs Init again and opens a new PnlFight. The existing PnlFight is not destroyed
        // here.
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlGuideLogic);

        Destroy(gameObject);

        _self = null;
    }

    public void Destory()
    {
        Clear();
    }
}
