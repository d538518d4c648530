/*
 * These tests check the bus selection screen by calling its button methods directly and asserting
 * on its fields, on PlayerPrefs and on the loaded level. Opening spawns bus 0 with 10000 cash.
 * Browsing wraps around the four buses. A locked bus disables play and allows purchase only with
 * enough cash. Buying charges once and saves a flag. Play saves the bus and loads Level, and back
 * loads Main Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the tests share the engine's static state, so none runs beside another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SelectionOfBusTests
{
    /// <summary>
    /// Scenes.Open has already run the first frame, so the screen's Start has run by the time the
    /// tests read it.
    /// </summary>
    static SelectionOfBus Open()
    {
        Scenes.Open("Bus Selection");
        return Object.FindObjectOfType<SelectionOfBus>();
    }

    [Fact]
    public void OpeningSpawnsTheFirstBusAndShowsCash()
    {
        var selection = Open();
        Assert.Equal("Bus0(Clone)", selection.InstantiatedBus.name);
        Assert.Equal("10000", selection.presentCash.text);
        Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("500", selection.busPrice.text);
    }

    [Theory]
    [InlineData(9000, "10000")]
    [InlineData(20000, "20000")]
    public void OpeningRaisesSavedCashBelow10000(int saved, string shown)
    {
        // Open sets Engine.levels and Engine.build before the cash is saved and the scene is
        // reloaded. The extra frame is needed because LoadLevel only builds the objects and Start
        // runs in Frame. Saved 9000 shows 10000, while 20000 is kept.
        Open();
        PlayerPrefs.SetInt("Cash", saved);
        Application.LoadLevel("Bus Selection");
        Engine.Frame();
        Assert.Equal(shown, Object.FindObjectOfType<SelectionOfBus>().presentCash.text);
    }

    [Fact]
    public void BrowsingWrapsBothWaysAndTheScreenFollows()
    {
        var selection = Open();
        // From bus 0, PreviosBus wraps to 3, and NextBus from 3 wraps back to 0.
        selection.PreviosBus();
        Assert.Equal(3, selection.CurrentBus);
        selection.NextBus();
        Assert.Equal(0, selection.CurrentBus);
        selection.NextBus();
        // The spawned bus, both images and the price text are checked only after a frame. Bus 1
        // shows 300 and bus 2 shows 400.
        Engine.Frame();
        Assert.Equal("Bus1(Clone)", selection.InstantiatedBus.name);
        Assert.Equal("Specification1", selection.SpecificationObj.GetComponent<RawImage>().texture.name);
        Assert.Equal("Price1", selection.costOfBus.texture.name);
        Assert.Equal("300", selection.busPrice.text);
        selection.NextBus();
        Engine.Frame();
        Assert.Equal("400", selection.busPrice.text);
    }

    [Fact]
    public void ALockedBusDisablesPlayAndPurchaseFollowsCash()
    {
        var selection = Open();
        // Bus 1 is locked with 10000 cash. Purchase is interactable then, and with 999 cash it is
        // not.
        selection.NextBus();
        selection.ActiveLockScreen();
        Assert.True(selection.lockScreen.gameObject.activeSelf);
        Assert.False(selection.playingButton.interactable);
        Assert.True(selection.buttonForPurches.interactable);
        selection.cash = 999;
        selection.ActiveLockScreen();
        Assert.False(selection.buttonForPurches.interactable);
    }

    [Theory]
    [InlineData(1, "9000")]
    [InlineData(2, "5000")]
    [InlineData(3, "0")]
    public void BuyingUnlocksTheBusForItsPriceOnce(int bus, string cashLeft)
    {
        var selection = Open();
        // Pressing NextBus bus times from 0 selects that bus. From 10000 cash, the cash left means
        // charges of 1000, 5000 and 10000. The second Buying must leave the cash unchanged.
        for (int i = 0; i < bus; i++) selection.NextBus();
        selection.ActiveLockScreen();
        selection.Buying();
        selection.Buying();
        Assert.Equal(cashLeft, selection.presentCash.text);
        Assert.Equal(int.Parse(cashLeft), PlayerPrefs.GetInt("Cash"));
        // A bought bus is recorded under the key "flag" followed by its index, with the value 1.
        Assert.Equal(1, PlayerPrefs.GetInt("flag" + bus));
        Assert.True(selection.playingButton.interactable);
        Assert.False(selection.buttonForPurches.interactable);
        Assert.False(selection.lockScreen.gameObject.activeSelf);
    }

    [Fact]
    public void PlaySavesTheBusAndLoadsTheLevel()
    {
        var selection = Open();
        selection.NextBus();
        // Loading Level ends the old objects but leaves their active flags, so the loading image
        // still reads as on.
        selection.play();
        Assert.True(selection.loadingScene.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
        Assert.Equal("Level", Application.loadedLevelName);
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Open().backBtn();
        Assert.Equal("Main Menu", Application.loadedLevelName);
    }
}
