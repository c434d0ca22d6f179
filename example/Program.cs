/*
 * The start: the engine's part and no more. It builds the scene, runs frames of 0.02 s, turns
 * typed commands into button taps and prints a status line after each.
 */
using System;
using UnityEngine;

// frame counts every frame run so far; Status prints it.
var scene = new Scene();
int frame = 0;
void Run(int frames)
{
    scene.Run(frames);
    frame += frames;
}
// One frame runs Start and the first Update of every active script before the first status line.
Run(1);
Status();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int n = -1;
    // counted holds only for two words whose second is a whole number of at least 0: "wait 5"
    // gives n 5, while "wait -1" and "wait x" are not counted.
    bool counted = words.Length == 2 && int.TryParse(words[1], out n) && n >= 0;
    // Any other shape, such as three words or "wait" on its own, ends in the usage line.
    string command = words.Length == 1 || counted ? words[0] : "";
    if (command == "play" && !counted) scene.ui.Play();
    else if (command == "pause" && !counted) scene.ui.Pause();
    else if (command == "video" && !counted) { if (scene.cinema.interactable) scene.cinema.onClick.Invoke(); }
    else if (command == "skip" && !counted) scene.missions.SkipMission();
    else if (command == "wait" && counted) Run(n);
    else if ((command == "left" || command == "right") && counted)
    {
        // The button stays held for all n frames and is released before the extra frame below.
        Action<bool> hold = command == "left" ? scene.ui.Left : scene.ui.Right;
        hold(true);
        Run(n);
        hold(false);
    }
    else
    {
        Console.WriteLine("usage: play | pause | video | skip | wait N | left N | right N");
        // A bad line runs no frame and prints no status.
        continue;
    }
    Run(1);
    Status();
}

void Status()
{
    UI ui = scene.ui;
    // The lose screen wins over pause, and pause wins over game.
    string screen = ui.onLose ? "lose" : ui.onPause ? "pause" : ui.onGame ? "game" : "start";
    Vector3 at = scene.papa.transform.position;
    Console.WriteLine($"frame {frame} {screen} | {ui.ImScore.text} | {ui.ImBest.text} | HP {scene.car.HP:0} | z {at.z:0} x {at.x:0.0}"
        + $" | money {scene.globalGame.money} coins {ui.mon} kills {scene.globalGame.zomb}"
        + $" | x2 {(ui.x2.canvasRenderer.GetAlpha() > 0f ? "on" : "off")} | rate {(ui.rat.activeSelf ? "shown" : "off")} | {scene.missionText.text}");
}
