using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest
{
    /// <summary>
    /// Each trace line ending in the projectile-clone spawn is one shot fired during the current
    /// test.
    /// </summary>
    int Shots => Count("spawn Projectile(Clone)");

    [Fact]
    public void Flight_MovesTurnsAndRecharges()
    {
        var ship = Add<MoveAround>("Ship");
        Scene.Hold("up");
        Scene.Wait(2);
        Scene.Release("up");
        // Two seconds of thrust ending near z = 20 means forward travel of about 10 units per
        // second from the origin, within the default 0.05 tolerance.
        Near(new Vector3(0, 0, 20), ship.transform.position);

        Scene.Hold("right");
        Scene.Wait(1.5);
        Scene.Release("right");
        // After 1.5 s of turning right the nose points along +x, a 90-degree turn, so the expected
        // turn rate is 60 degrees per second.
        Near(Vector3.right, ship.transform.forward, 0.01f);

        MoveAround.WeaponEnergy = 90;
        Scene.Wait(1);
        // Going from 90 to 92 in one second means energy recharges at 2 per second, checked to two
        // decimals.
        Assert.Equal(92, MoveAround.WeaponEnergy, 2);
    }

    [Fact]
    public void AimedFire_NearestEnemyTargetedAndAShotEvery03Seconds()
    {
        CameraTargeting.currentTarget = null;
        // distance=2 sets the gap that the final assertion checks between the targeting object and
        // the player.
        var targeting = Add<CameraTargeting>("Targeting", "distance=2");
        var port = Add<BottomWeaponPort>("Port");
        Add<MoveAround>("Player");
        var energy = Add<DisplayEnergy>("Energy");
        // The tag lets FindGameObjectsWithTag below find the fired clones.
        Obj("Projectile").tag = "PulseProjectile";
        Scene.Spawn("Near", "Enemy", new Vector3(10, 0, 10));
        Scene.Spawn("Far", "Enemy", new Vector3(0, 0, 40));
        var rock = Scene.Spawn("Rock", "Asteroid", new Vector3(0, 0, 30));
        Scene.Spawn("Bottomspawnpoint", "Untagged", new Vector3(0, -1, 0));
        Scene.Frame();
        Scene.Hold("Jump");
        Scene.Wait(0.5);
        // Before any target is picked, the current target is the player itself and fire is held,
        // so half a second of Jump fires nothing.
        Assert.Same(targeting.Player, CameraTargeting.currentTarget);
        Assert.True(CameraTargeting.HoldFire);
        Assert.Equal(0, Shots);

        // Pressing t picks the nearest target: Near at about 14.1 units beats Far at 40 and the
        // rock at 30.
        Scene.Press("t");
        Assert.Equal("Near", ((Transform)CameraTargeting.currentTarget).name);
        Scene.Wait(1);
        // The shot timestamps step by 0.32 s, and the first one lands 0.04 s after the target is
        // picked.
        Logged("[0.54] spawn Projectile(Clone)", "[0.86] spawn Projectile(Clone)", "[1.18] spawn Projectile(Clone)",
            "[1.50] spawn Projectile(Clone)");
        Assert.Equal(4, Shots);
        // The port faces Near from the origin: (10, 0, 10) normalised is about (0.71, 0, 0.71).
        Near(new Vector3(0.71f, 0, 0.71f), port.transform.forward, 0.01f);
        var last = GameObject.FindGameObjectsWithTag("PulseProjectile").Last();
        // The newest projectile moves along the port's heading at 20 units per second.
        Near(port.transform.forward * 20, last.rigidbody.velocity, 0.1f);
        // The energy display shows the energy truncated to a whole number.
        Assert.Equal(((int)MoveAround.WeaponEnergy).ToString(), energy.energytext.text);
        Assert.Equal(94, MoveAround.WeaponEnergy, 1);
        rock.transform.position = new Vector3(0, 0, 5);
        Scene.Press("t");
        // Moved to z = 5, the asteroid is now closest and t retargets to it, so Asteroid-tagged
        // objects are candidates as well as enemies.
        Assert.Same(rock.transform, CameraTargeting.currentTarget);
        targeting.Player.position = new Vector3(5, 0, 0);
        Scene.Frame();
        // After the player moves, one frame restores the configured 2-unit gap.
        Assert.Equal(2, Vector3.Distance(targeting.Player.position, targeting.transform.position), 3);
    }

    [Fact]
    public void BottomWeaponPort_NoShotAtEnergy9OrLess()
    {
        Add<BottomWeaponPort>("Port");
        Scene.Spawn("Bottomspawnpoint", "Untagged", Vector3.zero);
        // Both statics are set so that energy alone decides whether a shot is fired.
        CameraTargeting.HoldFire = false;
        MoveAround.CanFire = true;
        MoveAround.WeaponEnergy = 9;
        Scene.Press("Jump");
        Assert.Equal(0, Shots);
        MoveAround.WeaponEnergy = 9.5f;
        Scene.Press("Jump");
        // At 9 energy no shot is fired but at 9.5 one is, so the rule is energy above 9 rather
        // than at least 10.
        Assert.Equal(1, Shots);
    }

    [Fact]
    public void TopWeaponPort_OneShotPerEntryWithJumpHeld()
    {
        MoveAround.CanFire = true;
        MoveAround.WeaponEnergy = 100;
        var top = Add<TopWeaponPort>("Top");
        Scene.Spawn("Topspawnpoint", "Untagged", Vector3.zero);
        // An enemy entering the top port's trigger fires nothing while Jump is not held.
        Scene.Enter("Top", "Enemy");
        Assert.Equal(0, Shots);
        Scene.Hold("Jump");
        Scene.Enter("Top", "Enemy");
        Scene.Enter("Top", "Asteroid");
        // With Jump held, the Enemy entry fires, but the Asteroid entry in the same frame does
        // not.
        Assert.Equal(1, Shots);
        // One shot costs 2 energy: 100 drops to 98.
        Assert.Equal(98, MoveAround.WeaponEnergy);
        RunTo(0.2);
        Assert.False(MoveAround.CanFire);
        // CanFire is still off at 0.2 s and back on by 0.22 s, when an Asteroid entry fires the
        // second shot.
        RunTo(0.22);
        Scene.Enter("Top", "Asteroid");
        Assert.Equal(2, Shots);
        top.EnemyInRange = true;
        // An Enemy leaving the trigger clears EnemyInRange even though it was set by hand.
        Scene.Exit("Top", "Enemy");
        Assert.False(top.EnemyInRange);
    }

    [Fact]
    public void CameraSwitching_VCyclesThirdFirstMain()
    {
        DamageCounterFrontHULL.WeapOnline = true;
        var cameras = Add<CameraSwitch>("Switch");
        // Only the third camera is left active, the single-camera state from which v acts.
        cameras.FirstCamera.SetActive(false);
        cameras.MainCamera.SetActive(false);
        Scene.Press("v");
        Assert.True(cameras.FirstCamera.active && !cameras.ThirdCamera.active && !cameras.MainCamera.active);
        // Entering the first-person view enables script3 and disables script2; returning to the
        // third camera reverses this.
        Assert.True(!cameras.script2.enabled && cameras.script3.enabled);
        Scene.Press("v");
        Assert.True(cameras.MainCamera.active && !cameras.FirstCamera.active && !cameras.ThirdCamera.active);
        Scene.Press("v");
        Assert.True(cameras.ThirdCamera.active && !cameras.MainCamera.active && !cameras.FirstCamera.active);
        Assert.True(cameras.script2.enabled && !cameras.script3.enabled);
        DamageCounterFrontHULL.WeapOnline = false;
        // With weapons offline the switch still moves to the first camera but leaves script3
        // disabled.
        Scene.Press("v");
        Assert.True(cameras.FirstCamera.active && !cameras.script3.enabled);
    }

    [Fact]
    public void NotLookAtEnemyTarget_TurnsThePortToTheShipsHeading()
    {
        var port = Add<NotLookAtEnemyTarget>("Port");
        port.Player.rotation = Quaternion.Euler(0, 90, 0);
        Scene.Wait(1);
        // With the ship yawed to 90 degrees, the port swings to face +x within one second.
        Near(Vector3.right, port.transform.forward, 0.01f);
    }

    [Fact]
    public void CameraSwitch_DoesNothingUnlessExactlyOneCameraIsShown()
    {
        var cameras = Add<CameraSwitch>("Switch");
        cameras.FirstCamera.SetActive(false);
        Scene.Press("v");
        Assert.True(cameras.MainCamera.active && cameras.ThirdCamera.active && !cameras.FirstCamera.active);
        cameras.MainCamera.SetActive(false);
        cameras.ThirdCamera.SetActive(false);
        Scene.Press("v");
        // v changes nothing with two cameras active or with none.
        Assert.False(cameras.MainCamera.active || cameras.ThirdCamera.active || cameras.FirstCamera.active);
    }
}
