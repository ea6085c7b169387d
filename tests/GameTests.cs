using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

// Through the host, as a user plays; one class, as the engine's state is static.
public class GameTests
{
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
        Assert.Equal(to, Host.scene);
        Assert.Equal(key != "x", click.isPlaying);
        Assert.Equal(key == "q", Host.quit);
        Host.quit = false;
    }

    [Fact]
    public void PlayerRunsBothWaysAndShowsHealthAndScore()
    {
        Host.Load(1);
        var p = Host.player;
        foreach (var way in new[] { 1, -1 })
        {
            Host.Type(way > 0 ? "right" : "left");
            Assert.Equal(way * 0.1, p.GetComponent<UnityEngine.Rigidbody2D>().velocity.x, 4);
            Assert.Equal(way, p.transform.localScale.x);
            Assert.True(p.running.GetBool("Run") && p.runSound.isPlaying);
        }
        p.health = 3;
        p.score = 12;
        Host.Type("");
        Assert.False(p.running.GetBool("Run"));
        Assert.Equal("3 12", p.healthDisplay.text + " " + p.scoreDisplay.text);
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
        var spawner = SceneManager.objects.First(o => o.GetComponent<Spawnning>() != null);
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
        Assert.True(Host.player.score == 7 && n.grabbedSound.isPlaying && Host.Numbers().Count == 0);
        n = Spawned();
        Host.Type("miss");
        Assert.True(Host.player.health == 4 && n.missesSound.isPlaying && Host.Numbers().Count == 0);
    }

    [Theory, InlineData(60, "catch", 3), InlineData(61, "catch", 2), InlineData(30, "miss", 2), InlineData(30, "fall", 2)]
    public void ExactlySixtyWinsAndNoHealthAFallOrPastSixtyLose(int total, string word, int end)
    {
        Host.Load(1);
        var n = Spawned();
        Host.player.health = 1;
        Host.player.score = total - n.value;
        Host.Type(word);
        Assert.Equal(end, Host.scene);
    }
}
