using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as Program.Main does but with PlayerPrefs in memory, and
// drives it through the start program's commands.
public abstract class Play
{
    readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Console.SetOut(log);
        UnityEngine.Random.InitState(7);
        Program.Boot(null);
    }

    // Runs the commands and returns what they printed.
    protected string Do(params string[] commands)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string command in commands) Program.Run(command);
        return log.ToString().Substring(from);
    }

    protected string Log => log.ToString();

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static MyGameManager Manager => Find<MyGameManager>();

    protected void StartGame() => Do("click _done", "click _StartGame", "wait 1");

    // Waits for the spinner to point at the next target (turned by offset degrees), then taps.
    protected void Fire(float offset = 0, string wait = "wait 0.3")
    {
        playerController pc = Find<playerController>();
        Transform next = Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled && b.tag == "Ball")
            .Select(b => b.transform).First(t => t.position.y > pc.spiner.position.y + 1);
        for (int i = 0; ; i++)
        {
            Vector3 d = next.position - pc.spiner.position;
            float want = Mathf.Atan2(-d.x, d.y) * Mathf.Rad2Deg, now = 2 * Mathf.Atan2(pc.spiner.rotation.z, pc.spiner.rotation.w) * Mathf.Rad2Deg;
            if (offset != 0) want += want > 0 ? -offset : offset;
            if (Math.Abs(now - want) < 2.5f) break;
            Assert.True(i < 500, "the spinner never pointed there");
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
