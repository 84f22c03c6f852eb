using StandIn;
using UnityEngine;
using Xunit;

public class FirstPersonTests : SceneTest
{
    [Fact]
    public void WalkingAndRunning()
    {
        var sound = Add<WalkingSound>("Player");
        var motor = Add<CharacterMotor>("Player");
        Add<MouseLook>("Player");
        // The four scripts share Player and run in this order each frame. So in a frame where the
        // run key changes, the motor moves at the old speed before NewRunFunction sets the new
        // one.
        Add<NewRunFunction>("Player");

        Scene.Hold("up");
        Scene.Wait(1);
        // 50 frames at 6 units a second, 0.12 a frame, give z = 6.
        Near(new Vector3(0, 0, 6), motor.transform.position);
        Assert.Contains("[0.00] Player plays walking", Log);

        Scene.Hold("left shift");
        Scene.Wait(1);
        Assert.Equal(12, motor.speed);
        Assert.Contains("[1.00] Player plays walking", Log);
        // 17.88 = 6 + 0.12 + 49 × 0.24, because the first shifted frame still moves at 6.
        Near(new Vector3(0, 0, 17.88f), motor.transform.position);
        Scene.Release("left shift");
        Scene.Wait(1);
        Assert.Equal(6, motor.speed);
        // 24 = 17.88 + 0.24 + 49 × 0.12: one frame at 12, then 49 at 6.
        Near(new Vector3(0, 0, 24), motor.transform.position);

        // The jump key goes down at 3.00. The sound is expected off through 4.26 and playing again
        // by 4.40, its third start.
        Scene.Hold("Jump");
        Scene.Wait(0.1);
        Scene.Release("Jump");
        Scene.Wait(1.16);
        Assert.False(sound.audio.isPlaying);
        Scene.Wait(0.14);
        Assert.True(sound.audio.isPlaying);
        Assert.Equal(3, Count("Player plays walking"));

        Scene.Release("up");
        Scene.SetAxis("Mouse X", 2);
        Scene.Wait(0.18);
        // Mouse X of 2 at sensitivity 5 turns 10° a frame, so nine frames swing forward from +z to
        // +x.
        Near(Vector3.right, motor.transform.forward, 0.01f);
        Scene.Press("Jump");
        Scene.Wait(1.4);
        // With up released the player stands still, so after this jump the walking sound is
        // expected to stay off.
        Assert.False(sound.audio.isPlaying);
    }

    [Fact]
    public void Torch_FTurnsItOffAndOn()
    {
        var control = Add<PlayerControl>("Player");
        // Press holds f through exactly one frame, the 0.00 frame here, then releases it.
        Scene.Press("f");
        Assert.False(control.Torch.active);
        Scene.Press("f");
        Assert.True(control.Torch.active);
    }

    [Theory]
    [InlineData("YouAreSlenderman", true)]
    [InlineData("IDontKnow", false)]
    public void StoryChoice_PicksTheEndingAndStartsTheIntro(string choice, bool bad)
    {
        var start = Add<StartingTheGame>("Menu");
        // Each ButtonChoice names its button's object. isQuitButton goes through
        // Convert.ChangeType, so "true" becomes a bool.
        Add<ClickChoice>("YouAreSlenderman", "ButtonChoice=YouAreSlenderman");
        Add<ClickChoice>("IDontKnow", "ButtonChoice=IDontKnow");
        Add<ClickChoice>("Quit", "ButtonChoice=Quit", "isQuitButton=true");
        Scene.Frame();
        Assert.True(Screen.showCursor && start.YouAreSlenderman.enabled && !start.script.enabled);
        // "up" sends OnMouseUp to every script on the chosen button, enabled or not.
        Scene.Mouse(choice, "up");
        Scene.Frame();
        Assert.False(Screen.showCursor || start.YouAreSlenderman.enabled || start.IDontKnow.enabled || start.AskAQuestion.enabled || start.YourChoice.enabled);
        Assert.Equal(bad, start.BadEnding.active);
        Assert.Equal(!bad, start.GoodEnding.active);
        Assert.True(start.AmbientMusic.active && start.Player.active && !start.StartCamera.active && start.script.enabled);
        Scene.Frame();
        Assert.False(start.script.Intro);
        Scene.Mouse("Quit", "up");
        // Frames ran at 0.00, 0.02 and 0.04, so the Quit release itself, at 0.06, logs quit.
        Logged("[0.06] quit");
    }

