/*
 * xUnit tests that reload scene 0, drive it frame by frame through SceneManager.RunFrame at 50
 * frames a second, and check wall spawning, the score text, the gate, the jetpack and the
 * game-over reset. The constructor clears input and reopens the scene before each case because the
 * scene and input live in static fields that every case shares.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    public JobTests() { Input.Values.Clear(); Program.Open(); }

    static void Run(int frames) { for (int i = 0; i < frames; i++) SceneManager.RunFrame(); }
    static GameObject Find(string name) => GameObject.Find(name);
    static string Score => Find("GameManager").GetComponent<Text>().text;

    [Fact]
    public void Waves()
    {
        // Runs frames 0 to 50, so the first second has passed.
        Run(51);
        var p = Find("Wall").transform.position;
        Assert.True(p.x == 20 && p.y >= 0.5f && p.y <= 4);
        Run(599);
        Assert.Equal(10, SceneManager.Objects.Count(o => o.name == "Wall"));
    }

    [Fact]
    public void WallsAndScore()
    {
        Run(101);
        var wall = Find("Wall");
        Assert.Equal(16, wall.transform.position.x, 3);
        Assert.Equal("スコア: 50", Score);
        Run(1500);
        Assert.DoesNotContain(wall, SceneManager.Objects);
    }

    [Fact]
    public void Gate()
    {
        Input.Values["Horizontal"] = 1;
        foreach (var (tag, score) in new[] { ("Untagged", null), ("Player", "スコア: 1000") })
        {
            Program.Open();
            Find("Player").tag = tag;
            // This is 0.8 s with Horizontal held: an untagged player must leave no score text at
            // all, and a tagged one must score 1000.
            Run(40);
            Assert.Equal(score, Score);
        }
    }

    [Fact]
    public void Jetpack()
    {
        var jetpack = Find("Player").GetComponent<ParticleSystem>();
        Input.Values["Jump"] = Input.Values["Horizontal"] = 1;
        Run(2);
        var p = jetpack.transform.position;
        Assert.True(jetpack.isPlaying && p.y > 0 && p.x > 0);
        Input.Values["Jump"] = 0;
        Run(1);
        Assert.False(jetpack.isPlaying);
    }

    [Fact]
    public void GameOver()
    {
        Run(151);
        // Moving the player to x -6 must clear every wall within the next frame.
        Find("Player").transform.position = new(-6, 0, 0);
        Run(1);
        Assert.Null(Find("Wall"));
        Run(52);
        Assert.Equal("スコア: 1", Score);
    }
}
