using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test for each part of the game, started from the start screen as a player would.</summary>
public class PlayTests
{
    [Fact]
    public void StartScreenReportsAndOpensTheReadyScreen()
    {
        // Three backs give one unityAskBack call, so backing out of the start screen asks the host
        // only once.
        string seen = Game.Play("click more\nclick rate\nclick rank\nback\nback\nback\nclick start");
        // The score report must come right before unityStartMain.
        Assert.Contains("call SocialBridge.reportScore(-1, False)\ncall AndroidBridge.unityStartMain()", seen);
        Assert.Contains("call SocialBridge.MyMoreGame()", seen);
        Assert.Contains("call SocialBridge.RateMe()", seen);
        Assert.Contains("call SocialBridge.ShowLeaderboard()", seen);
        Assert.Single(Regex.Matches(seen, "call AndroidBridge.unityAskBack"));
        Assert.Contains("sound play start", seen);
        Assert.False(Game.Find("startUI").activeSelf);
        Assert.True(Game.Find("readyUI").activeSelf);
    }

    [Fact]
    public void ReadyScreenShowsTheRunnerAndBrowsesALockedCharacter()
    {
        string seen = Game.Play("click start\nwait 0.5");
        // The order matters: run clip, then background music, then the button frame.
        Assert.Contains("clip Mario: island_run\nsound play gamebg1\nframe characterButton: chose_nomal", seen);
        Assert.True(Game.Find("hand").transform.position.y > -1.9f);
        seen = Game.Then("click characterButton\nclick rank\nclick back");
        // Browsing a locked character shows its frame and unlock score, dims the button to alpha
        // 0.6 and keeps normal as the current character.
        Assert.Contains("frame characterButton: chose_red\ntext unlockScore: 2000", seen);
        Assert.Equal(0.6f, Game.Get<tk2dSprite>("characterButton").color.a);
        Assert.Equal(CharacterManager.Character.normal, CharacterManager.getCurrentCharacter());
        // Back from the ready screen stops the music and returns to the start screen.
        Assert.Contains("call AndroidBridge.ShowRank()\nsound stop gamebg1", seen);
        Assert.Equal(1f, Game.Find("hand").transform.localScale.x);
        Assert.True(Game.Find("startUI").activeSelf);
    }

    [Fact]
    public void TapStartsTheRunAndLivesDrainAfterSixSeconds()
    {
        string seen = Game.Play("click start\nclick tap\nwait 1");
        Assert.Contains("text fruitCounter: 000", seen);
        Assert.True(Game.Find("gameUI").activeSelf);
        float x = Game.Find("Mario").transform.position.x;
        Assert.True(x > 5f);
        // The camera follows Mario to within 0.2 units on x.
        Assert.True(Math.Abs(x - Game.Find("Main Camera").transform.position.x) < 0.2f);
        // The first life goes 6 s after the tap: at 5.9 s there are still 3, at 6.1 s there are 2,
        // and at 8.1 s there is 1.
        Game.Then("wait 4.9");
        Assert.Equal(3, Game.Health.health);
        Game.Then("wait 0.2");
        Assert.Equal(2, Game.Health.health);
        Assert.False(Game.Find("life3").activeSelf);
        Game.Then("wait 2");
        Assert.Equal(1, Game.Health.health);
    }

