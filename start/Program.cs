// The start: does Unity's part. Registers the scenes' set-ups (and what the prefabs and the
// animation clips hold), loads MenuScene, runs frames in real time, types each line of standard
// input into the focused input field (or presses a key, or clicks an object), and prints the
// screen's text as it changes.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    // Game time the program runs on after the last line, so that its answer appears.
    const float RunOn = 2.5f;
    // Game time of a frame when the time is not real (tests); in real time, the shortest frame.
    const float SteppedFrame = 1f / 30f;
    const double RealFrame = 1.0 / 60.0;

    static bool registered;

    public static int Main(string[] args)
    {
        Run(Console.In, Console.Out, true);
        return 0;
    }

    // Runs the game on the lines of input until the game quits or the input ends (and the
    // answer to its last line has had time to appear). realTime: frames follow the clock;
    // else each frame is SteppedFrame of game time, without waiting.
    public static void Run(TextReader input, TextWriter output, bool realTime)
    {
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string l;
            while ((l = input.ReadLine()) != null) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        if (!registered)
        {
            registered = true;
            Scenes.RegisterAll();
            Prefabs.RegisterAll();
            Clips.RegisterAll();
        }
        // The project's fixed time step (Unity's Time settings): GameScene.FixedUpdate steps the
        // game's timers (MainTimer) once each, and their lengths count steps of a tenth of a second.
        Time.fixedDeltaTime = 0.1f;
        SceneSetups.Load("MenuScene");
        var screen = new ScreenPrinter(output);
        var player = new Player();
        var clock = Stopwatch.StartNew();
        double last = 0;
        float played = 0; // unscaled game time so far
        float idleSince = -1;
        while (!Application.isQuitRequested)
        {
            float dt = SteppedFrame;
            if (realTime)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (now - last < RealFrame)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(RealFrame - (now - last)));
                    now = clock.Elapsed.TotalSeconds;
                }
                dt = (float)Math.Min(now - last, 0.1);
                last = now;
            }
            PlayerLoop.Step(dt);
            played += dt;
            screen.Print(played);

            if (!player.Busy)
            {
                if (lines.TryTake(out var line, realTime ? 0 : Timeout.Infinite))
                {
                    player.Take(line, played);
                    idleSince = -1;
                }
                else if (lines.IsCompleted)
                {
                    if (idleSince < 0) idleSince = played;
                    else if (played - idleSince >= RunOn) break;
                }
            }
            player.Go(played);
        }
        screen.Print(played, true);
        output.Flush();
    }
}
