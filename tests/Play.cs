using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as Program.Main does but with PlayerPrefs in memory, and
// drives it through the start program's commands.
public abstract class Play
{
    readonly StringWriter log = new StringWriter();
    // Firebase's sign-in writes from another thread: the console writes and the reads below hold
    // the synchronized writer's lock.
    readonly TextWriter output;

    protected Play()
    {
        output = TextWriter.Synchronized(log);
        Console.SetOut(output);
        UnityEngine.Random.InitState(7);
        Program.Boot(null);
    }

    // Runs the commands and returns what they printed.
    protected string Do(params string[] commands)
    {
        StringBuilder text = log.GetStringBuilder();
        int from;
        lock (output) from = text.Length;
        foreach (string command in commands) Program.Run(command);
        lock (output) return text.ToString(from, text.Length - from);
    }

    protected string Log
    {
        get { lock (output) return log.ToString(); }
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static MyGameManager Manager => Find<MyGameManager>();

    protected void StartGame() => Do("click _done", "click _StartGame", "wait 1");

    static readonly Regex Tagged = new Regex(@"^(\S+) \((\w+)\) at (\S+), (\S+) turned (\S+)$", RegexOptions.Multiline);

    // Reads `show`, as a player does, until the hook points at the next target (turned by offset
    // degrees), then taps.
    protected void Fire(float offset = 0, string wait = "wait 0.3")
    {
        for (int i = 0; ; i++)
        {
            var seen = Tagged.Matches(Do("show")).Select(m => (name: m.Groups[1].Value, tag: m.Groups[2].Value,
                x: float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), y: float.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture),
                turn: int.Parse(m.Groups[5].Value))).ToList();
            var player = seen.First(o => o.tag == "Player" && o.name.EndsWith("(Clone)"));
            var next = seen.Where(o => o.tag == "Ball").OrderBy(o => o.y).Last();
            float want = Mathf.Atan2(player.x - next.x, next.y - player.y) * Mathf.Rad2Deg;
            if (offset != 0) want += want > 0 ? -offset : offset;
            if (Math.Abs(seen.First(o => o.name.EndsWith("Hook")).turn - want) < 2.5f) break;
            Assert.True(i < 500, "the hook never pointed there");
            Do("wait 0.02");
        }
        Do("tap", wait);
    }

    protected void Hit(int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            int score = Manager.score;
            Fire();
            Assert.Equal(score + 1, Manager.score);
        }
    }

    protected void Miss() => Fire(40, "wait 1");
}
