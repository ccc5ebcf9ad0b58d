/*
 * Tests the outfit shop screens: the buy popups, the store callbacks that record purchases, the
 * buttons that follow those records, and the panel slide. Press calls a public parameterless
 * method by name, so the numbered button handlers can be driven in loops. Put creates each
 * referenced object under its field name with a chosen starting active state. Closing a popup is
 * checked in two steps: the close clip starts at once, and the object goes inactive only after
 * some play time.
 */
using UnityEngine;
using Xunit;

public class ShopTests : EngineTest
{
    static void Press(object script, string method) => script.GetType().GetMethod(method).Invoke(script, null);

    [Fact]
    public void PopupsOpenAndCloseAfterTheirClip()
    {
        PopUpController shop = Make<PopUpController>("PopUpController");
        // Index 0 is unused, so slot n matches the handlers numbered 0n.
        GameObject[] popUp = new GameObject[4], button = new GameObject[4], anime = new GameObject[4];
        for (int n = 1; n <= 3; n++)
        {
            popUp[n] = Put(shop, "_AvaPopUp0" + n, false, typeof(Animation));
            button[n] = Put(shop, "_AvaPopUp0" + n + "Button", false);
            anime[n] = Put(shop, "_AvaAnime0" + n, false);
        }
        GameObject complete = Put(shop, "_CompletePopUp", true, typeof(Animation));
        GameObject miss = Put(shop, "_MissPopUp", true, typeof(Animation));
        GameObject dress = Put(shop, "_ChangeDressPopUp", false, typeof(Animation));
        Engine.Play(1 / 60f);

        for (int n = 1; n <= 3; n++)
        {
            Press(shop, "onBuyButton0" + n);
            Assert.True(popUp[n].activeSelf && button[n].activeSelf && anime[n].activeSelf);
            // Cancel hides the buy button at once and plays the close clip. The popup is still
            // active at 0.25 s and is off by 0.3 s.
            Press(shop, "onCancelButton0" + n);
            Assert.False(button[n].activeSelf);
            Assert.True(popUp[n].GetComponent<Animation>().IsPlaying("Dialog_Close@Animation"));
            Engine.Play(0.25f);
            Assert.True(popUp[n].activeSelf);
            Engine.Play(0.05f);
            Assert.False(popUp[n].activeSelf);
        }

        foreach ((string press, GameObject notice) in new[] { ("onCompletePopUp", complete), ("onMissPopUp", miss) })
        {
            // Popup 2 is opened before each notice, so the check that the notice, popup 2 and its
            // button all end up closed actually has something to close.
            shop.onBuyButton02();
            Press(shop, press);
            Assert.True(notice.GetComponent<Animation>().IsPlaying("Dialog_Close@Animation"));
            Engine.Play(0.3f);
            Assert.False(notice.activeSelf || popUp[2].activeSelf || button[2].activeSelf);
        }

        shop.onChangeDressPopUp();
        Assert.True(dress.activeSelf);
        shop.onChangeDressPopUpOkButton();
        Assert.True(dress.GetComponent<Animation>().IsPlaying("Dialog_Close@Animation"));
        Engine.Play(0.3f);
        Assert.False(dress.activeSelf);

        // The buy panel opens on the button and closes on completion, with no wait in between.
        BuySave save = Make<BuySave>("BuySave");
        save._BuyPanel = Obj("BuyPanel");
        save._BuyPanel.SetActive(false);
        save.onBuyButton();
        Assert.True(save._BuyPanel.activeSelf);
        save.onComplete();
        Assert.False(save._BuyPanel.activeSelf);
    }

    [Fact]
    public void PurchasesAndRestoreSetTheKeysThatTheButtonsFollow()
    {
        PurchaseFixed purchase = Make<PurchaseFixed>("Purchase");
        GameObject complete = Put(purchase, "_CompletePopUp", false);
        GameObject miss = Put(purchase, "_MissPopUp", false);
        NowPlayerType now = Make<NowPlayerType>("NowPlayerType");
        GameObject[] buy = new GameObject[4], wear = new GameObject[4], remove = new GameObject[4];
        for (int n = 1; n <= 3; n++)
        {
            GameObject buyButton = Put(purchase, "_BuyButton0" + n, true);
            buy[n] = Put(now, "_PurchaseButton0" + n, true);
            wear[n] = Put(now, "_ChangeButton0" + n, true);
            remove[n] = Put(now, "_NoChangeButton0" + n, false);

            // A failed purchase shows the miss popup and leaves the purchase key at 0.
            Press(purchase, "PurchaseMiss0" + n);
            Assert.True(miss.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("PurchaseKey" + n));

            // The buy button is turned back on so the completed purchase can be seen to hide it.
            buyButton.SetActive(true);
            Press(purchase, "PurchaseComplete0" + n);
            Assert.Equal(1, PlayerPrefs.GetInt("PurchaseKey" + n));
            Assert.True(complete.activeSelf);
            Assert.False(buyButton.activeSelf);
        }

        // DeleteAll drops the keys written above, so the restore starts from nothing bought.
        PlayerPrefs.DeleteAll();
        RestoreButton restore = Make<RestoreButton>("Restore");
        // With outfit 2 restored and worn, after one frame only its buy and wear buttons are
        // hidden, and only its remove button is shown.
        restore.PurchaseComplete02();
        PlayerPrefs.SetInt("AvaTypeKey", 2);
        Engine.Play(1 / 60f);
        for (int n = 1; n <= 3; n++)
        {
            Assert.Equal(n != 2, buy[n].activeSelf);
            Assert.Equal(n != 2, wear[n].activeSelf);
            Assert.Equal(n == 2, remove[n].activeSelf);
        }

        // After restoring outfit 1 and wearing nothing, NowDrees hides buy 1, shows buy 3 and wear
        // 2, and hides remove 2.
        restore.PurchaseComplete01();
        PlayerPrefs.SetInt("AvaTypeKey", 0);
        now.NowDrees();
        Assert.False(buy[1].activeSelf);
        Assert.True(buy[3].activeSelf && wear[2].activeSelf);
        Assert.False(remove[2].activeSelf);
    }

    [Fact]
    public void StoreInitialisesWithTheThreeOutfitsNoneBought()
    {
        // Debug_ConsumeAllProducts logs the three products with their type and whether any of them
        // is owned.
        string log = Log(Make<IAPManager>("IAP").Debug_ConsumeAllProducts);

        Assert.Contains("dressupmaid01v7 (Consumable), dressupmarin02v7 (Consumable), dressupseihuku03v7 (Consumable); none bought", log);
    }

    [Fact]
    public void ShopPanelSwitchMovesTheWallsAndPlaysTheDialog()
    {
        ViewManager view = Make<ViewManager>("ViewManager");
        view.panelWalls = Obj("Walls");
        view.DialogLeft = Obj("DialogLeft", typeof(Animation));
        view.DialogRight = Obj("DialogRight", typeof(Animation));
        Engine.Play(1 / 60f);

        // Right slides the walls to -1600 and left slides them back to 0, each playing its own
        // side's dialog clip.
        view.PushButtonRight();
        Assert.Equal(-1600f, view.panelWalls.transform.localPosition.x);
        Assert.True(view.DialogRight.GetComponent<Animation>().IsPlaying("Dialog@Animation"));

        view.PushButtonLeft();
        Assert.Equal(0f, view.panelWalls.transform.localPosition.x);
        Assert.True(view.DialogLeft.GetComponent<Animation>().IsPlaying("Dialog@Animation"));
    }
}