    [Fact]
    public void Opening_ControlsReturnAt11Point8()
    {
        var intro = Add<IntroScript>("Intro");
        Scene.Frame();
        Assert.True(intro.SlenderGUIs.active && intro.FadeScreen.active && !Screen.showCursor && !intro.NoteSlenderWarning.active);
        // RunTo 11.78 and then 11.8 bracket the single frame in which script1 to script5 are all
        // switched back on.
        RunTo(11.78);
        Assert.False(intro.script1.enabled || intro.script2.enabled || intro.script3.enabled || intro.script4.enabled || intro.script5.enabled);
        RunTo(11.8);
        Assert.True(intro.script1.enabled && intro.script2.enabled && intro.script3.enabled && intro.script4.enabled && intro.script5.enabled);
        Logged("[4.00] FadeScreen hidden", "[4.00] Intro plays IntroSound", "[8.80] NoteSlenderWarning shown");
    }

    [Fact]
    public void Notes_PickUpThenEOrReturnPutsItDown()
    {
        var note = Add<WorldNote>("Note");
        // GUINote starts disabled so the pickup can be seen switching it on.
        note.GUINote.enabled = false;
        // No frame has run yet, so this touch and the drop in the next Press both log at 0.00. The
        // return press then runs the 0.02 frame.
        Scene.Enter("Note", "Trigger");
        Assert.False(note.mb.renderer.enabled || note.script.enabled || note.collider.enabled);
        Assert.True(note.GUINote.enabled);
        Near(new Vector3(0, -20, 0), note.transform.position);
        Scene.Press("e");
        Assert.True(note.script.enabled && !note.GUINote.enabled);
        note.GUINote.enabled = true;
        Scene.Press("return");
        Assert.False(note.GUINote.enabled);
        Logged("[0.00] Note plays NotePickup", "[0.00] Note plays NoteDrop", "[0.02] Note plays NoteDrop");
    }

    [Fact]
    public void Pickups_ItemHidden015SecondsAfterTheSound()
    {
        var pickup = Add<NotActiveOnPickup>("Pickup");
        // The touch comes at 0.00. A 0.15 s delay from then is first met in the 0.16 frame, since
        // frames fall on multiples of 0.02 and the 0.14 frame is still short of it.
        Scene.Enter("Pickup", "Trigger");
        Assert.False(pickup.Item.renderer.enabled);
        RunTo(0.14);
        Assert.True(pickup.Item.active);
        RunTo(0.16);
        Assert.False(pickup.Item.active);
        Logged("[0.00] Pickup plays PickupSound");
    }

    [Fact]
    public void FuseAndStorageDoor()
    {
        var box = Add<FuseActive>("FuseBox");
        var door = Add<DoorOpeningStorage>("StorageDoor");
        Scene.Frame();
        // Touching the door before any fuse is in is expected to change nothing.
        Scene.Enter("StorageDoor", "Trigger");
        Scene.Enter("FuseBox", "Trigger");
        Assert.True(box.GUIGetFuse.enabled && !FuseActive.DoorUnlocked);
        RunTo(3.02);
        Assert.False(box.GUIGetFuse.enabled);
        // Hiding the fuse object is what the box is expected to take as the fuse having been
        // picked up.
        box.fuse.SetActive(false);
        Scene.Enter("FuseBox", "Trigger");
        Assert.True(FuseActive.DoorUnlocked && box.fuseIn.active);
        RunTo(3.2);
        Assert.True(box.GUIHaveFuse.enabled);
        RunTo(6.2);
        Assert.False(box.GUIHaveFuse.enabled);
        // While FlashProp is still shown, the unlocked door stays shut. Once it is hidden, the
        // first touch opens it at 6.22 and a second touch plays no further DoorOpen.
        Scene.Enter("StorageDoor", "Trigger");
        Assert.False(door.DoorIsOpened);
        door.FlashProp.SetActive(false);
        Scene.Enter("StorageDoor", "Trigger");
        Scene.Enter("StorageDoor", "Trigger");
        Assert.True(door.DoorIsOpened);
        Assert.Equal(1, Count("StorageDoor plays DoorOpen"));
        Logged("[3.04] FuseBox plays PickupSound", "[6.22] StorageDoor Animator on");
    }