    [Fact]
    public void FloorsLeapfrogAndRerollTheirFragments()
    {
        Game.Play("click start\nclick tap");
        foreach (string name in new string[] { "mapFragment1", "mapFragment2" })
        {
            MapPooledRandom empty = Game.Get<MapPooledRandom>(name);
            // The first two fragments hold no enemy or obstacle, only fruit.
            Assert.DoesNotContain(empty.mEnemys, delegate (GameObject e) { return e.activeSelf; });
            Assert.False(empty.mObstacle[0].activeSelf);
            Assert.Contains(empty.mFruits, delegate (GameObject f) { return f.activeSelf; });
        }
        Game.Then("enter HitBox inScreenCollider");
        // Each collider moves the trailing floor 30 units ahead: floor2 goes to 30, then floor1 to
        // 60.
        Assert.Equal(30f, Game.Find("floor2").transform.position.x);
        foreach (string name in new string[] { "mapFragment3", "mapFragment4" })
        {
            MapPooledRandom rolled = Game.Get<MapPooledRandom>(name);
            GameObject placed = rolled.mObstacle[0].activeSelf ? rolled.mObstacle[0] : rolled.mEnemys.Find(delegate (GameObject e) { return e.activeSelf; });
            // A rerolled fragment places its obstacle or enemy between PADDING and fragmentLenth.
            Assert.InRange(placed.transform.localPosition.x, rolled.PADDING, rolled.fragmentLenth);
        }
        Game.Then("enter HitBox offScreenCollider");
        Assert.Equal(60f, Game.Find("floor1").transform.position.x);
    }

    [Fact]
    public void EatenFruitCountsScoresAndGivesALifeBack()
    {
        // After 6.1 s a life has gone, so the fruit has one to give back.
        Game.Play("click start\nclick tap\nwait 6.1");
        Assert.Equal(2, Game.Health.health);
        Fruits fruit = GameObject.Find("fruit(Clone)").GetComponent<Fruits>();
        string seen = Game.Then("enter HitBox fruit(Clone)");
        Assert.Contains("text fruitCounter: 001", seen);
        Assert.Equal(3, Game.Health.health);
        Assert.True(Game.Find("life3").activeSelf);
        bool big = fruit.mFruitsType == Fruits.FruitsType.Watermelon || fruit.mFruitsType == Fruits.FruitsType.Grape;
        // Watermelon and grape score 100; other fruit scores 50.
        Assert.Equal(big ? 100 : 50, Game.Manager.getScoreOfCurrentLevel());
        Assert.False(fruit.gameObject.activeSelf);
        GameObject fly = GameObject.Find("ScoreFly(Clone)");
        Game.Then("wait 1");
        Assert.False(fly.activeSelf);
        // The score fly rises more than one unit above the fruit and hides within a second.
        Assert.True(fly.transform.position.y > fruit.transform.position.y + 1f);
    }

    [Fact]
    public void EnemyTurnsARedCharacterBackToNormal()
    {
        // The hook runs after the settings are wiped, so this value survives and red can be
        // chosen.
        Game.Play("click start\nclick characterButton\nclick tap\nenter HitBox inScreenCollider", delegate { PlayerPrefs.SetInt("red", 1); });
        foreach (string name in new string[] { "mapFragment3", "mapFragment4" })
        {
            foreach (GameObject holder in Game.Get<MapPooledRandom>(name).mEnemys)
            {
                Enemys enemy = holder.GetComponentInChildren<Enemys>();
                if (enemy == null) continue;
                bool crowPair = holder.GetComponent<EnemyVisibleListener>().type == Enemys.EnemysType.Crow;
                // Crow holders carry only crows or spiders, and other holders carry neither.
                Assert.Equal(crowPair, enemy.mEnemysType == Enemys.EnemysType.Crow || enemy.mEnemysType == Enemys.EnemysType.Spider);
            }
        }
        string seen = Game.Then("enter HitBox enemy(Clone)");
        // Neither the enemy hit nor this Damage(1) right after it costs a life.
        Game.Health.Damage(1);
        Assert.Equal(CharacterManager.Character.normal, CharacterManager.getCurrentCharacter());
        Assert.Contains("clip Mario: island_run", seen);
        // Turning back to normal restores the normal hit box height of 1.6.
        Assert.Equal(1.6f, Game.Get<CapsuleCollider>("HitBox").height);
        Assert.Equal(3, Game.Health.health);
    }

