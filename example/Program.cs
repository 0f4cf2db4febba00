// The start: builds the scene, then reads one command a line, clicks the matching button or
// waits, and prints what the screen shows. What a run does, src/ does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Pairs each command with a handler and the panel that must be active for it. Then, for each input
// line, it either runs frames, calls one handler or prints why not, and lists the screen after
// every accepted command.
Scene scene = new Scene();
// One frame runs before the first command, so the Start methods run first: the platforms are laid
// and the menu music begins.
Host.Step();
Dictionary<string, (GameObject panel, Action click)> buttons = new Dictionary<string, (GameObject, Action)>
{
    ["play"] = (scene.ui.startUpPanel, scene.startUp.OnPlayButtonClick),
    ["rate"] = (scene.ui.startUpPanel, scene.startUp.OnRateButtonClick),
    ["instructions"] = (scene.ui.startUpPanel, scene.startUp.OnInstructionButtonClick),
    ["select 0"] = (scene.ui.santaUpgradePanel, () => scene.santaUpgrade.OnCharacterSelectButtonClick(0)),
    ["select 1"] = (scene.ui.santaUpgradePanel, () => scene.santaUpgrade.OnCharacterSelectButtonClick(1)),
    ["back"] = (scene.ui.santaUpgradePanel, scene.santaUpgrade.OnBackButonClick),
    ["go"] = (scene.ui.santaUpgradePanel, scene.santaUpgrade.OnPlayButtonClick),
    ["jump"] = (scene.root, scene.santa.OnJumpButtonClick),
    ["attack"] = (scene.root, scene.santa.OnAttackButtonClick),
    ["coins"] = (scene.ui.saveMePanel, scene.saveMe.OnConiDeductButtonClick),
    ["video"] = (scene.ui.saveMePanel, scene.saveMe.OnShowVideoButtonClick),
    ["close"] = (scene.ui.saveMePanel, scene.saveMe.OnCloseButtonClick),
};
Console.WriteLine("commands: " + string.Join(", ", buttons.Keys) + ", wait SECONDS, quit");
PrintScreen();

string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // Collapses runs of spaces, so "  select   0 " matches the key "select 0".
    string command = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    // The number is parsed with the invariant culture, so a dot is always the decimal mark; "wait
    // 1" runs RoundToInt(1 / 0.02) = 50 frames.
    if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        Host.Run(seconds);
    else if (buttons.TryGetValue(command, out (GameObject panel, Action click) button) && button.panel.activeInHierarchy)
        button.click();
    else
    {
        Console.WriteLine(buttons.ContainsKey(command) ? "that button is not on the screen" : "unknown command: " + command);
        // Skips the screen dump, since nothing changed.
        continue;
    }
    PrintScreen();
}

void PrintScreen()
{
    UIManagerScript ui = scene.ui;
    GameObject[] panels = { ui.startUpPanel, ui.santaUpgradePanel, ui.instructionPanel, ui.saveMePanel, ui.gameOverPanel, ui.backImage };
    Console.WriteLine("[screen] " + string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name).DefaultIfEmpty("no panel")));
    foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        Console.WriteLine("  " + text.gameObject.transform.parent.gameObject.name + "/" + text.gameObject.name + ": " + text.text);
    foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
        Console.WriteLine("  " + image.gameObject.name + ": " + image.sprite.name);
}
