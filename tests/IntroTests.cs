/*
 * Exercises the menu, quote screen and intro-sequence scripts through mouse events and by running
 * the clock to set times, then compares object states, the loaded level name and timestamped trace
 * lines. Much of the checking relies on Logged, which requires lines with exact timestamps, so any
 * timing shift in these scripts shows up as a missing line. Application.loadedLevelName starts out
 * null, which is how the quote test tells that no level has loaded yet.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class IntroTests : SceneTest
{
    [Fact]
    public void MenuButtons_ColourOnHoverAndActionOnRelease()
    {
        var game = Add<MenuButtons>("Game", "isGameButton=true");
        Add<MenuButtons>("Credits", "isCreditsButton=true");
        Add<MenuButtons>("Quit", "isQuitButton=true");
        Scene.Mouse("Game", "enter");
        Assert.Equal(Color.red, game.guiText.material.color);
        Scene.Mouse("Game", "exit");
        // Hovering turns the text red and leaving turns it white again.
        Assert.Equal(Color.white, game.guiText.material.color);

        Scene.Mouse("Quit", "up");
        Scene.Mouse("Credits", "up");
        // Releasing on Quit only logs a quit, so Credits is the first level loaded.
        Assert.Equal("Credits", Application.loadedLevelName);
        Scene.Mouse("Game", "up");
        // Releasing on Game hides the cursor and then loads Level1.
        Assert.False(Screen.showCursor);
        Assert.Equal("Level1", Application.loadedLevelName);
        Logged("[0.00] quit", "[0.00] load Credits", "[0.00] cursor hidden", "[0.00] load Level1");
    }

    [Fact]
    public void QuoteScreen_OneQuoteFrom1To7ThenIntroAttackAt8()
    {
        var words = Add<IntroWords>("Intro");
        // All quotes are switched off first so that only what the script shows is counted.
        foreach (var quote in words.Quotes) quote.SetActive(false);
        RunTo(0.98);
        Assert.DoesNotContain(words.Quotes, q => q.active);
        RunTo(1);
        Assert.Single(words.Quotes, q => q.active);
        RunTo(6.98);
        Assert.Single(words.Quotes, q => q.active);
        RunTo(7);
        // No quote shows before 1 s, exactly one shows from 1 s until 7 s, and none shows at 7 s.
        Assert.DoesNotContain(words.Quotes, q => q.active);
        RunTo(7.98);
        Assert.Null(Application.loadedLevelName);
        RunTo(8);
        // No level has loaded at 7.98 s; IntroAttack loads at 8 s.
        Assert.Equal("IntroAttack", Application.loadedLevelName);
    }

    [Fact]
    public void AttackIntroCaptions_OnTheirTimeline()
    {
        Add<IntroText>("Intro");
        // 52 s covers the whole timeline up to the Level1 load at 51.3 s.
        Scene.Wait(52);
        Logged("[0.00] Intro plays Screams", "[2.50] Fellowplayer GUIText on", "[5.80] Fellowplayer GUIText off",
            "[6.80] Prophetical GUIText on", "[10.80] Prophetical GUIText off", "[12.80] DateOnScreen GUIText on",
            "[16.80] DateOnScreen GUIText off", "[18.80] BigGroup shown", "[19.80] BlackScreen hidden",
            "[42.30] Intro plays Bang", "[42.30] Music hidden", "[45.30] NewDate GUIText on",
            "[49.30] NewDate GUIText off", "[51.30] load Level1");
    }

    [Fact]
    public void IntroShipMotion()
    {
        Add<MovingShip>("Mover");
        var fighter = Add<AutoMove1>("Fighter");
        var orbit = Add<IntroCamera>("Orbit", "posx=0", "posy=0", "posz=0", "roty=90");
        orbit.transform.position = new Vector3(0, 0, 10);
        var follow = Add<SmoothFollow3D>("Follow");
        follow.target.position = new Vector3(0, 0, 10);
        var blink = Add<ShipBlinkingLights>("Lights");
        var blowUp = Add<ShipBlowUp>("Blast");

        Scene.Frame();
        // After one frame the follower is at z = 1 while its target is at z = 10.
        Near(new Vector3(0, 0, 1), follow.transform.position);
        RunTo(0.98);
        Near(new Vector3(0, 1, 0), Obj("Player").transform.position);
        Near(new Vector3(0, 0, 5), fighter.transform.position);
        // By 0.98 s the orbit has swung a quarter turn from (0, 0, 10) to (10, 0, 0), within 0.2.
        Near(new Vector3(10, 0, 0), orbit.transform.position, 0.2f);
        RunTo(2.22);
        // The lights are hidden at 0.2 s, shown at 2.02 s and hidden again 0.2 s later.
        Logged("[0.20] ib hidden", "[2.02] ib shown", "[2.22] ib hidden");

        blowUp.Ship.SetActive(false);
        Scene.Frame();
        blowUp.Ship.SetActive(true);
        blowUp.Explosion.SetActive(false);
        blowUp.Ship.SetActive(false);
        Scene.Frame();
        Assert.False(blowUp.Explosion.active);
        // The ship is hidden, then shown again with the explosion off, then hidden again; the
        // explosion shows only on the first hide and stays off after the second.
        Assert.Equal(1, Count("Explosion shown"));
    }

    [Fact]
    public void TextureScrolling_OffsetsAt5Seconds()
    {
        var auto = Add<AutoTextureMove>("Water");
        var offset = Add<TextureOffset>("Lava");
        var rotation = Add<TextureRotation>("Cloud");
        RunTo(5);
        Assert.Equal("(1.00, 0.00)", auto.renderer.material.mainTextureOffset.ToString());
        Assert.Equal("(1.00, 1.00)", offset.renderer.material.mainTextureOffset.ToString());
        // At 5 s the water offset has moved only along u, while lava and cloud have moved along
        // both axes.
        Assert.Equal("(1.00, 1.00)", rotation.renderer.material.mainTextureOffset.ToString());
    }

    [Fact]
    public void DryDockDeparture()
    {
        var intro = Add<Intro>("Intro");
        RunTo(43.8);
        // At 43.8 s the player is at z ≈ 1.375 (11/8).
        Assert.Equal(11 / 8f, intro.Player.transform.position.z, 1);
        RunTo(55.78);
        Assert.False(intro.BeginGameCamera.active);
        RunTo(55.8);
        Assert.True(intro.BeginGameCamera.active && intro.D1.active && intro.D2.active && intro.D3.active);
        Assert.True(intro.script4.enabled);
        Assert.False(intro.script.enabled || intro.script3.enabled);
        // At 55.8 s the game camera and the three D objects come on, script4 takes over from
        // script and script3, and the shipyard collider is off.
        Assert.False(intro.ShipyardCollider.collider.enabled);
        RunTo(55.9);
        Assert.True(intro.ShipyardCollider.collider.enabled);
        Assert.True(Intro.startgame);
        // A destroyed Unity object compares as false, so this checks that the intro object has
        // been destroyed.
        Assert.False(intro.gameObject);
        Assert.Equal(4.4f, intro.Player.transform.position.z, 1);
        Logged("[5.00] Intro plays D01Venusdrydock", "[21.00] RemoveOneCamera shown", "[32.80] BlinkingLights shown",
            "[43.80] MovingOutCamera shown", "[48.80] Intro plays D07Begintraining");
    }
}
