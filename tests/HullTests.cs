/*
 * Checks the four hull-section damage counters, the global HealthCounter with its warnings and
 * explosion, the health display and the anomaly zone by setting health values, sending tagged
 * trigger entries and running frames. Section health and global health are kept separately:
 * healthPoints is read and written per section object, while HealthCounter.health and ShipExp are
 * statics that each test sets before use. The theory test reaches each section's members through
 * reflection, which works only because the four section types share the field names healthPoints,
 * BodypartGreen, BodypartRed and ShipSmoke.
 */
using System;
using StandIn;
using UnityEngine;
using Xunit;

public class HullTests : SceneTest
{
    [Fact]
    public void HullDamage_SectionsAndGlobalHealth()
    {
        HealthCounter.health = 100;
        HealthCounter.ShipExp = false;
        var front = Add<DamageCounterFrontHULL>("Front");
        // Each nacelle and the lower section get differently named smoke and indicator objects.
        var left = Add<DamageCounterLeftNacHULL>("LeftNac", "ShipSmoke=LeftSmoke", "BodypartGreen=LeftGreen", "BodypartRed=LeftRed");
        var lower = Add<DamageCounterLowerHULL>("Lower", "ShipSmoke=LowerSmoke", "BodypartGreen=LowerGreen", "BodypartRed=LowerRed");
        var right = Add<DamageCounterRightNacHULL>("RightNac", "ShipSmoke=RightSmoke", "BodypartGreen=RightGreen", "BodypartRed=RightRed");
        var counter = Add<HealthCounter>("Health");
        var display = Add<DisplayHealth>("Display");
        Scene.Frame();
        foreach (var section in new[] { "Front", "LeftNac", "Lower", "RightNac" })
        {
            Scene.Enter(section, "PulseProjectileEnemy");
            Scene.Frame();
            Scene.Enter(section, "DroidProjectile");
            Scene.Frame();
            // Each section takes one enemy pulse and one droid projectile, and each hit plays
            // ShipHit once.
            Assert.Equal(2, Count(section + " plays ShipHit"));
        }
        foreach (var points in new[] { front.healthPoints, left.healthPoints, lower.healthPoints, right.healthPoints })
            Assert.Equal(98.6f, points, 4);
        // Eight hits in total take global health from 100 to 92, one point per hit.
        Assert.Equal(92, HealthCounter.health);
        Assert.Equal("92", display.healthtext.text);

        RunTo(5.02);
        // By 5.02 s the front section has regained 1 point while global health is still 92.
        Assert.Equal(99.6f, front.healthPoints, 4);
        Assert.Equal(92, HealthCounter.health);
        RunTo(6.02);
        // Global health regains its own point by 6.02 s.
        Assert.Equal(93, HealthCounter.health);

        front.healthPoints = 80;
        HealthCounter.health = 76;
        // One more hit takes the front from 80 to 79.3 and health from 76 to 75, crossing both the
        // weapons cut-off and the 75 warning in the same frame.
        Scene.Enter("Front", "PulseProjectileEnemy");
        Scene.Frame();
        Assert.True(front.WeaponsOffline.active && !DamageCounterFrontHULL.WeapOnline && front.BodypartRed.enabled && front.ShipSmoke.active);
        Assert.True(counter.HULL75.active);
        Logged("[6.04] Front plays WeapOff", "[6.04] Health plays HullAt75");
    }

    [Theory]
    [InlineData(typeof(DamageCounterFrontHULL))]
    [InlineData(typeof(DamageCounterLeftNacHULL))]
    [InlineData(typeof(DamageCounterLowerHULL))]
    [InlineData(typeof(DamageCounterRightNacHULL))]
    public void HullSection_IndicatorBandsAndSmokeHysteresis(Type section)
    {
        // Reflection reads the section's fields so that one body covers all four types.
        var hull = Scene.Add("Section", section);
        var health = section.GetField("healthPoints");
        var green = (GUITexture)section.GetField("BodypartGreen").GetValue(hull);
        var red = (GUITexture)section.GetField("BodypartRed").GetValue(hull);
        var smoke = (GameObject)section.GetField("ShipSmoke").GetValue(hull);
        // Sets the points, runs a frame and returns the indicator and smoke state as one string,
        // where an empty string means all three are off.
        string At(float points)
        {
            health.SetValue(hull, points);
            Scene.Frame();
            return (green.enabled ? "green" : "") + (red.enabled ? "red" : "") + (smoke.active ? " smoke" : "");
        }
        Assert.Equal("", At(99));
        Assert.Equal("", At(96));
        // No indicator shows above 95; green shows from 95 down to just above 90.
        Assert.Equal("green", At(95));
        Assert.Equal("green", At(94));
        // Smoke starts just below 94, at 93.9, and not at 94.
        Assert.Equal("green smoke", At(93.9f));
        Assert.Equal("green smoke", At(90.1f));
        // At 90 the indicator turns red.
        Assert.Equal("red smoke", At(90));
        // Going back up, smoke is still on at 98 while both indicators are off, and smoke clears
        // only above 98, at 98.1.
        Assert.Equal(" smoke", At(98));
        Assert.Equal("", At(98.1f));
    }

