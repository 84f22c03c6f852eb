using StandIn;
using UnityEngine;
using Xunit;

public class FirstPersonTests : SceneTest
{
    [Fact]
    public void Job26_WalkingAndRunning()
    {
        var sound = Add<WalkingSound>("Player");
        var motor = Add<CharacterMotor>("Player");
        Add<MouseLook>("Player");
        Add<NewRunFunction>("Player");

        Scene.Hold("up");
        Scene.Wait(1);
        Near(new Vector3(0, 0, 6), motor.transform.position);
        Assert.Contains("[0.00] Player plays walking", Log);

        Scene.Hold("left shift");
        Scene.Wait(1);
        Assert.Equal(12, motor.speed);
        Assert.Contains("[1.00] Player plays walking", Log);
        Near(new Vector3(0, 0, 17.88f), motor.transform.position);
        Scene.Release("left shift");
        Scene.Wait(1);
        Assert.Equal(6, motor.speed);
        Near(new Vector3(0, 0, 24), motor.transform.position);

        Scene.Press("Jump");
        Assert.False(sound.audio.isPlaying);
        Scene.Wait(1.3);
        Assert.True(sound.audio.isPlaying);

        Scene.Release("up");
        Scene.SetAxis("Mouse X", 2);
        Scene.Wait(0.18);
        Near(Vector3.right, motor.transform.forward, 0.01f);
    }

    [Fact]
    public void Job27_Torch_FTurnsItOffAndOn()
    {
        var control = Add<PlayerControl>("Player");
        Scene.Press("f");
        Assert.False(control.Torch.active);
        Scene.Press("f");
        Assert.True(control.Torch.active);
    }
}
