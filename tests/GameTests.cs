/*
 * Drives the game through Host the way a user would, by typing lines that run frames, then checks
 * the scene, sounds and player fields. All tests share static engine state, so each one starts
 * with Host.Load. Spawned runs frames until the spawner has put a number into the scene.
 */
using System;
using System.Linq;
using Xunit;

// Through the host, as a user plays; one class, as the engine's state is static.
public class GameTests
{
    /// <summary>
    /// Returns the oldest number once the spawner has produced one.
    /// </summary>
    static NumberManager Spawned()
    {
        while (Host.Numbers().Count == 0) Host.Frame();
        return Host.Numbers()[0];
    }

    [Theory]
    [InlineData(0, "x", 0), InlineData(0, "i", 4), InlineData(0, "space", 1), InlineData(4, "m", 0)]
    [InlineData(2, "r", 1), InlineData(2, "q", 2), InlineData(3, "r", 1), InlineData(3, "q", 3)]
    public void ScreenKeys(int from, string key, int to)
    {
        Host.Load(from);
        var click = Host.click;
        Host.Type(key);
        // "x" is not a KeyCode, so the scene stays put and no click plays; only "q" quits.
        Assert.Equal((to, key != "x", key == "q"), (Host.scene, click.isPlaying, Host.quit));
        // Load does not clear quit, and a quit left set would stop Type's frames in later tests.
        Host.quit = false;
    }

    [Fact]
    public void PlayerRunsBothWaysAndShowsHealthAndScore()
    {
        Host.Load(1);
        var p = Host.player;
        foreach (var way in new[] { -1, 1 })
        {
            Host.Type(way < 0 ? "left" : "right");
            // Rounding to three decimals absorbs float error in the velocity.
            var velocity = MathF.Round(p.GetComponent<UnityEngine.Rigidbody2D>().velocity.x, 3);
            Assert.Equal((way * 5f, way, true), (velocity, p.transform.localScale.x, p.running.GetBool("Run") && p.runSound.isPlaying));
        }
        p.health = 3;
        p.score = 12;
        // An empty line runs one frame with no input, which stops the run and refreshes both
        // displays.
        Host.Type("");
        Assert.Equal((false, "3", "12"), (p.running.GetBool("Run"), p.healthDisplay.text, p.scoreDisplay.text));
    }

    [Fact]
    public void RandomNumbersAppearEveryTwoSecondsButNoneAtNoHealth()
    {
        Host.Load(1);
        for (int i = 0; i < 20; i++)
        {
            int frames = 0;
            for (; Host.Numbers().Count == i; frames++) Host.Frame();
            Assert.InRange(frames, 100, 103); // two seconds of 0.02 s frames
        }
        var numbers = Host.Numbers();
        Assert.True(numbers.DistinctBy(n => n.value).Count() > 1 && numbers.DistinctBy(n => n.transform.position.x).Count() > 1);
        Host.player.health = 0;
        // Index 3 holds the spawner, because of the order Load adds objects.
        var spawner = UnityEngine.SceneManagement.SceneManager.objects[3];
        // Calls Update directly, 200 times (four seconds' worth), without going through Frame.
        for (int i = 0; i < 200; i++) spawner.SendMessage("Update");
        Assert.Equal(20, Host.Numbers().Count);
    }

    [Fact]
    public void CatchAddsTheNumbersValueAndMissCostsOneHealth()
    {
        Host.Load(1);
        var n = Spawned();
        n.value = 7;
        Host.Type("catch");
        Assert.Equal((7, true, 0), (Host.player.score, n.grabbedSound.isPlaying, Host.Numbers().Count));
        n = Spawned();
        Host.Type("miss");
        Assert.Equal((4, true, 0), (Host.player.health, n.missesSound.isPlaying, Host.Numbers().Count));
    }

    [Theory, InlineData(60, "catch", 3), InlineData(61, "catch", 2), InlineData(30, "miss", 2), InlineData(30, "fall", 2)]
    public void ExactlySixtyWinsAndNoHealthAFallOrPastSixtyLose(int total, string word, int end)
    {
        Host.Load(1);
        Host.player.health = 1;
        // Score is set so the spawned number brings it to total; with value 7 and total 60, score
        // becomes 53, and a catch ends at 60, scene 3.
        Host.player.score = total - Spawned().value;
        Host.Type(word);
        Assert.Equal(end, Host.scene);
    }
}
