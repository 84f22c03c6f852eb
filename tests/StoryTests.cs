/*
 * Plays the tutorial, escort, anomaly and level-two dialogue scripts on the clock, standing in for
 * the player by hiding targets, waypoints and droids or by moving ships, then checks which stage
 * objects and flags come on and when. Each stage waits on the task before it, so the order of the
 * SetActive(false) calls and the RunTo times follows the sequence the scripts expect; moving a
 * step ahead of a script's timers would make later assertions fail. Statics such as
 * ShipReachedPoint's flags and DialogueD2.Dialogue03Start are set at the start of the tests that
 * depend on them.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest
{
    [Fact]
    public void Tutorial_EachTaskStartsTheNextStage()
    {
        var d1 = Add<DialogueD1>("Tutorial");
        RunTo(46.98);
        Assert.False(d1.scriptmove.enabled);
        RunTo(47);
        // Movement and weapons stay off until 47 s, then come on together with the first target
        // window.
        Assert.True(d1.scriptmove.enabled && d1.script2.enabled && d1.script4.enabled && d1.TargetWindow1.active);
        RunTo(60);
        d1.FinalTarget1.SetActive(false);
        Scene.Frame();
        // Hiding the first final target counts as destroying it: the second window and the next
        // dialogue appear and the first window is hidden.
        Assert.True(d1.TargetWindow2.active && d1.Dialogue7.active && !d1.TargetWindow1.active);
        RunTo(113);
        d1.FinalTarget2.SetActive(false);
        RunTo(126);
        // Clearing the second target leads to the waypoint group and its first waypoint by 126 s.
        Assert.True(d1.WaypointGroup.active && d1.Waypoint1.active);
        d1.Waypoint1.SetActive(false);
        RunTo(145);
        Assert.True(d1.Asteroids.active && d1.TargetingSystem);
        Scene.Press("t");
        // The asteroid stage sets TargetingSystem, and pressing t then brings up the targeting
        // dialogue.
        Assert.True(d1.Dialogue1022.active);
        RunTo(160);
        foreach (var asteroid in new[] { d1.Asteroid1, d1.Asteroid2, d1.Asteroid3, d1.Asteroid4, d1.Asteroid5, d1.Asteroid6, d1.Asteroid7, d1.Asteroid8, d1.Asteroid9 })
            asteroid.SetActive(false);
        Scene.Frame();
        // With all nine asteroids hidden, the asteroid group switches off in the next frame.
        Assert.False(d1.AsteroidGroup.active);
        Logged("[2.00] Tutorial plays D1WelcomePilot", "[60.02] Tutorial plays D7WellDoneThere", "[118.02] Dialogue9 shown",
            "[126.02] Dialogue10 shown", "[145.02] Tutorial plays D1022OnceTarget", "[160.02] Tutorial plays D8WellDone");
    }

    [Fact]
    public void Tutorial_ShownByTheIntroThenRestartedByItPlaysOnce()
    {
        Add<Intro>("Intro");
        Add<DialogueD1>("D1");
        RunTo(58);
        Logged("[57.92] D1 plays D1WelcomePilot");
        // With the intro also running, the welcome line plays only once, at 57.92 s, and not at
        // the 2 s it plays at when the tutorial runs alone.
        Assert.Equal(1, Count("D1 plays D1WelcomePilot"));
    }

    [Fact]
    public void TargetWindow_GreenOncePreviousIsGoneThenEnteredHidesBoth()
    {
        var window = Add<TargetWindow>("Window2", "CurrWindow=Window2", "PrevWindow=Window1");
        window.collider.enabled = false;
        window.TargetGreen.SetActive(false);
        Scene.Frame();
        // While the previous window is still active, this window stays blue.
        Assert.True(window.TargetBlue.active);
        window.PrevWindow.SetActive(false);
        Scene.Frame();
        // Once the previous window is hidden, this one turns green and its collider is enabled.
        Assert.True(window.TargetGreen.active && !window.TargetBlue.active && window.collider.enabled);
        window.PrevWindow.SetActive(true);
        Scene.Enter("Window2", "Player");
        RunTo(0.18);
        Assert.True(window.PrevWindow.active && window.gameObject.active);
        RunTo(0.2);
        // After the player enters, both windows are still shown at 0.18 s and both are hidden by
        // 0.2 s.
        Assert.False(window.PrevWindow.active || window.gameObject.active);
        Logged("[0.04] Window2 plays LowBeep");
    }

    [Fact]
    public void CargoEscort()
    {
        // Both flags are static and are cleared so that the escort starts from a clean state.
        ShipReachedPoint.AtPointOne = ShipReachedPoint.ObjectiveDone = false;
        var d2 = Add<DialogueD2>("Escort");
        var cargo = Add<ShipReachedPoint>("CargoshipGroup");
        Add<DamageCounterEnemy>("EnemyShipGroup", "EnemyGroup=EnemyShipGroup", "healthPoints=3");
        cargo.transform.position = new Vector3(100, 0, 0);
        // The cargo ship starts at x = 100 and faces a target at x = 1000.
        cargo.LookAtTarget.position = new Vector3(1000, 0, 0);
        d2.AsteroidGroup.SetActive(false);
        RunTo(44);
        Assert.True(d2.CargoshipGroup.active && d2.WaypointCS.active && !cargo.LeftTopEngine.active);
        var x = cargo.transform.position.x;
        Scene.Frame();
        // At 44 s the cargo ship is shown but holds still with its engine off.
        Assert.Equal(x, cargo.transform.position.x);
        d2.WaypointCS.SetActive(false);
        Scene.Frame();
        // Hiding its waypoint starts the engine and movement in the next frame.
        Assert.True(d2.Dialogue15.active && cargo.LeftTopEngine.active && cargo.transform.position.x > x);
        // Reached late in the run: the 8 s wait that follows must still end on its frame.
        RunTo(61.52);
        cargo.transform.position = new Vector3(59, 0, 0);
        Scene.Wait(0.04);
        // Placing the ship at x = 59 counts as reaching point one within two frames.
        Assert.True(ShipReachedPoint.AtPointOne && d2.Dialogue16.active);
        RunTo(90.52);
        Assert.True(d2.EngageEnemy);
        Scene.Enter("EnemyShipGroup", "PulseProjectile");
        RunTo(105.52);
        // After one pulse-projectile entry, the enemy group counts as gone and the dry-dock
        // waypoint flag is set by 105.52 s.
        Assert.True(DamageCounterEnemy.EnemyShipGone && d2.DryDockWP);
        cargo.transform.position = new Vector3(5, 0, 0);
        Scene.Frame();
        // At x = 5 the objective completes in one frame and the cargo ship model is hidden.
        Assert.True(ShipReachedPoint.ObjectiveDone && !cargo.Ship.active);
        RunTo(124.52);
        // The escort ends by setting Dialogue03Start, the flag the anomaly chapter starts from.
        Assert.True(DialogueD2.Dialogue03Start && d2.WaypointGroup.active && d2.WaypointDD.active);
        Logged("[4.00] Dialogue11 shown", "[10.00] CargoshipGroup shown", "[25.00] CargoCamera shown", "[38.00] CargoCamera hidden",
            "[61.56] Escort plays D16Attention", "[69.56] Dialogue16 hidden", "[72.56] KansaiiCamera shown",
            "[83.56] Dialogue17 shown", "[90.56] Escort plays D18HoldYour", "[105.56] Escort plays D20TheCargo", "[118.56] Dialogue201 shown");
    }

    [Fact]
    public void AnomalyDroneWavesAndJump()
    {
        // The anomaly chapter is gated on this static, which the escort chapter sets at its end.
        DialogueD2.Dialogue03Start = true;
        var d3 = Add<DialogueD3>("Anomaly");
        var kansaii = Add<AutoMoveKansaii>("Kansaii");
        Add<AutoMove>("Shuttle");
        Scene.Frame();
        // Hiding the dry-dock waypoint stands in for the player reaching it.
        d3.WayPointDD.SetActive(false);
        RunTo(64.52);
        Assert.True(d3.TargetAnom.active && d3.PinkAnomaly.active && d3.script.enabled);
        d3.TargetAnom.SetActive(false);
        RunTo(73);
        // Clearing the anomaly target brings on the first wave, with its fourth droid active by 73
        // s.
        Assert.True(d3.Droid4.active && d3.WaveOne);
        foreach (var droid in new[] { d3.Droid1, d3.Droid2, d3.Droid3, d3.Droid4 }) droid.SetActive(false);
        RunTo(79);
        // Hiding all four first-wave droids brings on the second wave of six by 79 s.
        Assert.True(d3.Droid10.active && d3.WaveTwo);
        foreach (var droid in new[] { d3.Droid5, d3.Droid6, d3.Droid7, d3.Droid8, d3.Droid9, d3.Droid10 }) droid.SetActive(false);
        RunTo(127.54);
        Assert.True(d3.JumpPoint.active && DialogueD3.EnemyJumping);
        // By the time the jump point appears the enemy is jumping, and the Kansaii object has
        // already been destroyed (logged at 121.66 s).
        Assert.False(kansaii.gameObject);
        d3.JumpPoint.SetActive(false);
        RunTo(138);
        // Hiding the jump point sets the player's jump flag and the jump field on script2.
        Assert.True(DialogueD3.SakuranboJumping && d3.script2.Jump);
        // Both loads are logged in the same frame at 137.08 s.
        Logged("[1.02] Dialogue31 shown", "[10.02] PinkAnomaly shown", "[64.54] Dialogue370 shown", "[72.54] Droid1 shown",
            "[79.02] Dialogue375 shown", "[96.54] EnemyShip shown", "[120.54] destroy EnemyShip",
            "[121.66] destroy Kansaii", "[127.54] Dialogue3921 hidden", "[127.56] Dialogue392 shown", "[137.08] load L1toL2",
            "[137.08] load MainMenu");
    }

    [Fact]
    public void LevelTwoEnding()
    {
        var ending = Add<DialogueL2D1>("Ending");
        var fader = ending.FaderScreen.guiTexture;
        RunTo(45.48);
        Assert.False(fader.enabled);
        Assert.Equal(0, fader.color.a);
        RunTo(46);
        // The fader stays off and fully clear until 45.48 s, comes on at 45.52 s and passes 0.2
        // alpha by 46 s.
        Assert.True(fader.enabled && fader.color.a > 0.2f);
        RunTo(64);
        Logged("[3.00] DateInGame GUIText on", "[6.50] DateInGame GUIText off", "[10.50] Ending plays L2D1HesHeading", "[12.50] ju hidden",
            "[15.50] Ending plays WarningBeeps", "[20.50] DialogueL2D2 hidden", "[38.50] Ending plays L2D5WhatAreYour",
            "[45.52] FaderScreen GUITexture on",
            "[53.50] Text shown", "[63.50] load MainMenu");
    }

    [Fact]
    public void ScreenFades_ToClearThenEndSceneToBlackAndLevel0()
    {
        var fade = Add<FadeScreen>("Fade");
        var repeat = Add<BlackScreenFaderRepeat>("Repeat");
        var fader = Add<FaderScreen>("Fader");
        // The fade texture is 1024 pixels wide as soon as it is added.
        Assert.Equal(1024, fade.guiTexture.pixelInset.width);
        Scene.Wait(10);
        Assert.False(fade.guiTexture.enabled || fader.guiTexture.enabled || repeat.gameObject.active);
        Assert.Equal(Color.clear, fade.guiTexture.color);
        Assert.Equal(0.95f, repeat.guiTexture.color.a);
        // Ten seconds in, all three overlays are off and the fade is fully clear; the repeating
        // fader was hidden at 2.96 s with alpha left at 0.95.
        Logged("[2.96] Repeat hidden");
        while (Application.loadedLevelName == null)
        {
            Assert.True(fade.guiTexture.color.a < 0.95f);
            fade.EndScene();
            Scene.Frame();
        }
        Assert.Equal("0", Application.loadedLevelName);
        // The level that loads is "0", and the texture is left on at 0.95 alpha or more.
        Assert.True(fade.guiTexture.enabled && fade.guiTexture.color.a >= 0.95f);
    }

    [Fact]
    public void LevelEndZones()
    {
        var end = Add<EndGame>("Gate");
        end.CameraSwitch.SetActive(false);
        var zone = Add<EndZone>("Zone");
        Scene.Frame();
        Scene.Enter("Gate", "Player");
        // Entering the gate hides the main camera, shows the camera-switch object and disables
        // script.
        Assert.True(!end.MainCamera.active && end.CameraSwitch.active && !end.script.enabled);
        Scene.Enter("Zone", "Player");
        Assert.False(zone.gameObject.active);
        // The first entry hides the end zone and sets FinishGame.
        Assert.True(EndZone.FinishGame);
        zone.gameObject.SetActive(true);
        Scene.Enter("Zone", "Player");
        // Shown again, the zone stays active after a second entry.
        Assert.True(zone.gameObject.active);
    }
}
