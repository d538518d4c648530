using UnityEngine;
using Xunit;

// the tests share the engine's static state, so none runs beside another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SelectionOfBusTests
{
    static SelectionOfBus Open()
    {
        Scenes.Open("Bus Selection");
        return Object.FindObjectOfType<SelectionOfBus>();
    }

    [Fact]
    public void BuyingALockedBusUnlocksItForItsPrice()
    {
        var selection = Open();
        selection.NextBus();
        selection.ActiveLockScreen();
        Assert.True(selection.lockScreen.gameObject.activeSelf);
        Assert.True(selection.buttonForPurches.interactable);
        Assert.False(selection.playingButton.interactable);
        selection.Buying();
        Assert.Equal("9000", selection.presentCash.text);
        Assert.True(selection.playingButton.interactable);
    }
}