    [Fact]
    public void MainDoor_NeedsBothFuses()
    {
        var box = Add<FuseActiveMain>("FuseBox");
        var door = Add<DoorOpeningMain>("MainDoor");
        Scene.Frame();
        Assert.False(box.fuseM1.renderer.enabled || box.fuseM2.renderer.enabled);
        Scene.Enter("FuseBox", "Trigger");
        Assert.True(box.GUIGetFuse.enabled && box.fuseM1.renderer.enabled && box.fuseM2.renderer.enabled);
        RunTo(3.02);
        // Hiding only fuseM1 leaves the box locked; both fuse objects have to be hidden.
        box.fuseM1.SetActive(false);
        Scene.Enter("FuseBox", "Trigger");
        Assert.False(box.GUIGetFuse.enabled || FuseActiveMain.DoorUnlocked);
        Scene.Enter("MainDoor", "Trigger");
        Assert.False(door.DoorIsOpened);
        box.fuseM2.SetActive(false);
        Scene.Enter("FuseBox", "Trigger");
        Assert.True(FuseActiveMain.DoorUnlocked && box.fuseInM1.active && box.fuseInM2.active);
        Scene.Enter("MainDoor", "Trigger");
        Scene.Enter("MainDoor", "Trigger");
        Assert.True(((Animator)door.DoorOpening).enabled);
        Assert.Equal(1, Count("MainDoor plays DoorOpen"));
    }

    [Fact]
    public void ToggleDoor_OpensThenClosesForASecondEach()
    {
        var door = Add<DoorOpening>("Door");
        Scene.Frame();
        var animator = (Animator)door.DoorAnimator;
        Scene.Enter("Door", "Trigger");
        Assert.True(animator.enabled && !door.collider.enabled && door.DoorIsOpened);
        Assert.Equal(1, animator.speed);
        // Opening plays the animator at speed 1 and closing at -1. In both directions the animator
        // stops and the collider returns one second after the touch.
        RunTo(1.02);
        Assert.True(!animator.enabled && door.collider.enabled);
        RunTo(2);
        Scene.Enter("Door", "Trigger");
        Assert.True(animator.enabled && !door.collider.enabled && !door.DoorIsOpened);
        Assert.Equal(-1, animator.speed);
        RunTo(3.02);
        Assert.True(!animator.enabled && door.collider.enabled);
        Assert.Equal(2, Count("Door plays DoorOpen"));
    }

    [Fact]
    public void CeilingLights_OnWhenThePlayerEnters()
    {
        var lights = Add<LightTrigger>("Lights");
        Scene.Frame();
        Assert.False(lights.CelingLight1On.active || lights.CelingLight2On.active);
        // The touch comes at 0.02, after one frame. The trigger's collider is expected off
        // afterwards, so Enter delivers no further messages to it.
        Scene.Enter("Lights", "Player");
        Assert.True(lights.CelingLight1On.active && lights.CelingLight2On.active && !lights.CelingLight1Off.active && !lights.CelingLight2Off.active);
        Assert.False(lights.collider.enabled);
        Logged("[0.02] Lights plays LightSound");
    }

    [Fact]
    public void Scares_TorchOffClearsTheScreensAndRearms()
    {
        var slender = Add<SlendermanTrigger>("SlenderZone");
        // Naming separate screens keeps the spirit from sharing the BlackScreen and StaticScreen
        // objects that the Slenderman trigger gets by field name.
        var spirit = Add<SpiritTrigger>("SpiritZone", "BlackScreen=SpiritBlack", "StaticScreen=SpiritStatic");
        Add<PlayerControl>("Player");
        Scene.Frame();
        // Pressing f runs the 0.02 frame, so both zones are entered at 0.04 with the torch off.
        Scene.Press("f");
        Scene.Enter("SlenderZone", "Player");
        Scene.Enter("SpiritZone", "Player");
        Assert.True(slender.Slenderman.active && spirit.Spirit.active);
        // Black screens replace both figures 1.5 s after the touch. By 4.54 those screens are
        // cleared and the spirit's collider is back, while the Slenderman zone clears only at
        // 7.54.
        RunTo(1.54);
        Assert.True(slender.BlackScreen.active && spirit.BlackScreen.active && !slender.Slenderman.active && !spirit.Spirit.active);
        RunTo(4.54);
        Assert.False(slender.BlackScreen.active || spirit.BlackScreen.active || spirit.IsSpiritThere);
        Assert.True(spirit.collider.enabled);
        RunTo(7.52);
        Assert.True(slender.IsSlenderThere);
        RunTo(7.54);
        Assert.False(slender.IsSlenderThere);
        Assert.True(slender.collider.enabled);
        // With the torch off, no level load is expected.
        Assert.Null(Application.loadedLevelName);
    }