    [Fact]
    public void FrontHull_WeaponsOfflineAt80OrLessAndBackOnlineAt90()
    {
        var front = Add<DamageCounterFrontHULL>("Front");
        front.healthPoints = 80.5f;
        Scene.Frame();
        // 80.5 keeps weapons online; the cut-off applies at 80 or below.
        Assert.True(DamageCounterFrontHULL.WeapOnline);
        front.healthPoints = 80;
        Scene.Frame();
        Assert.True(!DamageCounterFrontHULL.WeapOnline && front.WeaponsOffline.active && !front.script2.enabled);
        front.healthPoints = 89.9f;
        Scene.Wait(2);
        // 89.9 does not restore weapons even after two seconds, and the offline notice has gone by
        // then.
        Assert.False(DamageCounterFrontHULL.WeapOnline || front.WeaponsOffline.active);
        front.healthPoints = 90;
        Scene.Frame();
        // At 90 weapons come back, the online notice shows and script2 is enabled again.
        Assert.True(DamageCounterFrontHULL.WeapOnline && front.WeaponsOnline.active && front.script2.enabled);
        // Each transition plays its sound exactly once.
        Assert.Equal(1, Count("Front plays WeapOff"));
        Assert.Equal(1, Count("Front plays WeapOn"));
    }

    [Fact]
    public void HealthCounter_WarnsAtExactly755020AndExplodesOnceUnder1()
    {
        HealthCounter.ShipExp = false;
        var counter = Add<HealthCounter>("Health");
        // For each mark, half a point above shows no warning and exactly the mark shows it.
        foreach (var (mark, warning) in new[] { (75, counter.HULL75), (50, counter.HULL50), (20, counter.HULL20) })
        {
            HealthCounter.health = mark + 0.5f;
            Scene.Frame();
            Assert.False(warning.active);
            HealthCounter.health = mark;
            Scene.Frame();
            Assert.True(warning.active);
            // The seven-second wait separates the warnings in the trace at 0.02, 7.06 and 14.10 s.
            Scene.Wait(7);
        }
        Logged("[0.02] Health plays HullAt75", "[7.06] Health plays HullAt50", "[14.10] Health plays HullAt20");

        HealthCounter.health = 1;
        Scene.Frame();
        // Health of exactly 1 does not set off the explosion.
        Assert.False(HealthCounter.ShipExp);
        HealthCounter.health = 0.5f;
        Scene.Wait(3.1);
        // At 0.5, after 3.1 s the explosion and game-over text show, and the health GUI and ship
        // object are hidden.
        Assert.True(counter.ExplodingEffect.active && counter.GameoverText.enabled && !counter.GUIHealth.active && !counter.Sakuranbo.active);
        HealthCounter.health = 0;
        Scene.Wait(1);
        // Dropping further to 0 does not explode again.
        Assert.Equal(1, Count("plays Exploding"));
    }

    [Fact]
    public void AnomalyZoneAndGameOver()
    {
        HealthCounter.health = 100;
        HealthCounter.ShipExp = true; // as an earlier run that ended in game over left it
        var zone = Add<DestroyZone>("Zone");
        var counter = Add<HealthCounter>("Health");
        Add<GameOver>("Over", "Player=Sakuranbo");
        // The player is placed at z = 24 before the zone's warnings are checked.
        zone.Player.position = new Vector3(0, 0, 24);
        RunTo(1.5);
        Assert.True(zone.APWarning.active);
        RunTo(7.48);
        Assert.True(zone.APWarning.active);
        RunTo(7.5);
        // The proximity warning, logged at 1.5 s, is still showing at 7.48 s and gone by 7.5 s.
        Assert.False(zone.APWarning.active);
        Scene.Enter("Zone", "Player");
        // Entering the zone sets global health straight to 0.
        Assert.Equal(0, HealthCounter.health);
        RunTo(20);
        // Even with ShipExp left true, the explosion still plays at 7.52 s, the ship hides 3 s
        // later and the main menu loads 3.02 s after that.
        Assert.True(counter.GameoverText.enabled && counter.ExplodingEffect.active && !counter.GUIHealth.active);
        Logged("[0.00] Zone plays WarningBeeps", "[1.50] Zone plays AnomalyProxWarning", "[7.52] Health plays Exploding",
            "[10.52] Sakuranbo hidden", "[13.54] load MainMenu");
    }
}
