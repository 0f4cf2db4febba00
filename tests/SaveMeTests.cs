/*
 * Checks the save-me panel after Santa dies: score and coin texts, the stored high score, coin and
 * video revives with their limit, closing to game over, and the music and ad lines in the output.
 * DieOnEnemy brings each test to a death, with PlayerPrefs seeded first where coins or a high
 * score matter.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The save-me panel, revives, close, music and ads.</summary>
public class SaveMeTests : GameTest
{
    [Fact]
    public void SaveMePanelShowsTheScoreStoresABeatenHighScoreAndShowsAnInterstitial()
    {
        PlayerPrefs.SetInt("totalCoins", 150);
        DieOnEnemy();
        // Score rule: 50 per coin, 1 per metre, 500 per kill, 100 per flip; 2 coins and 40 metres
        // give 140.
        int score = Score.Coin * 50 + Score.Distance + Score.KillEnemy * 500 + Score.BackFlip * 100;
        Assert.Equal(score.ToString(), scene.saveMe.currentScoreText.text);
        Assert.Equal(score, Score.HighScore);
        Assert.Equal(score.ToString(), scene.saveMe.highScoreText.text);
        Assert.Equal((150 + Score.Coin).ToString(), scene.saveMe.totalCoinText.text);
        Assert.Equal("coinButtonGrey", scene.saveMe.coinDeductButton.sprite.name);
        Assert.False(scene.saveMe.gamePlayCoin.activeSelf);
        string said = output.ToString();
        // After the banner is shown the log must hold these three lines in this order; carriage
        // returns are removed so the newline match works either way.
        Assert.Contains("music: startGameMusic\nad: banner hidden\nad: interstitial shown", said.Substring(said.IndexOf("ad: banner shown")).Replace("\r", ""));

        // A stored 100000 is not beaten and stays shown, and 200 coins turn the revive button from
        // grey to active.
        PlayerPrefs.SetInt("highScore", 100000);
        PlayerPrefs.SetInt("totalCoins", 200);
        NewScene();
        DieOnEnemy();
        Assert.Equal("100000", scene.saveMe.highScoreText.text);
        Assert.Equal("coinButton", scene.saveMe.coinDeductButton.sprite.name);
    }

    [Fact]
    public void CoinReviveNeedsTwoHundredCoinsAndFewerThanTwoRevives()
    {
        PlayerPrefs.SetInt("totalCoins", 100);
        DieOnEnemy();
        // With 100 coins, under the 200 price, Santa stays dead and the panel stays open.
        scene.saveMe.OnConiDeductButtonClick();
        Host.Run(0.6f);
        Assert.True(scene.ui.saveMePanel.activeSelf);
        Assert.True(scene.santa.IsSantaDie);

        PlayerPrefs.SetInt("totalCoins", 650);
        // From 650 coins two revives leave 450 then 250; the third click fails despite enough
        // coins, and the button turns grey.
        for (int revive = 1; revive <= 2; revive++)
        {
            float x = scene.santa.PlayerPosition.x;
            int coins = Score.TotalCoins;
            scene.saveMe.OnConiDeductButtonClick();
            Assert.Equal(coins - 200, Score.TotalCoins);
            Host.Run(0.6f);
            Assert.False(scene.ui.saveMePanel.activeSelf);
            Assert.True(scene.santa.PlayerPosition.x > x);
            RunUntil(() => scene.santa.IsSantaDie);
            Host.Run(1.1f);
        }
        scene.saveMe.OnConiDeductButtonClick();
        Assert.True(scene.santa.IsSantaDie);
        Assert.Equal("coinButtonGrey", scene.saveMe.coinDeductButton.sprite.name);
    }

    [Fact]
    public void VideoRevivesWhenWatchedToTheEndAndNotWhenSkipped()
    {
        DieOnEnemy();
        // viewerResult sets what the ad reports back; a skipped video does not revive.
        Advertisement.viewerResult = ShowResult.Skipped;
        scene.saveMe.OnShowVideoButtonClick();
        Host.Run(0.6f);
        Assert.True(scene.santa.IsSantaDie);

        Advertisement.viewerResult = ShowResult.Finished;
        int distance = Score.Distance;
        scene.saveMe.OnShowVideoButtonClick();
        Host.Run(0.6f);
        Assert.False(scene.santa.IsSantaDie);
        Assert.True(Score.Distance > distance);
        Assert.False(scene.ui.saveMePanel.activeSelf);
        Assert.Equal(1, scene.santa.SavePlayerCounter);
    }

    [Fact]
    public void CloseOpensGameOverAndTheRevivesStartAgain()
    {
        DieOnEnemy();
        scene.saveMe.OnShowVideoButtonClick();
        RunUntil(() => scene.santa.IsSantaDie);
        Host.Run(1.1f);
        scene.saveMe.OnCloseButtonClick();
        Host.Run(0.6f);
        Assert.False(scene.ui.saveMePanel.activeSelf);
        Assert.True(scene.ui.gameOverPanel.activeSelf);
        Assert.Equal(0, scene.santa.SavePlayerCounter);
    }

    [Fact]
    public void NoMusicPlaysWithMusicOff()
    {
        AudioManager.Instance.IsMusic = false;
        NewScene();
        // Cleared after the rebuild so only what the death writes is checked.
        output.GetStringBuilder().Clear();
        DieOnEnemy();
        Assert.DoesNotContain("music:", output.ToString());
    }
}
