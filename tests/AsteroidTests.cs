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
        RunTo(1.44);
        Assert.InRange(rock.color.a, 0.0501f, 0.06f);
        RunTo(1.46);
        Assert.Equal(Color.clear, rock.color);
        RunTo(4);
        Assert.Equal(Color.clear, rock.color);
    }
}
