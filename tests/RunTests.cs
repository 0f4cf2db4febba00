/*
 * Exercises the running game: ground pieces moved ahead of Santa, the object pool, coin pickup,
 * enemy and rock meetings, back flips and the kill counter. Most tests pass one platform prefab to
 * OnlyPieces, start a run, advance simulated time with Host.Run or RunUntil, and then read
 * positions, Score statics, animator flags and logged sound lines. Pooled objects are checked
 * again after ReturnFromPool to show they come back reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The run, the platforms, coins, enemies, rocks and back flips.</summary>
public class RunTests : GameTest
{
    /// <summary>
    /// Collects each ground-layer object with a BoxCollider2D, sorted by x, so piece positions
    /// compare as an ordered list.
    /// </summary>
    static GameObject[] Pieces()
    {
        return UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.gameObject.layer == LayerMask.NameToLayer("Ground"))
            .Select(c => c.gameObject).OrderBy(p => p.transform.position.x).ToArray();
    }

    [Fact]
    public void SantaRunsOnPlatformsThatNeverRunOutAndDistanceCounts()
    {
        OnlyPieces(scene.plateForms.plateformPrefab);
        StartRun();
        // Worked numbers: four pieces 20 apart start at 0 to 60; after three seconds Santa is
        // between 30 and 40 with about 30 metres counted, and the leftmost piece has moved to 80.
        Assert.Equal(new[] { 0f, 20f, 40f, 60f }, Pieces().Select(p => p.transform.position.x));
        GameObject first = Pieces()[0];

        Host.Run(3);
        Assert.InRange(scene.santa.PlayerPosition.x, 30, 40);
        Assert.InRange(Score.Distance, 29, 31);
        Assert.Equal(Score.Distance, Score.HighDistance);
        Assert.Equal(Score.Distance.ToString(), Score.distanceText.text);
        Assert.Equal(new[] { 20f, 40f, 60f, 80f }, Pieces().Select(p => p.transform.position.x));
        // The same object now sits at 80, so pieces are moved forward rather than replaced.
        Assert.Equal(80f, first.transform.position.x);
        Assert.Equal(1, scene.santa.PlayerPosition.y, 1);

        // A second StartRun puts the first piece back at 0 and Santa near x 5.
        StartRun();
        Assert.Equal(0f, Pieces()[0].transform.position.x);
        Assert.InRange(scene.santa.PlayerPosition.x, 5, 5.5f);
    }

    [Fact]
    public void PoolHandsOutByTagMakesMoreAndRecyclesOneOrAll()
    {
        GameObject prefab = scene.plateForms.rockPlateformPrefab;
        PoolManager pool = PoolManager.Instance;
        // Four calls with no recycling in between give four distinct objects, each carrying the
        // rock tag.
        GameObject[] taken = Enumerable.Range(0, 4).Select(i => pool.GetObjectFromPool(prefab)).ToArray();
        Assert.Equal(4, taken.Distinct().Count());
        Assert.All(taken, t => Assert.Equal(ConstantsAndTags.ROCK_TAG, t.tag));

        taken[3].SetActive(true);
        pool.ReCycleGameObject(taken[3]);
        Assert.False(taken[3].activeSelf);
        // A recycled object is deactivated and handed out again for the same prefab.
        Assert.Same(taken[3], pool.GetObjectFromPool(prefab));

        taken[3].SetActive(true);
        pool.RecycleAllGameObject();
        // FindGameObjectsWithTag returns only active objects, so an empty result means
        // RecycleAllGameObject deactivated the one left active.
        Assert.Empty(GameObject.FindGameObjectsWithTag(ConstantsAndTags.ROCK_TAG));
    }

    [Fact]
    public void TouchedCoinCountsFliesAwayHiddenAndShowsAgainWhenItsPlatformReturns()
    {
        OnlyPieces(scene.plateForms.plateformPrefab);
        StartRun();
        CoinScript coin = Ahead<CoinScript>();
        Vector3 place = coin.transform.localPosition;
        RunUntil(() => Score.Coin == 1);
        Assert.Equal(1, Score.TotalCoins);
        Assert.Contains("sound: coin", output.ToString());
        Assert.True(coin.GetComponent<Animator>().GetBool("isCollect"));

        Host.Run(0.6f);
        Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
        Assert.True(coin.transform.position.y > 4);

        // Reusing the coin's parent platform resets it: renderer on, saved local position back,
        // isCollect cleared.
        ReturnFromPool(coin.transform.parent.gameObject);
        Assert.True(coin.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(place, coin.transform.localPosition);
        Assert.False(coin.GetComponent<Animator>().GetBool("isCollect"));
    }

    [Fact]
    public void AttackKillsTheEnemyMetAndItShowsAgainWhenItsPlatformReturns()
    {
        OnlyPieces(scene.plateForms.enemyPlateformPrefab);
        StartRun();
        EnemyScript enemy = Ahead<EnemyScript>();
        RunUpTo(enemy, 20);
        // One kill is counted 0.2 seconds after the attack with Santa alive; 0.5 seconds more
        // hides the enemy's sprite.
        scene.santa.OnAttackButtonClick();
        Host.Run(0.2f);
        Assert.Equal(1, Score.KillEnemy);
        Assert.False(scene.santa.IsSantaDie);
        Assert.Contains("sound: enemyDeath", output.ToString());
        Host.Run(0.5f);
        Assert.False(enemy.GetComponent<SpriteRenderer>().enabled);

        ReturnFromPool(enemy.transform.parent.gameObject);
        Assert.True(enemy.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void MeetingAnEnemyWithoutAttackKillsSantaAndAJumpPassesOverIt()
    {
        OnlyPieces(scene.plateForms.enemyPlateformPrefab);
        StartRun();
        EnemyScript enemy = Ahead<EnemyScript>();
        RunUpTo(enemy, 6);
        scene.santa.OnJumpButtonClick();
        // The jump carries Santa past the enemy's x alive; without an attack he later dies, and no
        // kill is counted.
        RunUntil(() => enemy.transform.position.x < scene.santa.PlayerPosition.x, 1);
        Assert.False(scene.santa.IsSantaDie);

        RunUntil(() => scene.santa.IsSantaDie);
        Assert.Equal(0, Score.KillEnemy);
        Assert.Contains("sound: santaEnemyDie", output.ToString());
        // 1.1 seconds after the death the save-me panel is open and distance counting has stopped.
        Host.Run(1.1f);
        Assert.True(scene.ui.saveMePanel.activeSelf);
        Assert.False(Score.IsStartDistanceCounter);
    }

    [Fact]
    public void RockShowsOneCoinBunchAndKillsSantaUnlessHeJumpsOverIt()
    {
        OnlyPieces(scene.plateForms.rockPlateformPrefab);
        StartRun();
        RockScript rock = Ahead<RockScript>();
        // Each rock piece carries exactly one child tagged as a coin bunch.
        Assert.Single(rock.GetComponentsInChildren<Transform>(), t => t.CompareTag(ConstantsAndTags.COIN_BUNCH_TAG));
        RunUpTo(rock, 3);
        scene.santa.OnJumpButtonClick();
        Host.Run(1);
        Assert.False(scene.santa.IsSantaDie);

        RunUntil(() => scene.santa.IsSantaDie);
        Assert.Contains("sound: santaHeadRoackDie", output.ToString());
        Host.Run(1.1f);
        Assert.True(scene.ui.saveMePanel.activeSelf);
    }

    [Fact]
    public void ASecondJumpClickInTheAirFlipsOncePerJump()
    {
        OnlyPieces(scene.plateForms.plateformPrefab);
        StartRun();
        // Each jump gets a second click 0.2 seconds in, which flips, and a third, which does not,
        // so two jumps give two back flips in both counters.
        for (int jump = 0; jump < 2; jump++)
        {
            scene.santa.OnJumpButtonClick();
            Host.Run(0.2f);
            scene.santa.OnJumpButtonClick();
            scene.santa.OnJumpButtonClick();
            RunUntil(() => !scene.santa.santaAnimator.GetBool("santaJump"), 2);
        }
        Assert.Equal(2, Score.BackFlip);
        Assert.Equal(2, Score.TotalBackFlip);
    }

    [Fact]
    public void KillTotalAddsOneForEachKill()
    {
        // Each increment of KillEnemy raises TotalKillEnemy by one.
        for (int i = 0; i < 3; i++)
            Score.KillEnemy++;
        Assert.Equal(3, Score.TotalKillEnemy);
    }
}
