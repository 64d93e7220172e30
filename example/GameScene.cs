// The start's scene: what the Unity editor would hold. It hands Resources the game's prefabs, with
// blank art, and builds the scene objects; the first frame then runs Global.Start.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds everything the game looks up by path or tag. Each prefab is registered in Resources under
/// the path the game code loads, and the scene objects are created with their fields filled by
/// child objects.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Empties the engine, then builds the prefabs and the scene.
    /// </summary>
    public static void Build()
    {
        Host.Reset();
        BuildPrefabs();
        BuildScene();
    }

    static void BuildPrefabs()
    {
        // Each panel prefab is registered under its InfoUILogicToPrefab path, with its logic
        // component's public fields filled in by Fill.
        Panel<PnlMainLogic>(UILogicGlobalEnum.PnlMain);
        var level = Panel<PnlLevelLogic>(UILogicGlobalEnum.PnlLevel);
        // The template is hidden, and ClickText needs the Text on a direct child of the button. So
        // the hidden template itself never matches, and only its visible copies showing level
        // numbers can be clicked.
        GameObject template = level.btnLevelTemplate;
        template.SetActive(false);
        template.AddComponent<Button>();
        Child(template, "ImgLock").SetActive(false);
        Child(template, "TextLevelName").AddComponent<Text>();
        Panel<PnlFightLogic>(UILogicGlobalEnum.PnlFight);
        Panel<PnlLog>(UILogicGlobalEnum.PnlLog);
        Panel<PnlConfirmDialogLogicDead>(UILogicGlobalEnum.PnlConfirmDialogDead);
        Panel<PnlConfirmDialogLogicNext>(UILogicGlobalEnum.PnlConfirmDialogNext);
        Panel<PnlShop>(UILogicGlobalEnum.PnlShop);
        Panel<PnlConfirmDialogLogicDeadGoShop>(UILogicGlobalEnum.PnlConfirmDialogLogicDeadGoShop);
        Panel<PnlPaySucceedDialogLogic>(UILogicGlobalEnum.PnlPaySucceedDialogLogic);
        Panel<PnlExplainLogic>(UILogicGlobalEnum.PnlExplainLogic);
        Panel<PnlGuideLogic>(UILogicGlobalEnum.PnlGuideLogic);
        Panel<PnlConfirmDialogLogicDeadPlayAd>(UILogicGlobalEnum.PnlConfirmDialogLogicDeadPlayAd);
        Panel<PnlConfirmDialogLogicNextAwardAd>(UILogicGlobalEnum.PnlConfirmDialogNextAwardAd);
        Panel<PnlDialog>(UILogicGlobalEnum.PnlDialog);

        // The player prefab carries the Rigidbody2D and CircleCollider2D that PlayerScript and
        // PlayerBullet.Fly read. An hp of 5 replaces the script's default of 3.
        GameObject player = Prefab("Prefabs/Player/Player", "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        player.AddComponent<PlayerScript>().hp = 5;
        // The "Powerup" tag is what PlayerScript checks on collision, and bullets do not remove
        // themselves when they hit it.
        GameObject powerup = Prefab("Prefabs/Powerup/Powerup", "Powerup");
        powerup.AddComponent<CircleCollider2D>();
        powerup.AddComponent<Powerup>();

        // One impact prefab is shared as the wallHit effect of every bullet prefab.
        GameObject impact = Prefab("Prefabs/Effect/Impact", "Untagged");
        impact.AddComponent<AutoDestroy>();
        // Every bullet id in InfoBullet gets a PlayerBullet prefab tagged "Bullet" at its path.
        foreach (var bullet in InfoBullet.allBullets.Values)
        {
            Bullet<PlayerBullet>(bullet.path, impact);
        }
        foreach (var weapon in InfoWeapon.allWeapons.Values)
        {
            // Weapon prefabs are empty objects; PlayerScript.SetWeapon creates a copy as a child
            // of the player.
            Prefab(weapon.path, "Untagged");
        }
        foreach (var tips in new[] { "1", "2", "8" })
        {
            // These enemy prefabs get no bulletPrefab, so their EnemyScript never fires.
            Enemy("Prefabs/Enemy/Enemy-Bounce-L-" + tips + "-Tips", null);
        }
        EnemyBullet enemyBullet = Bullet<EnemyBullet>("Prefabs/Enemy/EnemyBullet", impact);
        // This sets speed 5 for enemy bullets against the default of 10 for player bullets.
        enemyBullet.speed = 5f;
        // The common enemy fires enemyBullet every 4 seconds.
        GameObject enemy = Enemy("Prefabs/Enemy/Enemy", enemyBullet.gameObject);

        // A few enemies in each map, none in the guide's.
        foreach (var levelData in InfoLevel.allLevels)
        {
            // Every level's map is registered, but key 0, the guide, stays empty. Global never
            // passes a level while guiding, so the empty map does not end the guide.
            GameObject map = Prefab(levelData.Value.path, "Untagged");
            if (levelData.Key == 0)
            {
                continue;
            }
            foreach (var position in new[] { new Vector3(4, 0, 0), new Vector3(-3, 3, 0), new Vector3(0, -4, 0) })
            {
                // Each copy is parented to the map prefab, so the enemies come along whenever the
                // map is instantiated. Their distances from the origin are 4, about 4.24 and 4.
                Object.Instantiate(enemy, map.transform).transform.position = position;
            }
        }
    }

    static void BuildScene()
    {
        // The "MainCamera" tag is how Camera.main finds this camera. The z of -10 puts it in front
        // of the 2D plane, and Global keeps that z when following the player.
        var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>();
        mainCamera.transform.position = new Vector3(0, 0, -10);

        var audio = new GameObject("Audio") { tag = "Audio" };
        // Fill gives Audio a child, or a clip, for each of its public fields.
        Fill(audio, audio.AddComponent<Audio>());

        var uiRoot = new GameObject("UIRoot");
        Fill(uiRoot, uiRoot.AddComponent<UIManager>());
        // Global is added after UIManager, and its Start runs on the first frame, when it opens
        // the first panels.
        new GameObject("Global").AddComponent<Global>();

        var blurCamera = new GameObject("BlurCamera");
        blurCamera.AddComponent<Camera>();
        blurCamera.AddComponent<CellImageEffect>().blurShader = new Shader();
        var blurImage = new GameObject("BlurImage");
        blurImage.AddComponent<RawImage>();
        blurImage.AddComponent<ImageSetUIRT>().uiCamera = blurCamera.GetComponent<Camera>();

        var captureCamera = new GameObject("CaptureCamera");
        // The render texture is sized to the screen as it is when the scene is built.
        captureCamera.AddComponent<Camera>().targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
        captureCamera.AddComponent<CameraCapture>();
    }

    static GameObject Prefab(string path, string tag)
    {
        // The object is named after the last path segment, so "Prefabs/Enemy/Enemy" is named
        // "Enemy", and it is registered under the full path.
        var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { tag = tag };
        Resources.Add(path, go);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static T Panel<T>(UILogicGlobalEnum e) where T : UILogicBase, new()
    {
        GameObject panel = Prefab(InfoUILogicToPrefab.data[e], "Untagged");
        T logic = panel.AddComponent<T>();
        Fill(panel, logic);
        return logic;
    }

    // Gives each public field of the component a child of that name with what the field holds:
    // X and XGo share one object, an Item* starts hidden with its TextC_ItemValue, an array gets three.
    static void Fill(GameObject owner, Component logic)
    {
        // Public instance fields are visited, including inherited ones. Fields of types not
        // matched below, such as int or string, are left unchanged.
        foreach (var field in logic.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            // A field named "fooGo" looks up a field "foo" by dropping the last two characters.
            // The X field must already hold a Component, because its GameObject is reused.
            var twin = field.Name.EndsWith("Go") ? logic.GetType().GetField(field.Name.Substring(0, field.Name.Length - 2)) : null;
            if (twin != null && type == typeof(GameObject))
            {
                field.SetValue(logic, ((Component)twin.GetValue(logic)).gameObject);
            }
            else if (type == typeof(GameObject))
            {
                GameObject go = Child(owner, field.Name);
                if (field.Name.StartsWith("Item"))
                {
                    go.SetActive(false);
                    Child(go, "TextC_ItemValue").AddComponent<Text>();
                }
                field.SetValue(logic, go);
            }
            else if (type == typeof(GameObject[]))
            {
                field.SetValue(logic, new[] { Child(owner, field.Name + "0"), Child(owner, field.Name + "1"), Child(owner, field.Name + "2") });
            }
            else if (type == typeof(AudioClip))
            {
                field.SetValue(logic, new AudioClip(field.Name));
            }
            else if (type == typeof(AudioClip[]))
            {
                field.SetValue(logic, new[] { new AudioClip(field.Name) });
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                var add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
                field.SetValue(logic, add.Invoke(Child(owner, field.Name), null));
            }
        }
    }

    /// <summary>
    /// Bullets are tagged "Bullet", so other bullets pass through them. The 0.1 radius feeds the
    /// gap in PlayerBullet.Fly, and AutoDestroy gets a 3 s time.
    /// </summary>
    static T Bullet<T>(string path, GameObject impact) where T : PlayerBullet, new()
    {
        GameObject bullet = Prefab(path, "Bullet");
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        bullet.AddComponent<AutoDestroy>()._destroyTime = 3f;
        T logic = bullet.AddComponent<T>();
        logic.wallHit = impact;
        return logic;
    }

    /// <summary>
    /// Enemies are tagged "Enemy", which PlayerBullet checks before calling DoDamage. A
    /// fireInterval of 4 replaces the script's default of 3.
    /// </summary>
    static GameObject Enemy(string path, GameObject bulletPrefab)
    {
        GameObject enemy = Prefab(path, "Enemy");
        enemy.AddComponent<CircleCollider2D>();
        EnemyScript logic = enemy.AddComponent<EnemyScript>();
        logic.bulletPrefab = bulletPrefab;
        logic.fireInterval = 4f;
        return enemy;
    }
}
