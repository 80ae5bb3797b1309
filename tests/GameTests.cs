/*
 * Runs the menu and the four Level scenes through the example Host using the same text commands a
 * player would type. It then checks the scene list, the HUD texts and each controller's fields.
 * Host.Load clears the static scene, input, timers and host sets, and test parallelism is off
 * because every test shares those statics. StartLevel runs one frame, so every component has had
 * Start before a test places prefab copies. Controllers are reached through dynamic, because the
 * controller type differs per level and the tests read its fields by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads its scene through the example host, which builds it as Unity held it and resets the stand-in's state.
public class GameTests
{
    public static TheoryData<string, string> Levels = new TheoryData<string, string>
    {
        { "Level1", "player" }, { "Level2", "2player" }, { "Level3", "3player" }, { "Level4", "4player" },
    };

    /// <summary>
    /// Reads a HUD text by object name. If the object is missing, Find gives null and this throws.
    /// </summary>
    static string Text(string name) => ((Text)GameObject.Find(name).GetComponent("Text")).text;

    /// <summary>
    /// Relies on Host.Load adding the controller last, after Transform, Rigidbody2D and Collider2D.
    /// </summary>
    static dynamic Controller(string player) => GameObject.Find(player).components.Last();

    /// <summary>
    /// The spawners' prefab fields, filled by Host.Load. These objects are outside the scene, so
    /// tests copy them with Place.
    /// </summary>
    static GameObject Enemy => ((evilSpawnScript)GameObject.Find("EvilSpawner").GetComponent("evilSpawnScript")).enemy;

    static GameObject Obstacle => ((flowerSpawnScript)GameObject.Find("FlowerSpawner").GetComponent("flowerSpawnScript")).enemy;

    static GameObject Pickup => ((animalSpawnScript)GameObject.Find("AnimalSpawner").GetComponent("animalSpawnScript")).animal;

    /// <summary>
    /// The copy joins the scene at once and gets Start on the next frame.
    /// </summary>
    static GameObject Place(GameObject prefab, float x, float y = 0) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    static void StartLevel(string level)
    {
        Host.Load(level);
        // This first frame runs at Time.time 0 and sends Start to everything, including the
        // spawners.
        Host.Run("wait 1");
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        Host.Load("MainMenu");
        Host.Run("click Instructions");
        Assert.Equal("Instructions", Host.Scene);
        // An unknown name finds no object, so no LoadScene is sent and the scene stays.
        Host.Run("click Nowhere");
        Assert.Equal("Instructions", Host.Scene);
        Host.Run("click Back");
        Assert.Equal("MainMenu", Host.Scene);
        Host.Run("click Play");
        Assert.Equal("Level1", Host.Scene);
    }

    [Theory]
    [InlineData("Level1", "player")]
    [InlineData("Level4", "4player")]
    public void ArrowKeysMoveAndTurnThePlayer(string level, string player)
    {
        StartLevel(level);
        Transform transform = GameObject.Find(player).transform;
        // Two frames move the player from 0 to 1, which is 0.5 per frame while the key is held.
        // The wait below shows it does not drift once released.
        Host.Run("right 2");
        Assert.Equal(1, transform.position.x);
        Host.Run("left 1");
        Assert.Equal(0.5f, transform.position.x);
        Assert.Equal(180, transform.rotation.y);
        Host.Run("wait 1");
        Assert.Equal(0.5f, transform.position.x);
        Host.Run("right 1");
        Assert.Equal(0, transform.rotation.y);
        // Host.Frame takes 0.981 off the velocity before moving, so 15 becomes 14.019 and y rises
        // by 1.4019.
        Host.Run("up 1");
        Assert.Equal(1.402, transform.position.y, 3); // 15 up, less a frame of gravity
        // 1.4019 - 0.0981 = 1.3038, one frame of gravity from zero vertical speed.
        Host.Run("wait 1");
        Assert.Equal(1.304, transform.position.y, 3); // 0 up, less a frame of gravity
    }

    [Theory]
    [MemberData(nameof(Levels))]
    public void StartShowsTheHud(string level, string player)
    {
        StartLevel(level);
        dynamic controller = Controller(player);
        Assert.Equal("SCORE: 0", (string)controller.tScore.text);
        Assert.Equal("♥♥♥♥♥", (string)controller.tLives.text);
        Assert.Equal("POWER: 0", (string)controller.tPower.text);
    }

    [Theory]
    [MemberData(nameof(Levels))]
    public void SpaceShootsAPotionForFivePower(string level, string player)
    {
        StartLevel(level);
        dynamic controller = Controller(player);
        // 4 power is below the 5 a shot costs, so space makes no potion.
        controller.power = 4;
        Host.Run("space 1");
        Assert.Null(GameObject.Find("Potion(Clone)"));
        Assert.Equal(4, (int)controller.power);
        controller.power = 10;
        // Input.down is cleared after the first of the two frames. Only one potion is made while
        // space stays held, and the second frame moves it.
        Host.Run("space 2");
        Assert.Single(GameObject.scene, obj => obj.name == "Potion(Clone)");
        Assert.Equal(1, GameObject.Find("Potion(Clone)").transform.position.x); // made at the player, then a frame at 10
        Assert.Equal("POWER: 5", Text("Power"));
    }

    [Theory]
    [MemberData(nameof(Levels))]
    public void APotionAndAnObstacleDestroyEachOtherWithoutScoring(string level, string player)
    {
        StartLevel(level);
        GameObject obstacle = Place(Obstacle, 6);
        GameObject potion = Place(Controller(player).potion, 3);
        // The obstacle moves 0.5 per frame, so the potion coming from 3 meets it during the next
        // frame.
        Host.Run("wait 1");
        Assert.Equal(5.5f, obstacle.transform.position.x);
        Host.Run("wait 1");
        // Both vanish because Host.Frame tells both sides of a new overlap, even after one side's
        // handler has destroyed the other.
        Assert.DoesNotContain(obstacle, GameObject.scene);
        Assert.DoesNotContain(potion, GameObject.scene);
        Assert.Equal(0, (int)Controller(player).score);
    }

    [Fact]
    public void SpawnersPlaceTheirPrefabAtOnceAndEverySpawnTime()
    {
        StartLevel("Level1");
        foreach (string name in new[] { "Enemy(Clone)", "Flower(Clone)", "Animal(Clone)" })
        {
            Vector3 position = GameObject.Find(name).transform.position;
            // Spawners sit at x 10 with bounds 4 wide. Gravity and the floor keep copies at y 0.
            Assert.InRange(position.x, 8, 12);
            Assert.Equal(0, position.y);
        }
        // Twenty more frames take Time.time from 0.1 to 2.0.
        Host.Run("wait 20");
        Assert.Equal(2, GameObject.scene.Count(obj => obj.name == "Flower(Clone)"));
        Assert.Equal(1, GameObject.scene.Count(obj => obj.name == "Enemy(Clone)"));
        Assert.Equal(1, GameObject.scene.Count(obj => obj.name == "Animal(Clone)"));
    }

    [Theory]
    [MemberData(nameof(Levels))]
    public void MovingObjectsLeavingTheViewDestroyThemselves(string level, string player)
    {
        StartLevel(level);
        // All three start inside the view edge of 12, so the first frame marks them visible.
        // OnBecameInvisible only comes after that.
        GameObject[] moving = { Place(Controller(player).potion, 10.5f, 5), Place(Enemy, -11.5f), Place(Obstacle, -11.5f) };
        Host.Run("wait 1");
        Assert.All(moving, obj => Assert.Contains(obj, GameObject.scene));
        Host.Run("wait 1");
        Assert.All(moving, obj => Assert.DoesNotContain(obj, GameObject.scene));
    }

    [Theory]
    [MemberData(nameof(Levels))]
    public void ThePlayerTouchingAPickupTakesItAndGainsPower(string level, string player)
    {
        StartLevel(level);
        // The first pickup sits on the player at x 0. The second, 3 away, shares its place only
        // with an obstacle and must stay.
        GameObject pickup = Place(Pickup, 0);
        GameObject untouched = Place(Pickup, -3);
        Place(Obstacle, -3);
        Host.Run("wait 1");
        Assert.DoesNotContain(pickup, GameObject.scene);
        Assert.Contains(untouched, GameObject.scene);
        Assert.Equal(1, (int)Controller(player).power);
        Assert.Equal("POWER: 1", Text("Power"));
    }

    [Theory]
    [InlineData("Level1", "player", "Level2")]
    [InlineData("Level2", "2player", "Level3")]
    [InlineData("Level3", "3player", "Level4")]
    [InlineData("Level4", "4player", "WinScreen")]
    public void PotionsHittingEnemiesScoreAndTheFifthWins(string level, string player, string next)
    {
        StartLevel(level);
        GameObject potionPrefab = Controller(player).potion;
        GameObject untouched = Place(Enemy, -3);
        Place(Obstacle, -3);
        for (int score = 1; score <= 4; score++)
        {
            // Potion at 3 and enemy at 4 are not yet overlapping, since a distance of 1 does not
            // count. They meet during the frame.
            GameObject potion = Place(potionPrefab, 3), enemy = Place(Enemy, 4);
            Host.Run("wait 1");
            Assert.DoesNotContain(potion, GameObject.scene);
            Assert.DoesNotContain(enemy, GameObject.scene);
            Assert.Equal("SCORE: " + score, Text("Score"));
        }
        // This enemy shared its place only with an obstacle and is still there.
        Assert.Contains(untouched, GameObject.scene);
        Place(potionPrefab, 3);
        Place(Enemy, 4);
        Host.Run("wait 1");
        // The fifth hit asks for the next scene, which Host loads at the end of that frame.
        Assert.Equal(next, Host.Scene);
    }

    [Theory]
    [MemberData(nameof(Levels))]
    public void EnemiesTouchingThePlayerTakeLivesUntilTheGameIsLost(string level, string player)
    {
        StartLevel(level);
        Text lives = (Text)GameObject.Find("Lives").GetComponent("Text");
        // An obstacle on the player must not cost a life.
        Place(Obstacle, 0);
        Host.Run("wait 1");
        Assert.Equal(5, (int)Controller(player).lives);
        foreach (string hearts in new[] { "♥♥♥♥", "♥♥♥", "♥♥", "♥", " " })
        {
            Place(Enemy, 0);
            Host.Run("wait 1");
            // lives keeps the Text from before any load, so the fifth check still reads it after
            // LoseScreen replaced the scene.
            Assert.Equal(hearts, lives.text);
        }
        Assert.Equal("LoseScreen", Host.Scene);
    }
}
