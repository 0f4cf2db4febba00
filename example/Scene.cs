/*
 * Builds in code every object the game scripts reach: a managers object carrying the singleton
 * managers; Santa with his body, triggers, particle and camera; a canvas with the HUD texts and
 * menu panels; and three inactive platform pieces given to PlateFormManagerScript as pool
 * originals. Each component's fields are set right after AddComponent. Components another one
 * reads in Awake, such as Santa's Rigidbody2D and BoxCollider2D, are added before it. The three
 * pieces share one ground layout, so anything 1 high placed at y 0.5 on a piece rests on its top.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as Unity would load it: objects, components and inspector
/// fields, wired while the root is inactive, then activated.
/// </summary>
public class Scene
{
    public GameObject root;
    public CharacterScript santa;
    public UIManagerScript ui;
    public PlateFormManagerScript plateForms;
    public StartUpUiScript startUp;
    public SantaUpgradeUiScript santaUpgrade;
    public SaveMePanelUiManager saveMe;

    public Scene()
    {
        // Clears the objects, routines and ad state of any earlier scene, so a second Scene starts
        // empty while PlayerPrefs keep their saved values.
        Host.NewScene();
        root = new GameObject("Scene");
        root.SetActive(false);

        GameObject managers = Make("Managers", root, 0, 0);
        ScoreManagerScript score = managers.AddComponent<ScoreManagerScript>();
        ui = managers.AddComponent<UIManagerScript>();
        managers.AddComponent<PoolManager>();
        plateForms = managers.AddComponent<PlateFormManagerScript>();
        AudioManager audio = managers.AddComponent<AudioManager>();
        audio.soundEffectSource = managers.AddComponent<AudioSource>();
        audio.musicSource = managers.AddComponent<AudioSource>();
        // One clip is made per public field of ConstantsAndTags whose name starts with SOUND_,
        // named by the field's string value, which is what AudioManager.GetAudioClip matches.
        // These fields must be static strings for GetValue(null) and the cast to work.
        audio.audioClips = typeof(ConstantsAndTags).GetFields().Where(f => f.Name.StartsWith("SOUND_"))
            .Select(f => new AudioClip { name = (string)f.GetValue(null) }).ToArray();
        managers.AddComponent<UnityAdsManager>();
        managers.AddComponent<GoogleAdsManager>();
        SantaUpgradeManager upgrade = managers.AddComponent<SantaUpgradeManager>();

        // Santa stands on the first platform; his body meets coins and enemies, his skateboard rocks.
        GameObject santaObject = Make("Santa", root, 5, 1, ConstantsAndTags.PLAYER_TAG);
        santaObject.AddComponent<Rigidbody2D>().gravityScale = 5;
        // CharacterScript.Awake takes half this height, 1, as santaSize. IsGrounded then casts
        // from Santa's centre at y 1 down to y -0.1, inside the first piece's ground, whose top is
        // at y 0.
        santaObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        upgrade.santaSpriteRenderer = santaObject.AddComponent<SpriteRenderer>();
        upgrade.santaAnimator = santaObject.AddComponent<Animator>();
        upgrade.santaAnimatorController = new[] { new RuntimeAnimatorController { name = "santa0" }, new RuntimeAnimatorController { name = "santa1" } };
        upgrade.SantaDefaultSprite = new[] { MakeSprite("santa0", 1, 2), MakeSprite("santa1", 1, 2) };
        Trigger(Make("body", santaObject, 0, 0, ConstantsAndTags.PLAYER_BODY_TAG), 2, 2);
        Trigger(Make("skateBoard", santaObject, 0, -0.8f, ConstantsAndTags.SKATE_BOARD_TAG), 1.6f, 0.4f);
        santa = santaObject.AddComponent<CharacterScript>();
        // Santa's script and the upgrade manager share this one Animator, so both set parameters
        // on the same component.
        santa.santaAnimator = upgrade.santaAnimator;
        santa.collideWithRockParticle = Make("rockParticle", santaObject, 0, 0).AddComponent<ParticleSystem>();
        // As Santa's child, the camera follows him, 5 ahead and 2 up; the MainCamera tag is what
        // Camera.main looks for.
        GameObject camera = Make("Main Camera", santaObject, 5, 2, "MainCamera");
        // Make always sets z to 0, so the camera's -10 is added afterwards.
        camera.transform.localPosition += new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();

        GameObject canvas = Make("Canvas", root, 0, 0);
        GameObject gamePlayCoin = Make("gamePlayCoin", canvas, 0, 0);
        GameObject gamePlayKillEnemy = Make("gamePlayKillEnemy", canvas, 0, 0);
        score.coinText = MakeText("coins", gamePlayCoin);
        score.distanceText = MakeText("distance", gamePlayCoin);
        score.killEnemyText = MakeText("kills", gamePlayKillEnemy);
        ui.backImage = Make("background", canvas, 0, 0);
        ui.backImage.AddComponent<Image>().sprite = MakeSprite("background", 0, 0);

        // Only the start-up panel begins open. Program's button table checks each panel's activity
        // before a click, so buttons on the other panels wait until those panels are switched on.
        ui.startUpPanel = MakePanel("startUpPanel", canvas, true);
        startUp = ui.startUpPanel.AddComponent<StartUpUiScript>();
        startUp.totalCoinText = MakeText("totalCoins", ui.startUpPanel);

        ui.santaUpgradePanel = MakePanel("santaUpgradePanel", canvas, false);
        santaUpgrade = ui.santaUpgradePanel.AddComponent<SantaUpgradeUiScript>();
        santaUpgrade.totalCoinText = MakeText("totalCoins", ui.santaUpgradePanel);
        santaUpgrade.santaCharacterBackImage = new[] { MakeImage("santa0Back", ui.santaUpgradePanel), MakeImage("santa1Back", ui.santaUpgradePanel) };
        santaUpgrade.santaLockBackSprite = new[] { MakeSprite("locked0", 0, 0), MakeSprite("locked1", 0, 0) };
        santaUpgrade.unlockedSprite = MakeSprite("unlocked", 0, 0);
        santaUpgrade.selectedSprite = MakeSprite("selected", 0, 0);

        ui.saveMePanel = MakePanel("saveMePanel", canvas, false);
        saveMe = ui.saveMePanel.AddComponent<SaveMePanelUiManager>();
        saveMe.totalCoinText = MakeText("totalCoins", ui.saveMePanel);
        saveMe.currentScoreText = MakeText("score", ui.saveMePanel);
        saveMe.highScoreText = MakeText("highScore", ui.saveMePanel);
        saveMe.gamePlayCoin = gamePlayCoin;
        saveMe.gamePlayKillEnemy = gamePlayKillEnemy;
        saveMe.coinDeductButtonSprite = new[] { MakeSprite("coinButton", 0, 0), MakeSprite("coinButtonGrey", 0, 0) };
        saveMe.coinDeductButton = MakeImage("coinButton", ui.saveMePanel);

        ui.gameOverPanel = MakePanel("gameOverPanel", canvas, false);
        ui.instructionPanel = MakePanel("instructionPanel", canvas, false);

        // The inactive platform pieces the pool copies, each 20 long from its own position.
        plateForms.plateformPrefab = MakePiece("plateform", ConstantsAndTags.PLATEFORM_TAG);
        // Three coins sit along the plain piece, at x 8, 11 and 14 from its start and 1 above the
        // ground top.
        MakeCoin(plateForms.plateformPrefab, 8, 1);
        MakeCoin(plateForms.plateformPrefab, 11, 1);
        MakeCoin(plateForms.plateformPrefab, 14, 1);

        plateForms.enemyPlateformPrefab = MakePiece("enemyPlateform", ConstantsAndTags.ENEMY_PLATEFORM);
        // The enemy's 1-high collider at height 0.5 puts its bottom on the ground top. Unlike the
        // rock and coins, it is solid, not a trigger, and has its own Rigidbody2D.
        GameObject enemy = Make("enemy", plateForms.enemyPlateformPrefab, 15, 0.5f, ConstantsAndTags.ENEMY_TAG);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>().sprite = MakeSprite("enemy", 1, 1);
        enemy.AddComponent<EnemyScript>();

        plateForms.rockPlateformPrefab = MakePiece("rockPlateform", ConstantsAndTags.ROCK_TAG);
        GameObject rock = Make("rock", plateForms.rockPlateformPrefab, 10, 0.5f);
        Trigger(rock, 1, 1);
        rock.AddComponent<RockScript>();
        // The bunches are the rock's children, so they move with it. For a piece laid at x 40, the
        // rock sits at x 50; the high coins are at x 49 and 51, y 4; the low ones are at x 44 and
        // 46, y 1.
        GameObject highBunch = Make("coinBunch", rock, 0, 3.5f, ConstantsAndTags.COIN_BUNCH_TAG);
        MakeCoin(highBunch, -1, 0);
        MakeCoin(highBunch, 1, 0);
        GameObject lowBunch = Make("coinBunch", rock, -5, 0.5f, ConstantsAndTags.COIN_BUNCH_TAG);
        MakeCoin(lowBunch, -1, 0);
        MakeCoin(lowBunch, 1, 0);

        // Turning the root on lets the components wake; their Start methods still wait for the
        // next Host.Step.
        root.SetActive(true);
    }

    /// <summary>
    /// The parent is set before the local position, so x and y are relative to the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.SetParent(parent.transform);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static Sprite MakeSprite(string name, float width, float height)
    {
        return new Sprite { name = name, size = new Vector2(width, height) };
    }

    static void Trigger(GameObject gameObject, float width, float height)
    {
        BoxCollider2D collider = gameObject.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = true;
    }

    static Text MakeText(string name, GameObject parent)
    {
        return Make(name, parent, 0, 0).AddComponent<Text>();
    }

    static Image MakeImage(string name, GameObject parent)
    {
        return Make(name, parent, 0, 0).AddComponent<Image>();
    }

    static GameObject MakePanel(string name, GameObject parent, bool isOpen)
    {
        GameObject panel = Make(name, parent, 0, 0);
        panel.AddComponent<Animator>();
        panel.SetActive(isOpen);
        return panel;
    }

    /// <summary>
    /// The Ground layer is the one CharacterScript.IsGrounded casts against. The collider, 20 by 1
    /// and offset by (10, -0.5), spans x 0 to 20 and y -1 to 0 from the piece's origin. This
    /// matches the length of 20 by which PlateFormManagerScript spaces the pieces.
    /// </summary>
    GameObject MakePiece(string name, string tag)
    {
        GameObject piece = Make(name, root, 0, 0, tag);
        piece.layer = LayerMask.NameToLayer("Ground");
        BoxCollider2D ground = piece.AddComponent<BoxCollider2D>();
        ground.size = new Vector2(20, 1);
        ground.offset = new Vector2(10, -0.5f);
        piece.SetActive(false);
        return piece;
    }

    static void MakeCoin(GameObject parent, float x, float y)
    {
        GameObject coin = Make("coin", parent, x, y, ConstantsAndTags.COIN_TAG);
        Trigger(coin, 0.8f, 0.8f);
        coin.AddComponent<SpriteRenderer>().sprite = MakeSprite("coin", 0.8f, 0.8f);
        coin.AddComponent<Animator>();
        coin.AddComponent<CoinScript>();
    }
}