    [Theory]
    [InlineData(typeof(SlendermanTrigger), "SlendermanAttack", "SlenderGotYou")]
    [InlineData(typeof(SpiritTrigger), "SpiritAttack", "SpiritGotYou")]
    public void Scares_TorchOnAfterTheFlickerEndsTheGame(System.Type scare, string attack, string gotYou)
    {
        // The non-generic Scene.Add takes the script type from the theory data.
        var zone = Scene.Add("Zone", scare);
        Scene.Frame();
        Scene.Enter("Zone", "Player");
        // Entered at 0.02 with the torch left on, the attack appears 4.5 s later, at 4.52.
        RunTo(4.5);
        Assert.False(Obj(attack).active);
        RunTo(4.52);
        Assert.True(Obj(attack).active);
        RunTo(5.02);
        Assert.False(Obj("Torch").active || Obj(attack).active);
        Assert.True(Obj("StaticScreen").active);
        Near(new Vector3(0, 50, 0), Obj("Player").transform.position);
        RunTo(8.02);
        Logged("[4.52] Zone plays " + gotYou, "[8.02] load MainMenu");
    }

    [Fact]
    public void SpiritPassing_ArmedByNote4ThenPlaysOnce()
    {
        var passing = Add<PassingSpiritTrigger>("Passing");
        var spirit = Add<SpiritPassingTrigger>("SpiritPassingTrigger");
        Scene.Frame();
        Assert.False(passing.SpiritPassingTrigger.active);
        // Hiding note 4 is expected to show the passing trigger within two frames.
        passing.Slendernote4.SetActive(false);
        Scene.Wait(0.04);
        Assert.True(passing.SpiritPassingTrigger.active && !spirit.SpiritPassing.active);
        // Three frames have run, so this touch is at 0.06 and the spirit is hidden two seconds
        // later, in the 2.06 frame.
        Scene.Enter("SpiritPassingTrigger", "Player");
        Assert.True(spirit.SpiritPassing.active);
        RunTo(2.04);
        Assert.True(spirit.SpiritPassing.active);
        RunTo(2.06);
        Assert.False(spirit.SpiritPassing.active || spirit.collider.enabled);
        Logged("[0.06] SpiritPassingTrigger plays Clicking");
    }

    [Fact]
    public void ElevatorEnding()
    {
        var shaker = Add<CameraShaking>("Shaker");
        // script=Shaker finds the CameraShaking already on Shaker instead of adding another. That
        // is why the trace names Shaker when it is switched on at 13.02 and off at 13.32.
        var lift = Add<ElevatorTriggerEnd>("Elevator", "script=Shaker");
        Scene.Frame();
        Scene.Enter("Elevator", "Player");
        Assert.False(lift.script2.enabled || lift.script3.enabled || lift.MainCamera.active);
        Assert.True(lift.ElevatorCamera.active);
        RunTo(13.3);
        Assert.NotEqual(Vector3.zero, shaker.ChosenCamera.position);
        RunTo(13.4);
        // Once the shaker stops at 13.32, the camera is expected to hold its position.
        var still = shaker.ChosenCamera.position;
        RunTo(14);
        Assert.Equal(still, shaker.ChosenCamera.position);
        RunTo(25.3);
        Assert.False(lift.MainCamera.active);
        RunTo(25.32);
        Assert.True(lift.MainCamera.active && lift.script2.enabled && lift.script3.enabled && !lift.script4.enabled);
        Near(new Vector3(147, -5.6f, 8), lift.Player.position);
        Near(new Vector3(0, 0, -1), lift.Player.forward, 0.001f);
        Logged("[2.02] Elevator plays FinalMusic2", "[2.02] Spirit shown", "[5.52] WallLight0 hidden", "[12.32] WallLight5 hidden",
            "[12.82] Elevator plays ElevatorDing", "[13.02] Shaker CameraShaking on", "[13.32] Shaker CameraShaking off",
            "[16.32] Elevator plays GoingUp");
    }

    [Fact]
    public void Credits()
    {
        var wall = Add<WhiteWall>("WhiteWall");
        // The camera and the texts start off, so each later switch-on is a change the trace
        // records.
        wall.ElevatorCamera.SetActive(false);
        foreach (var text in new[] { wall.YouDont, wall.AndForThat, wall.ThankYou, wall.Name, wall.Youtube }) text.enabled = false;
        Scene.Frame();
        Scene.Enter("WhiteWall", "Player");
        Assert.True(wall.ElevatorCamera.active && !wall.MainCamera.active && !wall.script.enabled);
        Near(new Vector3(80, 50, 0), wall.ElevatorCamera.transform.position);
        RunTo(25);
        Logged("[3.02] YouDont GUIText on", "[3.02] ThankYou GUIText on", "[11.02] AndForThat GUIText off",
            "[13.02] Name GUIText on", "[21.02] Youtube GUIText off", "[24.02] load MainMenu");
    }
}
