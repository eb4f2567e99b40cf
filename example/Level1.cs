/*
 * Builds the level1 scene in code, with every object made by Make and named so that other scripts
 * can find it by name. Make places each object, and small helpers add sprites, trigger boxes and
 * buttons to what it returns. Scripts are linked by setting their fields to objects made earlier
 * in Build, so an object has to exist before any field that points to it. Objects that must not
 * run yet are switched off as soon as they are made: pool prefabs, holders, the character and the
 * screens other than startUI.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Builds level1 as its scene holds it: every object by the name the scripts look up, each script
/// with the fields its inspector sets, and the pool with its prefabs.
/// </summary>
public static class Level1
{
    public static void Build()
    {
        // The pool comes first, since holders spawn from it as soon as they are enabled.
        GameObject poolObject = Make("SpritPool", null, 0, 0);
        // Every pooled script despawns through PoolManager.Pools["SpritPool"], so this name has to
        // match that key exactly.
        poolObject.AddComponent<SpawnPool>().poolName = "SpritPool";
        GameObject scoreFly = Prefab("ScoreFly", poolObject, "score");
        scoreFly.AddComponent<ScoreFly>();
        // Six frame names for one prefab, so each spawned copy can show any of these fruits.
        GameObject fruit = Prefab("fruit", poolObject, "Apple", "Banana", "Pineapple", "Watermelon", "Strawberry", "Grape");
        Trigger(fruit);
        // Each fruit is given the score prefab; the pool makes a separate copy of it for each
        // score that flies up.
        fruit.AddComponent<Fruits>().flySorce = scoreFly.transform;
        // No frame names are given, so the enemy gets no tk2dSprite; only the animator added next
        // draws it.
        GameObject enemy = Prefab("enemy", poolObject);
        enemy.AddComponent<tk2dSpriteAnimator>();
        Trigger(enemy);
        enemy.AddComponent<Enemys>();
        GameObject obstacle = Prefab("obstacle", poolObject, "stone");
        obstacle.AddComponent<tk2dSpriteAnimator>();
        Trigger(obstacle);
        obstacle.AddComponent<Obstacle>();
        GameObject axe = Prefab("axe", poolObject, "axe");
        Trigger(axe);
        axe.AddComponent<Rigidbody>().useGravity = false;
        // The hit effect is a child of the axe prefab, so each spawned axe gets its own particle
        // system.
        axe.AddComponent<Shoot_Axe>().particleSystemHited = Make("axeHit", axe.transform, 0, 0).AddComponent<ParticleSystem>();
        GameObject pieces = Prefab("brickPieces", poolObject);
        pieces.AddComponent<BoxSpawn4Children>();
        // BoxSpawn4Children.doAnimation sets the velocity of each child's rigidbody, so each of
        // the four pieces needs one. With speed 4, pieces 0 to 3 get velocities (-4,8), (4,8),
        // (-4,4) and (4,4).
        for (int i = 0; i < 4; i++)
        {
            Sprite(Make("piece", pieces.transform, 0, 0), "brick_piece").AddComponent<Rigidbody>();
        }
        // The prop can show "axe", the name that RandomPopup.s_type2spritname maps popupType.axe
        // to.
        GameObject prop = Prefab("prop", poolObject, "prop", "axe");
        Trigger(prop);
        prop.AddComponent<CollectRandomProp>();

        Make("MasterAudio", null, 0, 0).AddComponent<MasterAudio>();
        GameObject camera = Make("Main Camera", null, 0, 0);
        camera.AddComponent<FellowX>();
        // The trigger box is a child of the camera at local x 12, so it stays 12 units ahead of
        // the camera as the camera moves.
        Trigger(Make("AxeChecker", camera.transform, 12, 0)).gameObject.AddComponent<AxeChecker>();

        // The character that runs; red and blue are only pictures on the ready screen.
        GameObject character = Make("character", null, 0, 1);
        character.SetActive(false);
        RaycastCharacterController controller = character.AddComponent<RaycastCharacterController>();
        controller.feetColliders = new RaycastCollider[] { new RaycastCollider(), new RaycastCollider() };
        // The character moves only while controllerActive is true. At that point it runs right at
        // 6 units a second, so it covers 12 units in 2 seconds.
        controller.Velocity = new Vector2(6, 0);
        IslandHealthy health = character.AddComponent<IslandHealthy>();
        // The name "HitBox" is what CollectRandomProp.OnTriggerEnter checks before it collects a
        // prop.
        GameObject hitBox = Make("HitBox", character.transform, 0, -0.3689651f);
        hitBox.AddComponent<CapsuleCollider>().isTrigger = true;
        hitBox.AddComponent<HitBox>().simplehealth = health;
        // GameCommonVar.findMario searches the character's children for the name "Mario", and
        // thrown axes start from this object's position.
        GameObject mario = Sprite(Make("Mario", character.transform, 0, 0), "island");
        mario.AddComponent<tk2dSpriteAnimator>();
        mario.AddComponent<MarioAnimator>();
        GameObject redCharacter = Make("redCharacter", null, 0, 1);
        redCharacter.SetActive(false);
        GameObject blueCharacter = Make("blueCharacter", null, 0, 1);
        blueCharacter.SetActive(false);

        // The run's UI, with the touch controller and its axe button.
        GameObject gameUI = Make("gameUI", camera.transform, 0, 0);
        gameUI.SetActive(false);
        IslandHealthyUI healthyUI = gameUI.AddComponent<IslandHealthyUI>();
        // This assignment compiles only because IslandHealthyUI is a CALVIVO_HealthyUI.
        // AnimateHealthChange writes the new health value into this text.
        healthyUI.lifeText = Make("fruitCounter", gameUI.transform, 3, 4).AddComponent<tk2dTextMesh>();
        healthyUI.bar = Make("lifeBar", gameUI.transform, -4, 4).AddComponent<LifeBar>();
        // This makes three life sprites, life1 to life3, and adds each to the bar's children list
        // in order.
        for (int i = 1; i <= 3; i++)
        {
            healthyUI.bar.children.Add(Sprite(Make("life" + i, healthyUI.bar.transform, 0, 0), "life"));
        }
        health.healthBar = healthyUI;
        // The touch controller is a child of gameUI, so it shows and hides with the run's UI.
        TouchController touch = Make("touchController", gameUI.transform, 0, 0).AddComponent<TouchController>();
        GameObject axeButton = Make("axeButton", touch.transform, 4, -3);
        axeButton.SetActive(false);
        // GameManager.enableShootButton switches buttons[0], so the axe button has to stay first
        // in this array.
        touch.buttons = new Transform[] { axeButton.transform };

        // GameCommonVar.getGameManager looks this object up by the name "GameManager".
        GameObject manager = Make("GameManager", null, 0, 0);
        GameManager gm = manager.AddComponent<GameManager>();
        gm.character = character;
        gm.gameUI = gameUI;
        gm.touchController = touch;
        gm.axePrefab = axe.transform;
        // OnShootClick is private, but SendMessage still reaches it by name.
        Button(axeButton, manager, "OnShootClick");

        // The start screen, then the ready screen that it opens.
        GameObject startUI = Make("startUI", camera.transform, 0, 0);
        StartMain startMain = startUI.AddComponent<StartMain>();
        GameObject readyUI = Make("readyUI", camera.transform, 0, 0);
        readyUI.SetActive(false);
        startMain.mStartUI = startUI;
        startMain.mReadyUI = readyUI;
        // Each tk2dButton sends its method name to its target object. The host's click command
        // does the same thing directly.
        Button(Make("start", startUI.transform, 0, 0), startUI, "onStartButtonClick");
        Button(Make("more", startUI.transform, 0, -1), startUI, "onMoreGame");
        Button(Make("rate", startUI.transform, 0, -2), startUI, "onRate");
        Button(Make("rank", startUI.transform, 0, -3), startUI, "onRank");

        ReadyUIManager ready = readyUI.AddComponent<ReadyUIManager>();
        ready.mStartUI = startUI;
        ready.mNormalCharacter = character;
        ready.mRedCharacter = redCharacter;
        ready.mBlueCharacter = blueCharacter;
        ready.unlockGroup = Make("unlockGroup", readyUI.transform, 2, 1);
        Make("unlockScore", ready.unlockGroup.transform, 0, 0).AddComponent<tk2dTextMesh>();
        // One sprite holds the three character choices as frames 0 to 2.
        Button(Sprite(Make("characterButton", readyUI.transform, 2, 0), "chose_nomal", "chose_red", "chose_blue"), readyUI, "OnChangeCharacterClick");
        Button(Make("tap", readyUI.transform, 0, -1), readyUI, "OnTapClick");
        Sprite(Make("hand", readyUI.transform, 0, -2), "hand");
        Button(Make("back", readyUI.transform, -4, 4), readyUI, "onBackButtonClick");
        // The names "rank" and "rate" are used on more than one screen. Lookups by name then reach
        // whichever active object is found first, so the result depends on which screens are
        // active.
        Button(Make("rank", readyUI.transform, 4, 4), readyUI, "OnRankClick");

        // The over screen.
        GameObject overUI = Make("overUI", camera.transform, 0, 0);
        overUI.SetActive(false);
        gm.overUI = overUI;
        OverUIManager over = overUI.AddComponent<OverUIManager>();
        over.mNew = Make("new", overUI.transform, 2, 1);
        over.mBest = Make("best", overUI.transform, 0, 1).AddComponent<tk2dTextMesh>();
        over.mScore = Make("score", overUI.transform, 0, 2).AddComponent<tk2dTextMesh>();
        // The medal sprite has four frames, one for each medal picture.
        over.mMedal = Sprite(Make("medal", overUI.transform, -2, 1), "over_medal1", "over_medal2", "over_medal3", "over_medal4").GetComponent<tk2dSprite>();
        over.gameOverTitle = Sprite(Make("title", overUI.transform, 0, 3), "over_game", "new_record").GetComponent<tk2dSprite>();
        over.newRecordEffect = Make("newRecordEffect", overUI.transform, 2, 1);
        over.newRecordEffect.SetActive(false);
        over.newRecordEffect.AddComponent<SoundAutoPlay>().soundClip = "new_record";
        Button(Make("rate", overUI.transform, -2, -2), overUI, "OnRateClick");
        Button(Make("rank", overUI.transform, 0, -2), overUI, "OnRankClick");
        Button(Make("replay", overUI.transform, 2, -2), overUI, "OnReplayClick");

        // Two floors that leapfrog: the one ahead holds inScreenCollider, the one behind
        // offScreenCollider.
        GameObject floor1 = Make("floor1", null, 0, 0);
        GameObject floor2 = Make("floor2", null, -30, 0);
        // Each floor's fliper trigger sits at local x 15 under its floor. That puts it at world x
        // 15 on floor1 and at x -15 on floor2.
        Floor(floor1, "inScreenCollider", "mapFragment1", "mapFragment2", fruit, enemy, obstacle).offScreenFloor = floor2.transform;
        Floor(floor2, "offScreenCollider", "mapFragment3", "mapFragment4", fruit, enemy, obstacle).inScreenFloor = floor1.transform;

        // An egg with an axe inside, an axe pickup and a red brick.
        GameObject egg = Make("egg", null, 20, 1);
        Trigger(egg);
        egg.AddComponent<Rigidbody>();
        egg.AddComponent<Egg>();
        GameObject eggAxe = Sprite(Make("eggAxe", egg.transform, 0, 0), "axe");
        eggAxe.SetActive(false);
        Trigger(eggAxe);
        eggAxe.AddComponent<AxeSprit>();
        // This pickup has a sprite and a trigger box but no Rigidbody, unlike the egg.
        Trigger(Sprite(Make("pickupAxe", null, 35, 1), "axe")).gameObject.AddComponent<PickupAxe>();
        GameObject brickGroup = Make("brickGroup", null, 25, 3);
        // RandomPopup draws Random.Range(0, 2), which yields 0 or 1, each time the group is
        // enabled, so the brick lets out either nothing or an axe.
        brickGroup.AddComponent<RandomPopup>();
        GameObject brick = Sprite(Make("redBrick", brickGroup.transform, 0, 0), "red_brick");
        brick.AddComponent<BoxCollider>();
        RedBreakAnimation breaker = brick.AddComponent<RedBreakAnimation>();
        breaker.hitSpwanSpritPrefab = pieces.transform;
        breaker.randomThingPrefab = prop.transform;

        // Background fragments recycled past the rightmost one.
        GameObject map = Make("mapManager", null, 0, 5);
        MapManager mapManager = map.AddComponent<MapManager>();
        mapManager.inScreenGroup = Make("inScreen", map.transform, 0, 0);
        mapManager.offScreenGroup = Make("offScreen", map.transform, 0, 0);
        // Fragments 1 to 3 are placed in view at x 0, 12.8 and 25.6. Fragments 4 and 5 wait in
        // offScreen at x -50.
        for (int i = 1; i <= 5; i++)
        {
            GameObject group = i <= 3 ? mapManager.inScreenGroup : mapManager.offScreenGroup;
            Make("fragment" + i, group.transform, i <= 3 ? (i - 1) * 12.8f : -50, 0).AddComponent<MapFragment>();
        }
    }

    /// <summary>
    /// Fills one floor with a trigger collider carrying a BackgroundFliper and two fragments 15
    /// units apart. Each fragment holds two fruit holders, two enemy holders and one obstacle
    /// holder, all filled from the given prefabs. Returns the fliper so the caller can link it to
    /// the other floor.
    /// </summary>
    private static BackgroundFliper Floor(GameObject floor, string colliderName, string fragment1, string fragment2, GameObject fruit, GameObject enemy, GameObject obstacle)
    {
        GameObject colliders = Make("colliders", floor.transform, 0, 0);
        BackgroundFliper fliper = Trigger(Make(colliderName, colliders.transform, 15, 0)).gameObject.AddComponent<BackgroundFliper>();
        string[] names = { fragment1, fragment2 };
        for (int f = 0; f < 2; f++)
        {
            MapPooledRandom random = Make(names[f], floor.transform, f * 15, 0).AddComponent<MapPooledRandom>();
            // Enemies and obstacles get their x from each roll.
            random.fragmentLenth = 12f;
            for (int i = 0; i < 2; i++)
            {
                // The fruit holders sit at x 4 and x 9 on the fragment, at height 1.5. Unlike the
                // enemy holders, they get no trigger box.
                random.mFruits.Add(Holder("fruitHolder", random, 4 + i * 5, 1.5f, fruit).AddComponent<FruitSprit>().gameObject);
                GameObject enemyHolder = Holder("enemyHolder", random, 0, 0, enemy);
                Trigger(enemyHolder);
                // The first enemy holder of each fragment is a crow and the second a snail.
                enemyHolder.AddComponent<EnemyVisibleListener>().type = i == 0 ? Enemys.EnemysType.Crow : Enemys.EnemysType.Snails;
                random.mEnemys.Add(enemyHolder);
            }
            random.mObstacle.Add(Holder("obstacleHolder", random, 0, 0, obstacle).AddComponent<ObstacleVisibleListener>().gameObject);
        }
        return fliper;
    }

    /// <summary>
    /// The holder is switched off before EnableInScreenSprit is added. Its OnEnable therefore does
    /// not spawn from the pool during the build, only when the holder is enabled later.
    /// </summary>
    private static GameObject Holder(string name, MapPooledRandom fragment, float x, float y, GameObject prefab)
    {
        GameObject holder = Make(name, fragment.transform, x, y);
        holder.SetActive(false);
        holder.AddComponent<EnableInScreenSprit>().spritPrefab = prefab.transform;
        return holder;
    }

    /// <summary>
    /// The position is local to the parent, or a world position when the parent is null.
    /// </summary>
    private static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A prefab: kept inactive under the pool, and copied by it.</summary>
    private static GameObject Prefab(string name, GameObject pool, params string[] frames)
    {
        GameObject go = Make(name, pool.transform, 0, 0);
        go.SetActive(false);
        // Without frame names the object gets no tk2dSprite.
        if (frames.Length > 0) Sprite(go, frames);
        return go;
    }

    private static GameObject Sprite(GameObject go, params string[] frames)
    {
        // The sprite's collection is just the list of frame names, in the order given.
        go.AddComponent<tk2dSprite>().collection = new List<string>(frames);
        return go;
    }

    /// <summary>
    /// Returns the collider rather than the object, which is why callers reach the object through
    /// .gameObject.
    /// </summary>
    private static BoxCollider Trigger(GameObject go)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        return box;
    }

    private static GameObject Button(GameObject go, GameObject target, string method)
    {
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = method;
        return go;
    }
}
