/*
 * Drives the start-up and character-selection panels through their button handlers, seeding
 * PlayerPrefs before a scene is built and then checking texts, animator flags, panel activity and
 * the lines written to the shared output. Panel activity is read only after Host.Run has advanced
 * time past the transitions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start-up menu, character selection and the play button.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void StartUpMenuShowsTotalCoinsAndPlayOpensCharacterSelectionThroughTriggers()
    {
        // The total is stored before NewScene, so the 42 checked below comes from the scene built
        // afterwards.
        PlayerPrefs.SetInt("totalCoins", 42);
        NewScene();
        Assert.Equal("42", scene.startUp.totalCoinText.text);

        scene.startUp.OnPlayButtonClick();
        // Right after the click only the animator flags can be checked; the active states are read
        // after the 0.6 second run.
        Assert.True(scene.ui.startUpPanel.GetComponent<Animator>().GetBool("hide"));
        Assert.True(scene.ui.santaUpgradePanel.GetComponent<Animator>().GetBool("show"));
        Host.Run(0.6f);
        Assert.False(scene.ui.startUpPanel.activeSelf);
        Assert.True(scene.ui.santaUpgradePanel.activeSelf);
        Assert.True(scene.ui.backImage.activeSelf);
        Assert.Contains("sound: buttonClick", output.ToString());
    }

    [Fact]
    public void RateOpensTheStoreAddress()
    {
        scene.startUp.OnRateButtonClick();
        Assert.Contains("open: " + ConstantsAndTags.APP_URL, output.ToString());
    }

    [Fact]
    public void InstructionsOpensTheInstructionPanel()
    {
        scene.startUp.OnInstructionButtonClick();
        Host.Run(0.6f);
        Assert.True(scene.ui.instructionPanel.activeSelf);
    }

    [Fact]
    public void LockedCharacterCostsFiveHundredCoinsOnceAndStaysChosen()
    {
        // Worked case: at 499 coins the 500-coin character 1 stays locked and nothing is spent; at
        // 600 the purchase leaves 100, and choosing 0 then 1 again costs nothing.
        Image[] backs = scene.santaUpgrade.santaCharacterBackImage;
        PlayerPrefs.SetInt("totalCoins", 499);
        scene.startUp.OnPlayButtonClick();
        Host.Run(0.6f);
        Assert.Equal("499", scene.santaUpgrade.totalCoinText.text);
        Assert.Equal("selected", backs[0].sprite.name);
        Assert.Equal("locked1", backs[1].sprite.name);

        scene.santaUpgrade.OnCharacterSelectButtonClick(1);
        Assert.Equal(0, SantaUpgradeManager.Instance.CurrentSanta);
        Assert.Equal(499, Score.TotalCoins);

        PlayerPrefs.SetInt("totalCoins", 600);
        scene.santaUpgrade.OnCharacterSelectButtonClick(1);
        Assert.Equal(100, Score.TotalCoins);
        Assert.Equal("100", scene.santaUpgrade.totalCoinText.text);
        Assert.Equal("unlocked", backs[0].sprite.name);
        Assert.Equal("selected", backs[1].sprite.name);
        Assert.Equal("santa1", scene.santa.santaAnimator.runtimeAnimatorController.name);

        scene.santaUpgrade.OnCharacterSelectButtonClick(0);
        scene.santaUpgrade.OnCharacterSelectButtonClick(1);
        Assert.Equal(100, Score.TotalCoins);

        // After a rebuild Santa still shows the santa1 sprite and character 1 is still unlocked,
        // so both choices outlive the scene.
        NewScene();
        Assert.Equal("santa1", scene.santa.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(SantaUpgradeManager.Instance.CheckIsAlreadyUnloak(1));
    }

    [Fact]
    public void BackReturnsToTheStartUpMenu()
    {
        scene.startUp.OnPlayButtonClick();
        Host.Run(0.6f);
        scene.santaUpgrade.OnBackButonClick();
        Host.Run(0.6f);
        Assert.True(scene.ui.startUpPanel.activeSelf);
        Assert.False(scene.ui.santaUpgradePanel.activeSelf);
    }

    [Fact]
    public void PlayResetsTheRunShowsTheBannerAndStartsTheInGameMusic()
    {
        // Two seconds pass before play with Santa held at x 5, no high distance and no banner ad.
        Host.Run(2);
        Assert.Equal(0, Score.HighDistance);
        Assert.Equal(5, scene.santa.PlayerPosition.x, 2);
        Assert.DoesNotContain("ad: banner shown", output.ToString());

        OnlyPieces(scene.plateForms.plateformPrefab);
        StartRun();
        Host.Run(0.6f);
        Assert.False(scene.ui.santaUpgradePanel.activeSelf);
        Assert.False(scene.santa.IsSantaDie);
        Assert.True(scene.santa.PlayerPosition.x > 5);
        Assert.Equal("0", Score.killEnemyText.text);
        Assert.Contains("ad: banner shown", output.ToString());
        Assert.Contains("music: gamePlayMusic", output.ToString());
    }
}