    [Fact]
    public void StoneBouncesAndCostsTwoWhileFireKills()
    {
        Game.Play("click start\nclick tap");
        MapPooledRandom fragment = Game.Get<MapPooledRandom>("mapFragment1");
        fragment.mObstacle[0].SetActive(true);
        Game.Get<MapPooledRandom>("mapFragment2").mObstacle[0].SetActive(true);
        Game.Then("wait 0.1");
        // The wait lets the activated obstacles settle before the type is forced to Stone.
        fragment.mObstacle[0].GetComponentInChildren<Obstacle>().SetObstacleType(Obstacle.ObstacleType.Stone);
        string seen = Game.Then("enter HitBox obstacle(Clone)\nwait 0.1");
        Assert.Contains("clip Mario: island_hit", seen);
        // A stone costs two lives, 3 to 1, and throws Mario above 1.5 before he lands back at 1.
        Assert.Equal(1, Game.Health.health);
        Assert.True(Game.Find("Mario").transform.position.y > 1.5f);
        Game.Then("wait 1.2");
        Assert.Equal(1f, Game.Find("Mario").transform.position.y);
        Obstacle fire = Game.Get<MapPooledRandom>("mapFragment2").mObstacle[0].GetComponentInChildren<Obstacle>();
        fire.SetObstacleType(Obstacle.ObstacleType.Brazier);
        fire.gameObject.SendMessage("OnTriggerEnter", Game.Get<Collider>("HitBox"));
        // A brazier takes the last life and opens the over screen.
        Assert.Equal(0, Game.Health.health);
        Assert.True(Game.Find("overUI").activeSelf);
    }

    [Fact]
    public void RunEndsOnceWhenLivesReachZeroAndAZeroScoreSkipsTheCountUp()
    {
        // No fruit is eaten, so lives run out at 10 s; the dead sound must still play only once.
        string seen = Game.Play("click start\nclick tap\nwait 12");
        Assert.Single(Regex.Matches(seen, "sound play dead"));
        // Background music stops before the dead sound.
        Assert.Contains("sound stop gamebg1\nsound play dead", seen);
        Assert.True(Game.Find("overUI").activeSelf);
        Assert.False(Game.Find("gameUI").activeSelf);
        Assert.False(Game.Get<RaycastCharacterController>("character").controllerActive);
        seen = Game.Then("animend overUI\nwait 2");
        // With a zero score there is neither a count-up sound nor an ad.
        Assert.DoesNotContain("sound play score", seen);
        Assert.DoesNotContain("Ad.", seen);
    }

    [Fact]
    public void OverScreenCountsUpToANewRecordAndReplays()
    {
        // The fruit makes the score non-zero, so the run ends on a new record.
        string seen = Game.Play("click start\nclick tap\nenter HitBox fruit(Clone)\nwait 10.1");
        int score = Game.Manager.getScoreOfCurrentLevel();
        seen += Game.Then("animend overUI\nwait 4");
        // The screen shows the record frame, best score and medal before the count starts from 0.
        Assert.Contains("frame title: new_record\ntext best: " + score + "\nframe medal: over_medal4\ntext score: 0", seen);
        MatchCollection counts = Regex.Matches(seen, "text score: (\\d+)");
        // The count-up passes through more than three values and ends exactly on the score.
        Assert.True(counts.Count > 3);
        Assert.Equal("text score: " + score, counts[counts.Count - 1].Value);
        Assert.Contains("sound play score", seen);
        Assert.Contains("call Ad.showInterstitialAD()", seen);
        Assert.Contains("sound play new_record", seen);
        seen = Game.Then("click rate\nclick rank\nclick replay\nwait 0.1");
        // Rank from the over screen submits the score before showing the board.
        Assert.Contains("call AndroidBridge.RateMe()\ncall AndroidBridge.UpdateRank(" + score + ")\ncall AndroidBridge.ShowRank()", seen);
        Assert.True(Game.Find("readyUI").activeSelf);
        Assert.False(Game.Find("startUI").activeSelf);
        Assert.Equal(score, Game.Manager.getBestScoreOfCurrentLevel());
    }

