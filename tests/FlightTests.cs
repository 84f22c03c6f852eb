using StandIn;
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest
{
    [Fact]
    public void Job08_Flight_MovesTurnsAndRecharges()
    {
        var ship = Add<MoveAround>("Ship");
        Scene.Hold("up");
        Scene.Wait(2);
        Scene.Release("up");
        Near(new Vector3(0, 0, 20), ship.transform.position);

        Scene.Hold("right");
        Scene.Wait(1.5);
        Scene.Release("right");
        Near(Vector3.right, ship.transform.forward, 0.01f);

        MoveAround.WeaponEnergy = 90;
        Scene.Wait(1);
        Assert.Equal(92, MoveAround.WeaponEnergy, 2);
    }

    [Fact]
    public void Job11_NotLookAtEnemyTarget_TurnsThePortToTheShipsHeading()
    {
        var port = Add<NotLookAtEnemyTarget>("Port");
        port.Player.rotation = Quaternion.Euler(0, 90, 0);
        Scene.Wait(1);
        Near(Vector3.right, port.transform.forward, 0.01f);
    }
}
