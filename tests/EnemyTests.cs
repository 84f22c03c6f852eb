/*
 * Checks the fighter and drone AI against a Player object at the origin, the damage counters of
 * both ship kinds, and the list of tagged enemies. Each test moves objects, sends trigger messages
 * and steps frames by hand.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemyFighter_ChasesCirclesClimbsAndFiresInRange()
    {
        // Naming Player makes that object at the origin, so every distance below is measured from
        // Vector3.zero.
        var enemy = Add<EnemyAI>("Enemy", "LookAtTarget=Player");
        enemy.transform.position = new Vector3(0, 0, 60);
        Scene.Frame();
        Near(new Vector3(0, 0, 60), enemy.transform.position, 0.001f);

        enemy.transform.position = new Vector3(0, 0, 30);
        Scene.Wait(3);
        Assert.InRange(Vector3.Distance(enemy.transform.position, Vector3.zero), 11, 25);
        Assert.False(enemy.FireWeapons);

        var far = Add<EnemyAI>("Far", "LookAtTarget=Player");
        far.transform.position = new Vector3(0, 0, 30);
        enemy.transform.position = new Vector3(0, 0, 5.5f);
        enemy.transform.rotation = Quaternion.identity;
        Scene.Frame();
        Assert.True(enemy.FireWeapons && !far.FireWeapons);
        Assert.True(enemy.transform.forward.z < 1);

        enemy.transform.position = new Vector3(3, 0, 0);
        enemy.transform.rotation = Quaternion.identity;
        Scene.Frame();
        Near(new Vector3(3, 0.0667f, 0.08f), enemy.transform.position, 0.001f);

        enemy.transform.position = new Vector3(0, 0, 10.5f);
        Scene.Frame();
        // With the 5.5 case above, this brackets the firing range between 5.5 and 10.5.
        Assert.False(enemy.FireWeapons);
    }

    [Fact]
    public void Drone_DriftsThenChasesAndFiresThenRetreatsWhenClose()
    {
        var droid = Add<DroidAI>("Droid", "LookAtTarget=Player");
        // With AutomoveTimer=100 instead of its default, this drone is expected not to be firing
        // after 11.98 s, unlike the other.
        var drifting = Add<DroidAI>("Drifting", "LookAtTarget=Player", "AutomoveTimer=100");
        droid.transform.position = new Vector3(0, 0, 20);
        // Wait(9.98) runs 499 frames, and the drone is expected to drift 0.12 along z in each,
        // which is 6 units a second.
        Scene.Wait(9.98);
        Near(new Vector3(0, 0, 20 + 499 * 0.12f), droid.transform.position);
        Assert.False(droid.FireWeapons);
        Scene.Wait(2);
        Assert.True(droid.FireWeapons && !drifting.FireWeapons);
        Assert.True(droid.transform.forward.z < 0);

        droid.transform.position = new Vector3(0, 0, 3.5f);
        Scene.Frame();
        Assert.True(droid.Retreat && droid.TurnShip);
        Assert.False(droid.FireWeapons);
    }

    [Fact]
    public void EnemyAndDroneDamage()
    {
        var drone = Add<DamageCounterDroid>("Drone");
        Scene.Frame();
        for (int hit = 0; hit < 4; hit++) Scene.Enter("Drone", "PulseProjectile");
        Scene.Frame();
        // Four hits leave 20, so each hit takes 20 of the 100 that the hull test starts with.
        Assert.Equal(20, drone.healthPoints);
        Assert.False(drone.DestroyEffect.active);
        Scene.Enter("Drone", "PulseProjectile");
        Scene.Frame();
        Assert.True(drone.DestroyEffect.active);
        // The fifth hit is taken in the 0.04 frame, which logs Destroyed. The ship is hidden 0.7 s
        // later, in the 0.74 frame.
        RunTo(0.72);
        Assert.True(drone.EnemyShip.active);
        RunTo(0.74);
        Assert.False(drone.EnemyShip.active);
        Logged("[0.04] Drone plays Destroyed");

        var enemy = Add<DamageCounterEnemy>("Enemy", "EnemyGroup=Group");
        Scene.Frame();
        for (int hit = 0; hit < 33; hit++) Scene.Enter("Enemy", "PulseProjectile");
        Scene.Frame();
        // A health of 1 after 33 hits fits three points a hit from 100, so the 34th hit brings it
        // to zero.
        Assert.Equal(1, enemy.healthPoints, 3);
        Assert.True(enemy.EnemyGroup);
        Scene.Enter("Enemy", "PulseProjectile");
        Scene.Frame();
        Assert.True(DamageCounterEnemy.EnemyShipGone);
        Assert.False(enemy.EnemyGroup);
    }

    [Fact]
    public void DroneDestroyedByHullContactAtFullHealth()
    {
        var drone = Add<DamageCounterDroid>("Drone");
        Scene.Frame();
        Scene.Enter("Drone", "HULL");
        Assert.Equal(100, drone.healthPoints);
        Assert.True(drone.DestroyEffect.active);
        RunTo(0.72);
        Assert.False(drone.EnemyShip.active);
    }

    [Fact]
    public void EnemyList_HoldsEveryEnemy()
    {
        var list = Add<TargetEnemy>("Targeting");
        var first = Scene.Spawn("Enemy", "Enemy", new Vector3(0, 0, 5));
        var second = Scene.Spawn("Enemy", "Enemy", new Vector3(0, 0, 9));
        // Both enemies are spawned before the first frame runs the script's Start, and the list is
        // expected to hold them in spawn order.
        Scene.Frame();
        Assert.Equal(new[] { first, second }, list.targetList);
    }
}
