/*
 * Tests the skin shop. Each test starts from the first-launch state that SceneTest sets up: no
 * gold, only skin 0 unlocked and chosen, ads allowed, and rewarded videos that fail. A test then
 * sets gold, unlocked skins or the ad config, taps the shop's buttons through Scene.Tap, and
 * checks the cells, GameDate and the captured console log. Reopen makes the shop refresh against
 * state that was changed behind its back.
 */
using System.Linq;
using UnityEngine;
using VELMENEX;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// The skin assets are indexed in the same order as the shop cells, so skins[i] belongs to
    /// scene.Cell(i).
    /// </summary>
    static readonly CharacterInfo[] skins = Resources.LoadAll("Skins").Cast<CharacterInfo>().ToArray();

    /// <summary>
    /// Hiding and then showing the shop runs again whatever the shop does when it is shown, so its
    /// cells reflect gold or unlock state that was changed directly in GameDate.
    /// </summary>
    void Reopen()
    {
        scene.Shop.gameObject.SetActive(false);
        scene.Shop.gameObject.SetActive(true);
    }

    [Fact]
    public void ShopOpensWithSpritesColoursPricesLabelsAndMarks()
    {
        string[] colours = { "Blue", "Green", "Purple", "Red", "Yellow" };
        // Cell 2 shows a label instead of a gold price; it is the skin that is unlocked by a
        // video.
        Assert.Equal(new[] { "0", "300", "视频解锁", "500", "1000" }, colours.Select((_, i) => scene.Cell(i).TextPriceGold.text));
        for (int i = 0; i < colours.Length; i++)
        {
            var cell = scene.Cell(i);
            Assert.Equal(i, cell.ID);
            Assert.Equal(colours[i], cell.LockSkinImage.sprite.name);
            Assert.Equal(colours[i], cell.UnlockSkinImage.sprite.name);
            Assert.Equal(skins[i].skinMaterial.GetColor("_ColorHigh"), cell.SkinImage.color);
            Assert.Equal(i != 0, cell.Locked.activeSelf);
            Assert.Equal(i == 0 ? "正在使用" : "使用", cell.SkinStateText.text);
            Assert.Equal(i == 0, cell.SelectImage.activeSelf);
            // With 0 gold, no gold skin is affordable, so only the video skin gets a red dot, and
            // that cell hides its gold icon.
            Assert.Equal(i == 2, cell.RedPointImage.gameObject.activeSelf);
            Assert.Equal(i != 2, cell.GoldImage.gameObject.activeSelf);
        }
        Assert.True(StartPanel.Instance.RedPoint.gameObject.activeSelf);
        Assert.False(scene.AdBtn.gameObject.activeSelf);
    }

    [Fact]
    public void RedDotsFollowGoldAndAdUnlock()
    {
        GameDate.CurrentGold = 500;
        Reopen();
        // With 500 gold, skins 1 (300), 2 (video) and 3 (500) get a dot, so a price equal to the
        // gold counts as affordable; skin 4 (1000) and the owned skin 0 do not.
        Assert.Equal(new[] { false, true, true, true, false }, Enumerable.Range(0, skins.Length).Select(i => scene.Cell(i).RedPointImage.gameObject.activeSelf));
        foreach (var id in new[] { 1, 2, 3, 4 }) GameDate.SetSkinUnlockState(id);
        Reopen();
        // Once every skin is unlocked, the start panel's dot goes off as well.
        Assert.False(StartPanel.Instance.RedPoint.gameObject.activeSelf);
    }

    [Fact]
    public void GoldEqualToTheCostBuysChoosesAndShowsTheInterstitial()
    {
        GameDate.CurrentGold = 300;
        // Gold equal to the price is enough: 300 − 300 leaves 0. Buying also chooses the skin, so
        // cell 0 loses its in-use label.
        string log = Log(() => Scene.Tap(scene.Cell(1).BtnGetSkin));
        Assert.Equal(0, GameDate.CurrentGold);
        Assert.True(scene.Cell(1).Unlock.activeSelf);
        Assert.Equal("正在使用", scene.Cell(1).SkinStateText.text);
        Assert.Equal("使用", scene.Cell(0).SkinStateText.text);
        Assert.True(scene.Cell(1).SelectImage.activeSelf);
        Assert.Contains("插屏广告", log);
    }

    [Fact]
    public void ShortOfGoldShowsTheToastAndBuysNothing()
    {
        GameDate.CurrentGold = 299;
        // One gold short of the price of 300 produces only the toast, and neither gold nor the
        // lock state changes.
        string log = Log(() => Scene.Tap(scene.Cell(1).BtnGetSkin));
        Assert.Contains("Toast: 金币不足", log);
        Assert.Equal(299, GameDate.CurrentGold);
        Assert.True(GameDate.GetSkinLockState(1));
        Assert.DoesNotContain("插屏广告", log);
    }

    [Fact]
    public void NoInterstitialUnlessTheConfigSaysOne()
    {
        // When the config value is "0", a gold purchase still unlocks the skin but shows no
        // interstitial.
        ClodeMessageInit.Instance.waterParkMessage.GoldUnlockSkinShowInsertAd = "0";
        GameDate.CurrentGold = 500;
        string log = Log(() => Scene.Tap(scene.Cell(3).BtnGetSkin));
        Assert.False(GameDate.GetSkinLockState(3));
        Assert.DoesNotContain("插屏广告", log);
    }

    [Fact]
    public void VideoUnlocksOnlyWhenTheVideoSucceeds()
    {
        // The first tap only selects the video skin and shows the ad button. It records index 2 as
        // the pending ad skin without unlocking it.
        Scene.Tap(scene.Cell(2).BtnGetSkin);
        Assert.True(scene.AdBtn.gameObject.activeSelf);
        Assert.True(scene.Cell(2).SelectImage.activeSelf);
        Assert.Equal(2, GameDate.CurrentAdSkinIndex);

        // The rewarded video still fails here, so the skin stays locked and skin 0 stays chosen.
        Scene.Tap(scene.AdBtn);
        Assert.True(GameDate.GetSkinLockState(2));
        Assert.Equal(0, GameDate.CurrentChooseSkinID);

        // Once the video succeeds, the same button unlocks and chooses the skin and hides itself.
        TJADHelp.AnswerIncentForTest(true);
        Scene.Tap(scene.AdBtn);
        Assert.False(GameDate.GetSkinLockState(2));
        Assert.Equal("正在使用", scene.Cell(2).SkinStateText.text);
        Assert.False(scene.AdBtn.gameObject.activeSelf);
    }

    [Fact]
    public void WithoutAdsAnAdSkinIsBoughtWithGold()
    {
        // With ads off, the video skin is sold for gold: 800 − 800 leaves 0, and no ad button
        // appears.
        TJCfgHelp.CanShowAD = false;
        GameDate.CurrentGold = 800;
        Scene.Tap(scene.Cell(2).BtnGetSkin);
        Assert.False(scene.AdBtn.gameObject.activeSelf);
        Assert.False(GameDate.GetSkinLockState(2));
        Assert.Equal(0, GameDate.CurrentGold);
    }

    [Fact]
    public void ChoosingPutsTheSkinOnThePlayerAndThePreview()
    {
        GameDate.CurrentGold = 1000;
        Scene.Tap(scene.Cell(4).BtnGetSkin);
        Assert.Equal("Yellow", scene.Player.GetComponent<Renderer>().sharedMaterial.name);

        // The test requires the tap on the choose button to report true.
        Assert.True(Scene.Tap(scene.Cell(0).BtnChooseSkin));
        Assert.Equal(0, GameDate.CurrentChooseSkinID);
        Assert.Equal("Blue", scene.Player.GetComponent<Renderer>().sharedMaterial.name);
        // Choosing a skin sets the material on both the player in the scene and the preview model
        // in the skin panel.
        Assert.Equal("Blue", SkinPanel.Instance.SkinPlayerModel.GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal("正在使用", scene.Cell(0).SkinStateText.text);
        Assert.True(scene.Cell(0).SelectImage.activeSelf);
        Assert.False(scene.Cell(4).SelectImage.activeSelf);
    }
}