    [Fact]
    public void EggReleasesAnAxeThatIsThrownSpinningAndTakenBack()
    {
        Game.Play("click start\nclick tap\nwait 1");
        // The egg rests at y 1.
        Assert.Equal(1f, Game.Find("egg").transform.position.y);
        GameObject shell = new GameObject("shell");
        shell.transform.parent = Game.Find("egg").transform;
        shell.SetActive(false);
        // The shell is created inactive, so its showing proves the egg hit shows it.
        string seen = Game.Then("enter HitBox egg\nwait 1.2");
        Assert.Contains("log OnTriggerEnter with egg", seen);
        Assert.False(Game.Find("egg").activeSelf);
        Assert.True(shell.activeInHierarchy);
        Game.Then("enter HitBox eggAxe\nclick axeButton\nwait 0.1");
        GameObject axe = GameObject.Find("axe(Clone)");
        float x = axe.transform.position.x;
        Game.Then("wait 0.1");
        // The thrown axe moves more than one unit per 0.1 s and spins on z.
        Assert.True(axe.transform.position.x > x + 1f);
        Assert.NotEqual(0f, axe.transform.localEulerAngles.z);
        seen = Game.Then("enter pickupAxe axe(Clone)\nenter axe(Clone) AxeChecker");
        Assert.Contains("effect axeHit plays", seen);
        Assert.False(axe.activeSelf);
    }

    [Fact]
    public void RedBrickHitFromBelowBreaksAndPopsAnAxe()
    {
        Game.Play("click start\nclick tap");
        Game.Get<RandomPopup>("brickGroup").myPopupType = RandomPopup.popupType.axe;
        GameObject second = UnityEngine.Object.Instantiate(Game.Find("brickGroup"));
        second.transform.position = new Vector3(40, 3, 0);
        // A bump from above leaves the brick alone.
        string seen = Game.Then("bump redBrick above");
        Assert.DoesNotContain("up_brick", seen);
        seen = Game.Then("bump redBrick below\nbump redBrick below");
        Assert.Contains("sound play up_brick", seen);
        Assert.False(Game.Find("redBrick").activeSelf);
        GameObject pieces = GameObject.Find("brickPieces(Clone)");
        seen = Game.Then("wait 0.3");
        Assert.Contains("frame prop(Clone): axe", seen);
        GameObject prop = GameObject.Find("prop(Clone)");
        // The prop pops at the first group's x of 25; the copy at 40 keeps its own child.
        Assert.Equal(25f, prop.transform.position.x);
        Assert.Equal(40f, second.transform.GetChild(1).position.x);
        Assert.True(prop.transform.position.y > 3.2f);
        // The brick pieces fly apart, and they hide within 1.8 s.
        Assert.NotEqual(pieces.transform.GetChild(0).position.x, pieces.transform.GetChild(1).position.x);
        Game.Then("wait 1.5");
        // The prop rises above 3.2, then settles at 3.
        Assert.Equal(3f, prop.transform.position.y);
        Assert.False(pieces.activeSelf);
        Game.Then("enter HitBox prop(Clone)");
        Assert.True(Game.Find("axeButton").activeSelf);
        Assert.False(prop.activeSelf);
    }

    [Fact]
    public void FragmentLeavingTheScreenIsPlacedPastTheRightmost()
    {
        string seen = Game.Play("offscreen fragment1");
        // The leaving fragment is placed at 38.4, past the rightmost one.
        Assert.Matches("put :fragment\\d at :38.4", seen);
        // Afterwards three fragments sit under inScreen and two under offScreen.
        Assert.Equal(3, Game.Find("inScreen").transform.childCount);
        Assert.Equal(2, Game.Find("offScreen").transform.childCount);
    }
}
