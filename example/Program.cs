// The host: builds scene 0 as the editor would and runs it.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Open()
    {
        // Load clears the scene lists before calling the builder, so calling Open again restarts
        // scene 0.
        SceneManager.Builders[0] = Scene0;
        SceneManager.Load(0);
    }

    static void Scene0()
    {
        // Kept out of SceneManager.Objects, so it gets no frames and Find cannot see it; only its
        // Instantiate copies join the scene.
        var wall = new GameObject("Wall"); // a prefab, outside the scene
        wall.AddComponent<WallBehaviour>();
        var manager = new GameObject("GameManager");
        var script = manager.AddComponent<GameManagerScript>();
        (script.Wall, script.TextScore) = (wall, manager.AddComponent<Text>());
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<PlayerBehaviour>().JetpackParticles = [player.AddComponent<ParticleSystem>()];
        // A unit-cube trigger at x 3: the player, starting at the origin, overlaps it only while
        // its x lies between 2 and 4.
        var gate = new GameObject("Gate") { transform = { position = new(3, 0, 0) } };
        gate.AddComponent<GateScript>();
        gate.AddComponent<Collider>().isTrigger = true;
        SceneManager.Objects.AddRange([manager, player, gate]);
    }

    public static void Main(string[] args)
    {
        Open();
        // args[0] is the run length in seconds, and each further argument, written
        // seconds:axis:value, sets that input before that second's first frame. For 3 the loop
        // runs frames 0 to 150 and prints after frames 0, 50, 100 and 150.
        for (int frame = 0; frame <= int.Parse(args[0]) * 50; frame++)
        {
            foreach (var a in args.Skip(1).Select(a => a.Split(':')))
                if (frame == int.Parse(a[0]) * 50) Input.Values[a[1]] = float.Parse(a[2]);
            SceneManager.RunFrame();
            if (frame % 50 > 0) continue;
            var player = GameObject.Find("Player");
            var p = player.transform.position;
            Console.WriteLine($"{frame / 50}s {GameObject.Find("GameManager").GetComponent<Text>().text} player {p.x:F2} {p.y:F2} {p.z:F2} walls " +
                $"{SceneManager.Objects.Count(o => o.name == "Wall")} jetpack {player.GetComponent<ParticleSystem>().isPlaying}");
        }
    }
}
