using StandIn;
using UnityEngine;
using Xunit;

public class AsteroidTests : SceneTest
{
    [Fact]
    public void DebrisFade_RocksMaterialFallsEachFrameThenSnapsClearAt005()
    {
        Add<AsteroidDebrisFade>("Debris");
        var rock = Obj("Rock").renderer.material;
        RunTo(0);
        Assert.Equal(0.96f, rock.color.a, 4);
        // The numbers fit alpha being multiplied by 0.96 each frame: after the 73 frames up to
        // 1.44 it is 0.96^73 ≈ 0.0507. In the 1.46 frame, 0.96^74 ≈ 0.0487 drops under 0.05, so
        // the colour snaps to clear.
        RunTo(1.44);
        Assert.InRange(rock.color.a, 0.0501f, 0.06f);
        RunTo(1.46);
        Assert.Equal(Color.clear, rock.color);
        RunTo(4);
        Assert.Equal(Color.clear, rock.color);
    }

    [Fact]
    public void Asteroid_BreaksUpOneSecondAfterTheTenthHit()
    {
        var rock = Add<AsteroidScript>("Rock", "RotateY=1");
        Scene.Frame();
        Near(new Vector3(0.01f, 0.01f, 0.01f), rock.transform.position, 0.001f);
        for (int hit = 0; hit < 9; hit++) Scene.Enter("Rock", "PulseProjectile");
        Scene.Enter("Rock", "PulseProjectileEnemy");
        Assert.Equal(10, Count("Rock plays AsteroidHit"));
        // One frame has run, so the hits land at 0.02 and the break-up falls due a second later,
        // in the 1.02 frame.
        RunTo(1);
        Assert.True(rock.collider.enabled);
        RunTo(1.02);
        Assert.False(rock.collider.enabled || rock.Asteroid.renderer.enabled || rock.WorldCollider.active);
        Assert.True(rock.AsteroidExplosion.active && rock.AsteroidBreakingup.active);
        Logged("[1.02] Rock plays AsteroidBreakup");
        RunTo(4.02);
        Assert.False(rock.Asteroid.active);
        Near(Quaternion.Euler(0, 202, 0) * Vector3.forward, rock.transform.forward, 0.01f);

        Add<Test>("Target");
        Scene.Enter("Target", "PulseProjectile");
        Scene.Enter("Target", "Enemy");
        Assert.Equal(1, Count("Target plays AsteroidHit"));
        Add<ImpactLife>("Spark");
        RunTo(4.52);
        Assert.NotNull(Obj("Spark"));
        RunTo(4.54);
        Assert.Null(Obj("Spark"));
    }
}
