/*
 * Tests drive the game through Program.Run input lines and check its output text or component
 * fields. xUnit makes a new instance per test, so the constructor resets the static values and
 * rebuilds the scene before each one. At 0.02 s a frame, a count of 50 is one second.
 */
using UnityEngine;
using Pathfinding;
using Xunit;

// The scripts keep static state: each test starts a fresh game.
public class GameTests
{
    public GameTests()
    {
        GameManager.difficult = GameManager.sceneNumber = 1;
        Player.Slowtime = Time.time = 0;
        Program.Scene();
    }

    /// <summary>
    /// Find sees only active objects, so a missing or inactive name gives null, and GetComponent
    /// then throws.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void MoveOnFullAxisSlowedWhileSlowtimeCountsDown()
    {
        Player.Slowtime = 0.1f;
        Program.Run("1 -1 0 0 0 50");
        Assert.Contains(" Player(3.8,-3.8)", Program.Run("0.5 0 0 0 0 9"));
    }

    [Fact]
    public void AimAndShootAtMouseOncePerFiveOverShootSpeed()
    {
        Health crate = Get<Health>("Crate");
        crate.maxHP = 3;
        Program.Run("0 0 5 0 0 1");
        // The mouse at (0,5) lies on the crate, so OverlapPoint finds it; 28 held frames are 0.56
        // s.
        Program.Run("0 0 0 5 1 28");
        Assert.True(crate.curHP == 1 && Get<SpriteRenderer>("Player").flipX && Get<Transform>("Weapon").right.y == 1);
        Program.Run("0 0 -5 0 0 1");
        Assert.True(Get<SpriteRenderer>("Weapon").flipY && !Get<SpriteRenderer>("Player").flipX);
        // With the gun's slot emptied, Calculate sums to zero damage and shootSpeed, and the crate
        // must stay at 1 HP.
        Get<InventoryManager>("Canvas").equipment.itemList[0] = null;
        Program.Run("0 0 0 5 1 50");
        Assert.Equal(1, crate.curHP);
    }

    [Fact]
    public void EquipmentSetsMaxHPAndSpeed()
    {
        Item armour = ScriptableObject.CreateInstance<Item>();
        armour.maxHP = 50;
        armour.speed = 2;
        Get<InventoryManager>("Canvas").equipment.itemList[2] = armour;
        // The armour's 50 maxHP and 2 speed should show as max HP 150 and x 5.96 after one second
        // moving right.
        Assert.Matches("/150 .* Player\\(5.96,0\\)", Program.Run("1 0 0 0 0 50"));
    }

    [Fact]
    public void MaxHPFromDifficultyClampedAndKeptAcrossChange()
    {
        GameManager.difficult = 0.2f;
        Program.Run("0 0 0 0 0 1");
        Program.Scene();
        GameManager.difficult = 2;
        GameManager.sceneNumber = 2;
        Player.curHP = 40;
        Assert.StartsWith("HP 40/500 ", Program.Run("0 0 0 0 0 1"));
        Player.curHP = 600;
        Assert.StartsWith("HP 500/500 ", Program.Run("0 0 0 0 0 1"));
        Player.curHP = 250;
        GameManager.difficult = 1;
        Player.updateDiff();
        Assert.Equal(50, Player.curHP);
    }

    [Fact]
    public void EnemyFiresTwiceASecondWithinRangeUntilPlayerDies()
    {
        Get<AIDestinationSetter>("Enemy").target = null;
        Transform enemy = Get<Transform>("Enemy");
        enemy.position = new Vector3(30, 0, 0);
        Program.Run("0 0 0 0 0 50");
        enemy.position = new Vector3(15, 0, 0);
        Assert.StartsWith("HP 60/", Program.Run("0 0 0 0 0 100"));
        Assert.Matches("HP 0/.* GameOver.*Enemy\\(15,", Program.Run("0 0 0 0 0 300"));
        Program.Scene();
        // The lookahead right after "HP 100/" fails if "Crate" appears anywhere later in the
        // output.
        Get<AIDestinationSetter>("Enemy").target = Get<Transform>("Crate");
        Assert.Matches("^HP 100/(?!.*Crate)", Program.Run("0 0 0 0 0 30"));
    }

    [Fact]
    public void EnemyAndCrateDropByTheirChanceAndType()
    {
        string states = "";
        for(int i = 0; i < 40; i++, Program.Scene())
            states += Program.Run("0 0 15 0 1 2");
        Assert.DoesNotContain("Enemy", states);
        // Split gives one more piece than there are matches, so 2 to 40 pieces means the Drop1
        // clone at (14.94,0) showed 1 to 39 times over the 40 runs.
        Assert.InRange(states.Split("Drop1(Clone)(14.94,0)").Length, 2, 40);
        Get<Health>("Crate").dropType = 1;
        Assert.EndsWith(" Drop1(Clone)(0,5)", Program.Run("0 0 0 5 1 2"));
    }

    [Fact]
    public void EnemyFacesItsPathWithDeadZone()
    {
        Transform enemy = Get<Transform>("Enemy");
        enemy.position = new Vector3(-15, 0, 0);
        Program.Run("0 0 0 0 0 2");
        enemy.position = new Vector3(0.02f, -10, 0);
        Program.Run("0 0 0 0 0 2");
        Assert.Equal(-1, enemy.localScale.x);
    }
}
