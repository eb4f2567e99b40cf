/*
 * xUnit checks that drive the game through script strings and then assert on CharacterManager,
 * Game.Health, Game.Manager and named scene objects. Each test starts a script with Game.Play and
 * may continue it with Game.Then, whose returned text lists clips, frames and texts that were
 * shown.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on, and the mistakes the code checks for.</summary>
public class RuleTests
{
    [Fact]
    public void CharactersUnlockByScoreAndOnlyUnlockedOnesBecomeCurrent()
    {
        Game.Play("click start");
        // The red unlock threshold is 2000 inclusive: 1999 leaves red locked and 2000 unlocks it,
        // while blue stays locked until 6000.
        CharacterManager.CheckScoreToUnlockCharacter(1999);
        Assert.True(CharacterManager.IsCharacterLock(CharacterManager.Character.red));
        CharacterManager.CheckScoreToUnlockCharacter(2000);
        Assert.False(CharacterManager.IsCharacterLock(CharacterManager.Character.red));
        Assert.True(CharacterManager.IsCharacterLock(CharacterManager.Character.blue));
        // Choosing red sets its run clip, a hit box height of 2.2 and hides the unlock group.
        string seen = Game.Then("click characterButton");
        Assert.Equal(CharacterManager.Character.red, CharacterManager.getCurrentCharacter());
        Assert.Contains("clip Mario: island_red_run", seen);
        Assert.Equal(2.2f, Game.Get<CapsuleCollider>("HitBox").height);
        Assert.False(Game.Find("unlockGroup").activeSelf);
        // Stepping onto locked blue shows its frame and its 6000 unlock score but keeps red
        // current; the next click lands on normal.
        seen = Game.Then("click characterButton");
        Assert.Equal(CharacterManager.Character.red, CharacterManager.getCurrentCharacter());
        Assert.Contains("frame characterButton: chose_blue\ntext unlockScore: 6000", seen);
        Game.Then("click characterButton");
        Assert.Equal(CharacterManager.Character.normal, CharacterManager.getCurrentCharacter());
        CharacterManager.CheckScoreToUnlockCharacter(6000);
        Assert.False(CharacterManager.IsCharacterLock(CharacterManager.Character.blue));
    }

    [Fact]
    public void AHitGivesAMomentOfSafetyAndLivesStopAtZero()
    {
        Game.Play("click start\nclick tap");
        Game.Health.Damage(1);
        // Two hits in a row leave health at 2, so the second one falls inside the safety window.
        Game.Health.Damage(1);
        Assert.Equal(2, Game.Health.health);
        // After 1.1 seconds the window is over, and even a negative amount drives health to 0 and
        // hides the last icon.
        Game.Then("wait 1.1");
        Game.Health.Damage(-5);
        Assert.Equal(0, Game.Health.health);
        Assert.False(Game.Find("life1").activeSelf);
    }

    [Fact]
    public void EmptyFragmentsGetAnObstacleBelow500AndAnEnemyAboveAndStepsRaiseTheLimit()
    {
        Game.Play("click start\nclick tap");
        MapPooledRandom fragment = Game.Get<MapPooledRandom>("mapFragment3");
        // With the limit at 0 and a score of 0, the fragment gets obstacle 0 and no enemy; at 600
        // points enemy 1 replaces the obstacle.
        fragment.MAX_ENEMYS = 0;
        fragment.RandomEnemysAndObstacle(1);
        Assert.True(fragment.mObstacle[0].activeSelf);
        Assert.DoesNotContain(fragment.mEnemys, delegate (GameObject e) { return e.activeSelf; });
        Game.Manager.AddScore(600);
        fragment.RandomEnemysAndObstacle(1);
        Assert.False(fragment.mObstacle[0].activeSelf);
        Assert.True(fragment.mEnemys[1].activeSelf);
        // Totals of 2000 and then 3000 raise the enemy limit to 2 and then 3.
        Game.Manager.AddScore(1400);
        fragment.RandomEnemysAndObstacle(1);
        Assert.Equal(2, fragment.MAX_ENEMYS);
        Game.Manager.AddScore(1000);
        fragment.RandomEnemysAndObstacle(1);
        Assert.Equal(3, fragment.MAX_ENEMYS);
    }

    [Fact]
    public void MedalFollowsTheScoreStep()
    {
        Game.Play("click start\nclick tap");
        // Expected medals for scores 0 to 5000 in steps of 1000: medal4 at 0 and 1000, medal1 at
        // 4000 and 5000.
        string[] medals = { "over_medal4", "over_medal4", "over_medal3", "over_medal2", "over_medal1", "over_medal1" };
        GameObject over = Game.Find("overUI");
        foreach (string medal in medals)
        {
            // Activating overUI again each round lets the medal frame follow the current score.
            over.SetActive(true);
            Assert.Equal(medal, Game.Get<tk2dSprite>("medal").frame);
            over.SetActive(false);
            Game.Manager.AddScore(1000);
        }
    }

    [Fact]
    public void LifeBarShowsAtMostItsIcons()
    {
        Game.Play("");
        LifeBar bar = Game.Get<LifeBar>("lifeBar");
        // Asking for 5 lives still shows life3.
        bar.SetLifeNum(5);
        Assert.True(Game.Find("life3").activeSelf);
        bar.SetLifeNum(1);
        Assert.True(Game.Find("life1").activeSelf);
        Assert.False(Game.Find("life2").activeSelf);
    }

    [Fact]
    public void OnlyAHigherScoreIsANewRecord()
    {
        Game.Play("click start\nclick tap");
        Game.Manager.AddScore(100);
        Assert.True(Game.Manager.AddAndCheckIfNewRecordOfCurrentLevel());
        // The same 100 again is not a record, and after a restart 50 does not beat it.
        Assert.False(Game.Manager.AddAndCheckIfNewRecordOfCurrentLevel());
        Game.Manager.NotifyGameStartButtonClick();
        Game.Manager.AddScore(50);
        Assert.False(Game.Manager.AddAndCheckIfNewRecordOfCurrentLevel());
        Assert.Equal(100, Game.Manager.getBestScoreOfCurrentLevel());
    }

    [Fact]
    public void OnlyThePlayersHitBoxTakesPickups()
    {
        // Other objects entering the fruit and the axe give no score and leave the axe in place.
        Game.Play("click start\nclick tap\nenter egg fruit(Clone)\nenter egg pickupAxe");
        Assert.Equal(0, Game.Manager.getScoreOfCurrentLevel());
        Assert.True(Game.Find("pickupAxe").activeSelf);
        Game.Then("enter HitBox pickupAxe");
        Assert.True(Game.Find("axeButton").activeSelf);
        Assert.False(Game.Find("pickupAxe").activeSelf);
    }
}
