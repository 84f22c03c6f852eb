using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class IntroTests : SceneTest
{
    [Fact]
    public void Job02_QuoteScreen_OneQuoteFrom1To7ThenIntroAttackAt8()
    {
        var words = Add<IntroWords>("Intro");
        foreach (var quote in words.Quotes) quote.SetActive(false);
        RunTo(0.98);
        Assert.DoesNotContain(words.Quotes, q => q.active);
        RunTo(1);
        Assert.Single(words.Quotes, q => q.active);
        RunTo(6.98);
        Assert.Single(words.Quotes, q => q.active);
        RunTo(7);
        Assert.DoesNotContain(words.Quotes, q => q.active);
        RunTo(7.98);
        Assert.Null(Application.loadedLevelName);
        RunTo(8);
        Assert.Equal("IntroAttack", Application.loadedLevelName);
    }
}
