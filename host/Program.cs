// The host: plays the part of the Unity player for the game's start component. It makes the
// GameObject with GameStarter, runs the engine stand-in's frames in real time, and takes typed lines
// from standard input as the player's hands and eyes (see README).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// One pass of the loop aims at 1/30 s, about 30 frames a second.
    /// </summary>
    private const float FrameSeconds = 1f / 30f;

    /// <summary>
    /// Hands lines from the reader thread to the frame loop without extra locking.
    /// </summary>
    private static readonly BlockingCollection<string> lines_ = new BlockingCollection<string>();

    public static void Main(string[] args)
    {
        // A background thread, so a reader blocked in Console.ReadLine does not keep the process
        // alive after Main returns.
        var reader = new Thread(ReadLines) { IsBackground = true };
        reader.Start();

        new GameObject("GameStarter", typeof(GameStarter)).GetComponent<GameStarter>().editor = Array.IndexOf(args, "editor") >= 0;

        var clock = Stopwatch.StartNew();
        var last = clock.Elapsed.TotalSeconds;
        // The two busy values hold back the next command until that frame count and clock time are
        // reached; release and drag describe input that is still held down.
        var busyUntilFrame = 0;
        var busyUntilTime = 0.0;
        Action release = null;
        Action<double> drag = null;
        while (true)
        {
            var now = clock.Elapsed.TotalSeconds;
            // Each frame gets the real time since the last one as its delta, so a slow pass makes
            // the next delta larger.
            EngineHost.RunFrame((float) (now - last));
            last = now;

            // Held input is let go on the first pass at or after its end time, once that pass's
            // frame has run with it still down.
            if (release != null && now >= busyUntilTime)
            {
                release();
                release = null;
                drag = null;
            }
            drag?.Invoke(now);

            string line;
            // A line is taken only when nothing is held and both waits are over, and at most one
            // line per pass.
            if (release == null && Time.frameCount >= busyUntilFrame && now >= busyUntilTime && lines_.TryTake(out line))
            {
                // The first word is the command; the rest, with inner spaces kept, is its
                // argument.
                var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                var command = parts.Length > 0 ? parts[0] : "";
                var argument = parts.Length > 1 ? parts[1] : "";
                switch (command)
                {
                    case "":
                        break;
                    case "quit":
                        EngineHost.Quit();
                        return;
                    case "frames":
                        // Example: frames 10 at frame 200 holds commands until frame 210.
                        busyUntilFrame = Time.frameCount + int.Parse(argument);
                        break;
                    case "wait":
                        // Uses the invariant culture, so decimals use a dot: wait 0.5 pauses half
                        // a second.
                        busyUntilTime = now + double.Parse(argument, CultureInfo.InvariantCulture);
                        break;
                    case "key":
                        var keyParts = argument.Split(' ');
                        // The key name is matched ignoring case; an optional second word is the
                        // hold time in seconds.
                        var key = (KeyCode) Enum.Parse(typeof(KeyCode), keyParts[0], true);
                        EngineHost.SetKey(key, true);
                        if (keyParts.Length > 1)
                        {
                            busyUntilTime = now + double.Parse(keyParts[1], CultureInfo.InvariantCulture);
                            release = () => EngineHost.SetKey(key, false);
                            break;
                        }
                        // Without a hold time, the key is down for one zero-length frame only.
                        EngineHost.RunFrame(0f);
                        EngineHost.SetKey(key, false);
                        break;
                    case "drag":
                        var ends = Array.ConvertAll(argument.Split(' '), value => float.Parse(value, CultureInfo.InvariantCulture));
                        var from = new Vector3(ends[0], ends[1], 0f);
                        var to = new Vector3(ends[2], ends[3], 0f);
                        var started = now;
                        EngineHost.SetMouse(from, true);
                        busyUntilTime = now + ends[4];
                        // Arguments are x0 y0 x1 y1 seconds. Example: 0 0 100 50 2, one second in,
                        // gives t 0.5 and the point (50, 25); Vector3.Lerp clamps t at 1.
                        drag = at => EngineHost.SetMouse(Vector3.Lerp(from, to, (float) ((at - started) / ends[4])), true);
                        release = () => EngineHost.SetMouse(to, false);
                        break;
                    case "screen":
                        Console.Write(HostUi.Screen());
                        break;
                    case "click":
                        if (!HostUi.Click(argument))
                        {
                            Console.WriteLine("No active widget " + argument);
                        }
                        break;
                    case "press":
                    case "release":
                        if (!HostUi.Press(argument, command == "press"))
                        {
                            Console.WriteLine("No active widget " + argument);
                        }
                        break;
                    case "type":
                        EngineHost.AddInputString(argument);
                        break;
                    case "wheel":
                        EngineHost.SetScroll(float.Parse(argument, CultureInfo.InvariantCulture));
                        break;
                    case "tap":
                    case "hold":
                        var values = argument.Split(' ');
                        var point = new Vector3(float.Parse(values[0], CultureInfo.InvariantCulture),
                            float.Parse(values[1], CultureInfo.InvariantCulture), 0f);
                        EngineHost.SetMouse(point, true);
                        // A tap ends now, so the button is down for one frame and released on the
                        // next pass; hold keeps it down for the third value in seconds.
                        busyUntilTime = now + (command == "hold" ? double.Parse(values[2], CultureInfo.InvariantCulture) : 0.0);
                        release = () => EngineHost.SetMouse(point, false);
                        break;
                    default:
                        Console.WriteLine("Unknown command: " + command);
                        break;
                }
            }

            // Sleeps off the rest of the frame time, and a pass that ran long starts the next one
            // at once.
            var sleep = FrameSeconds - (clock.Elapsed.TotalSeconds - now);
            if (sleep > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(sleep));
            }
        }
    }

    private static void ReadLines()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            lines_.Add(line);
        }
        // End of input becomes quit, so closing standard input stops the host.
        lines_.Add("quit");
    }
}
