/*
 * Runs the battle panel: joystick drags and holds on the attack button go to the player's
 * PlayerScript, and weapon, bullet and heart counts are read from PlayerDatas and spent to spawn
 * powerups near the player. Awake hooks up the joystick events, the attack long-press and the data
 * listener, and OnDestroy removes the joystick and data hooks again. Every player action first
 * checks Global.self.playerInstance and does nothing while it is null. UIGuideMgr hides every
 * control through HideAllKeyBtn and then turns them back on one step at a time.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PnlFightLogic : UILogicBase
{
    public JoyStick MoveJoyStick;
    public Button BtnAttack;
    public Text TextWeaponCount;
    public Text TextBulletCount;
    public Text TextHeartCount;
    public Button BtnWeapon;
    public Button BtnBullet;

    public GameObject MoveJoyStickGo;
    public GameObject BtnAttackGo;
    public GameObject BtnBulletGo;
    public GameObject BtnWeaponGo;
    public GameObject BtnSpeedGo;

    public GameObject BtnBlackGo;

    /// <summary>
    /// Seconds of movement since the current touch began. OnMoveJoyStickMove clamps it to 0..1, and
    /// both touch begin and touch end reset it to 0.
    /// </summary>
    private float _moveBeginSmooth = 0;		// 开始移动时，前进速度慢慢增加

    /// <summary>
    /// 初始化物品数量，并监听物品数量变化
    /// </summary>
    private void InitItemCount()
    {
        // The listener is registered before the first refresh, so any later data change runs
        // RefreshItemCount again. The direct call fills the labels at once instead of waiting for
        // a change.
        PlayerDatas.self.AddDataListener(RefreshItemCount);
        RefreshItemCount();
    }


    /// <summary>
    /// 移除物品数量的监听
    /// </summary>
    private void ClearItemCount()
    {
        // Pairs with InitItemCount so the data singleton stops holding a callback into this panel
        // once the panel is destroyed.
        PlayerDatas.self.DelDataListener(RefreshItemCount);
    }

    /// <summary>
    /// 刷新物品数量
    /// </summary>
    private void RefreshItemCount()
    {
        // A count of zero or below hides the matching use button. For example, 0 bullets and 3
        // weapons leave only the weapon button visible, while all three labels still show their
        // numbers.
        long weaponNum = PlayerDatas.self.GetCount(AwardType.weapon);
        long bulletNum = PlayerDatas.self.GetCount(AwardType.bullet);
        long heartNum = PlayerDatas.self.GetCount(AwardType.heart);
        TextWeaponCount.text = weaponNum.ToString();
        TextBulletCount.text = bulletNum.ToString();
        TextHeartCount.text = heartNum.ToString();

        // 武器按钮显影显示
        if (weaponNum <= 0)
        {
            BtnWeapon.gameObject.SetActive(false);
        }
        else
        {
            BtnWeapon.gameObject.SetActive(true);
        }

        // 子弹按钮显影显示
        if (bulletNum <= 0)
        {
            BtnBullet.gameObject.SetActive(false);
        }
        else
        {
            BtnBullet.gameObject.SetActive(true);
        }
    }

    /// <summary>
	/// 点击返回按钮
	/// </summary>
	public void OnClickBackBtn()
    {
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlFight);
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlLevel);
        Global.self.GotoMenuMap();
        Audio.playClick();
    }

    /// <summary>
    /// Guards OnClickSpeedBtn so only one SmoothAcceleration runs at a time. SmoothAcceleration
    /// clears the flag when its loop ends.
    /// </summary>
    private bool isSmoothAccelerationing;  // 是否正在加速

    /// <summary>
    /// 点击加速按钮
    /// </summary>
    public void OnClickSpeedBtn()
    {
        if (Global.self.playerInstance != null)
        {
            if (!isSmoothAccelerationing)
            {
                var ps = Global.self.playerInstance.GetComponent<PlayerScript>();
                var beginAcc = ps.acceleration;
                // The boost starts at ten times the current acceleration. With an acceleration of
                // 2, the force falls from about 20 to 2 over 0.2 seconds.
                var endAcc = ps.acceleration * 10;
                StartCoroutine(SmoothAcceleration(beginAcc, endAcc, 0.2f));
                isSmoothAccelerationing = true;
            }
        }
    }

    /// <summary>
    /// 平滑加速
    /// </summary>
    private IEnumerator SmoothAcceleration(float beginAcceleration, float endAcceleration, float timeMax)
    {
        PlayerScript ps = Global.self.playerInstance.GetComponent<PlayerScript>();

        // MoveTowards caps timer at timeMax, so the last step lands exactly on it and the loop
        // ends. The Lerp runs from end to begin, so the force is largest at first; for 20 to 2
        // over 0.2 s it is 11 at timer 0.1. AddForce is applied once per frame.
        float timer = 0;
        while (timer < timeMax)
        {
            timer = Mathf.MoveTowards(timer, timeMax, Time.deltaTime);
            float acceleration = Mathf.Lerp(endAcceleration, beginAcceleration, Mathf.Clamp01(timer / timeMax));
            ps.AddForce(acceleration);
            yield return null;
        }
        isSmoothAccelerationing = false;
    }


    #region JoyStick

    private void InitJoyStick()
    {
        MoveJoyStick.OnJoyStickTouchBegin += OnMoveJoyStickBegin;
        MoveJoyStick.OnJoyStickTouchEnd += OnMoveJoyStickEnd;
        MoveJoyStick.OnJoyStickTouchMove += OnMoveJoyStickMove;
    }

    private void InitAttackBtn()
    {
        // UIEventListener calls onLongPress on every Update while the pointer is held, so holding
        // the button fires OnAttack once per frame.
        UIEventListener.Get(BtnAttack.gameObject).onLongPress = OnAttack;
    }

    private void ClearJoyStick()
    {
        MoveJoyStick.OnJoyStickTouchBegin -= OnMoveJoyStickBegin;
        MoveJoyStick.OnJoyStickTouchEnd -= OnMoveJoyStickEnd;
        MoveJoyStick.OnJoyStickTouchMove -= OnMoveJoyStickMove;
    }

    private void OnMoveJoyStickBegin(Vector2 vec)
    {
        _moveBeginSmooth = 0;		// 每次开始移动时 归零
    }

    private void OnMoveJoyStickMove(Vector2 vec)
    {
        if (Global.self.playerInstance != null)
        {
            // The ramp adds time on each move callback. Clamp01 caps it at 1 after about a second,
            // and 0.75 limits the vector's length. After 0.5 s of dragging, the player gets a
            // length of 0.375 in the drag direction. Normalize leaves a zero vector at zero.
            _moveBeginSmooth += Time.deltaTime;

            vec.Normalize();
            vec = vec * Mathf.Clamp01(_moveBeginSmooth) * 0.75f;

            PlayerScript player = Global.self.playerInstance.GetComponent<PlayerScript>();
            player.SetMoveJoyStick(vec);
        }
    }

    private void OnMoveJoyStickEnd()
    {
        _moveBeginSmooth = 0;
    }

    /// <summary>
    /// 射击攻击
    /// </summary>
    public void OnAttack(GameObject go, PointerEventData eventData = null)
    {
        if (Global.self.playerInstance != null)
        {
            // Aiming is automatic: the nearest enemy's world position is turned into a screen
            // point by the main camera and passed to Shooting. With no enemy, nothing fires.
            GameObject enemyInstance = Global.self.GetNearestEnemy();

            if (enemyInstance != null)
            {
                Vector3 enemyPos = enemyInstance.transform.position;
                Vector3 mousePos = Camera.main.WorldToScreenPoint(enemyPos);

                PlayerScript player = Global.self.playerInstance.GetComponent<PlayerScript>();
                player.Shooting(mousePos);
            }
        }
    }

    private void OnAttackJoyStickBegin(Vector2 vec)
    {
    }

    private void OnAttackJoyStickMove(Vector2 vec)
    {
        if (Global.self.playerInstance != null)
        {
            Vector3 playerPos = Global.self.playerInstance.transform.position;
            Vector3 mousePos = Camera.main.WorldToScreenPoint(playerPos);
            Vector2 normalVec = vec.normalized;
            Vector3 targetpos = new Vector3(mousePos.x + normalVec.x, mousePos.y + normalVec.y, mousePos.z);

            PlayerScript player = Global.self.playerInstance.GetComponent<PlayerScript>();
            player.Shooting(targetpos);
        }
    }

    private void OnAttackJoyStickEnd()
    {
    }
    #endregion

    /// <summary>
    /// 点击随机道具产生在英雄身边按钮
    /// </summary>
    public void OnBtnRandomWeaponBesidePlayer()
    {
        // 如果是引导层
        if (Global.self.IsInGuiding())
        {
            // While guiding, the powerup is free and no weapon count is checked or spent.
            Global.self.CreatePowerupWithRandomWeapon();
            return;
        }

        // 非引导层
        if (PlayerDatas.self.isCanUseItem(AwardType.weapon))
        {
            // Outside the guide, the powerup is created only when isCanUseItem allows it, and one
            // weapon is then subtracted.
            Global.self.CreatePowerupWithRandomWeapon();
            PlayerDatas.self.SubItem(AwardType.weapon, 1);
        }
    }

    /// <summary>
    /// 点击随机子弹产生在英雄身边按钮
    /// </summary>
    public void OnBtnRandomBulletBesidePlayer()
    {
        // 如果是引导层
        if (Global.self.IsInGuiding())
        {
            // Same rule as the weapon button: free while guiding, otherwise gated by isCanUseItem
            // and costing one bullet.
            Global.self.CreatePowerupWithRandomBullet();
            return;
        }

        // 非引导层
        if (PlayerDatas.self.isCanUseItem(AwardType.bullet))
        {
            Global.self.CreatePowerupWithRandomBullet();
            PlayerDatas.self.SubItem(AwardType.bullet, 1);
        }
    }

    void Awake()
    {
        InitJoyStick();
        InitAttackBtn();
        InitItemCount();
    }

    void OnDestroy()
    {
        // The attack hook is not removed here because it lives on the button's own
        // UIEventListener, which clears its delegates in its own OnDestroy.
        ClearJoyStick();
        ClearItemCount();
    }

    /// <summary>
    /// 隐藏所有的按键
    /// </summary>
    public void HideAllKeyBtn()
    {
        // Nothing here shows these objects again, so a caller such as UIGuideMgr has to re-enable
        // each control it wants.
        MoveJoyStickGo.SetActive(false);
        BtnAttackGo.SetActive(false);
        BtnBulletGo.SetActive(false);
        BtnWeaponGo.SetActive(false);
        BtnSpeedGo.SetActive(false);

        BtnBlackGo.SetActive(false);
    }
}
