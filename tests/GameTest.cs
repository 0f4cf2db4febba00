using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's managers are static singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no stored values and the start's scene, one frame in.</summary>
public abstract class GameTest
{
    protected Scene scene;
    protected StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        NewScene();
    }

    protected void NewScene()
    {
        scene = new Scene();
        Host.Step();
    }

    protected ScoreManagerScript Score
    {
        get { return ScoreManagerScript.Instance; }
    }

    /** Play, then the character panel's play button, as a player clicks them. */
    protected void StartRun()
    {
        scene.startUp.OnPlayButtonClick();
        Host.Run(0.6f);
        scene.santaUpgrade.OnPlayButtonClick();
        Host.Step();
    }

    /** Lays only plain pieces and pieces of this kind from now on. */
    protected void OnlyPieces(GameObject kind)
    {
        scene.plateForms.enemyPlateformPrefab = kind;
        scene.plateForms.rockPlateformPrefab = kind;
    }

    protected void RunUntil(Func<bool> condition, float seconds = 20)
    {
        for (int i = 0; i < seconds / Host.frameTime && !condition(); i++)
            Host.Step();
        Assert.True(condition());
    }

    /** The nearest active component of that kind ahead of Santa, once there is one. */
    protected T Ahead<T>() where T : Component
    {
        Func<T> nearest = () => UnityEngine.Object.FindObjectsOfType<T>()
            .Where(c => c.transform.position.x > scene.santa.PlayerPosition.x + 2)
            .OrderBy(c => c.transform.position.x).FirstOrDefault();
        RunUntil(() => nearest() != null);
        return nearest();
    }

    protected void RunUpTo(Component thing, float distance)
    {
        RunUntil(() => thing.transform.position.x - scene.santa.PlayerPosition.x < distance);
    }

    /** The piece goes back to the pool and is laid again, as PlateFormManagerScript does. */
    protected static void ReturnFromPool(GameObject piece)
    {
        PoolManager.Instance.ReCycleGameObject(piece);
        piece.SetActive(true);
    }

    protected void DieOnEnemy()
    {
        OnlyPieces(scene.plateForms.enemyPlateformPrefab);
        StartRun();
        RunUntil(() => scene.santa.IsSantaDie);
        Host.Run(1.1f);
    }
}
