/*
 * Checks enemy behaviour in level one with three enemies to kill, driving the game through
 * Session. Each test starts a new level, moves simulated time forward with wait commands, then
 * reads a named enemy's Animator bools and transform. Enemy, Bool and Facing look objects up by
 * name, so the scene must hold EnemyAI, EnemyAI1, EnemyAI2 and a player object. The tests cover
 * firing, crouching and suspicion at different ranges, the isFire and Health overrides, idling
 * when far away, and the animation-event commands that toggle the bullet's children.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    static EnemyAI Enemy(string name)
    {
        return Session.Get<EnemyAI>(name);
    }

    /// <summary>
    /// Tests assert on the Animator's bool parameters for the named object, not on fields of the AI
    /// itself.
    /// </summary>
    static bool Bool(string enemy, string name)
    {
        return Session.Get<Animator>(enemy).GetBool(name);
    }

    /// <summary>
    /// Gives the absolute dot product of two unit quaternions. It is 1 when the rotations match,
    /// and Abs is needed because q and -q are the same rotation. Two yaws 90 degrees apart give cos
    /// 45° ≈ 0.707, so a value above 0.999 means the enemy is almost exactly facing the player.
    /// </summary>
    static float Facing(EnemyAI e)
    {
        Quaternion a = e.transform.rotation;
        Quaternion b = Quaternion.LookRotation(GameObject.Find("player").transform.position - e.transform.position);
        return System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
    }

    [Fact]
    public void LevelOneEnemiesFireCrouchAndGrowSuspicious()
    {
        Session.Level(1, 3);
        Session.Run("wait 10.9");
        Assert.True(Bool("EnemyAI", "isFiring"));
        Assert.True(Bool("EnemyAI", "crouch"));
        Assert.True(Bool("EnemyAI1", "suspicious"));
        Assert.True(Bool("EnemyAI1", "isFiring"));
        Assert.True(Bool("EnemyAI2", "suspicious"));
        Assert.False(Bool("EnemyAI2", "isFiring"));
        Assert.True(Facing(Enemy("EnemyAI")) > 0.999f);

        // After the rotation is reset, one 0.03 s step shows the enemy turning back toward the
        // player gradually: it has moved off identity but is still below 0.9.
        Enemy("EnemyAI").transform.rotation = Quaternion.identity;
        Session.Run("wait 0.03");
        Assert.NotEqual(Quaternion.identity, Enemy("EnemyAI").transform.rotation);
        Assert.True(Facing(Enemy("EnemyAI")) < 0.9f);
    }

    [Fact]
    public void ACrouchingPlayerAtMidRangeOnlyMakesEnemiesSuspicious()
    {
        Session.Level(1, 3);
        GameObject.Find("player").GetComponent<vp_FPInput>().isCrouch = true;
        Session.Run("wait 4");
        Assert.True(Bool("EnemyAI1", "suspicious"));
        Assert.False(Bool("EnemyAI1", "isFiring"));
    }

    [Fact]
    public void IsFireEngagesAtAnyDistanceAndHealthZeroStopsAll()
    {
        Session.Level(1, 3);
        // With isFire set, EnemyAI1 is firing three seconds later even at (0,0,-80).
        Enemy("EnemyAI1").transform.position = new Vector3(0, 0, -80);
        Enemy("EnemyAI1").isFire = true;
        // Health 0 halts EnemyAI2 entirely: after three seconds its Animator holds no bools and
        // its rotation has never left identity.
        Enemy("EnemyAI2").Health = 0;
        Session.Run("wait 3");
        Assert.True(Bool("EnemyAI1", "isFiring"));
        Assert.Empty(Session.Get<Animator>("EnemyAI2").bools);
        Assert.Equal(Quaternion.identity, Enemy("EnemyAI2").transform.rotation);
    }

    [Fact]
    public void BeyondFiftyUnitsAnEnemyIdles()
    {
        Session.Level(1, 3);
        Session.Run("wait 3");
        Assert.True(Bool("EnemyAI1", "suspicious"));
        // A single 0.03 s step after the move to (0,0,-60) clears suspicious, isFiring and crouch
        // together.
        Enemy("EnemyAI1").transform.position = new Vector3(0, 0, -60);
        Session.Run("wait 0.03");
        Assert.False(Bool("EnemyAI1", "suspicious"));
        Assert.False(Bool("EnemyAI1", "isFiring"));
        Assert.False(Bool("EnemyAI1", "crouch"));
    }

    [Fact]
    public void AnimationEventsShowAndHideTheMuzzleAndFire()
    {
        Session.Level(1, 3);
        Transform bullet = Enemy("EnemyAI1").Bullet.transform;
        Session.Run("wait 1.1", "EnemyAI1 FireAtPlayer");
        Assert.True(bullet.GetChild(0).gameObject.activeSelf);
        Session.Run("EnemyAI1 MuzzleClose", "EnemyAI1 openFire");
        Assert.False(bullet.GetChild(0).gameObject.activeSelf);
        Assert.True(bullet.GetChild(1).gameObject.activeSelf);
        Session.Run("EnemyAI1 FireClose");
        Assert.False(bullet.GetChild(1).gameObject.activeSelf);

        // The body and EYE are both moved 80 units out, so FireAtPlayer now leaves muzzle child 0
        // hidden, unlike the close-range call above.
        Enemy("EnemyAI1").transform.position = new Vector3(0, 0, -80);
        Enemy("EnemyAI1").EYE.transform.position = new Vector3(0, 1.6f, -80);
        Session.Run("EnemyAI1 FireAtPlayer");
        Assert.False(bullet.GetChild(0).gameObject.activeSelf);
    }
}
