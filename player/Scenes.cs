// Part of the stand-in for Unity's player (the host), written for this project.
// The scenes the game loads, built in code: objects, serialized fields, starting states and the
// handler each button, toggle and slider calls.
using System;
using System.Collections.Generic;
using BrimeLin;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    static class Scenes
    {
        // Base price and most-owned count for each eItemKind, in enum order.
        static readonly int[,] ShopData = { { 300, 3 }, { 500, 3 }, { 1000, 1 }, { 2000, 3 }, { 10000, 1 }, { 100, 99 } };

        static readonly string[] ToggleLabels =
            { "あたり", "お金減少", "獣化(いぬ)", "獣化(ねこ)", "獣化(きつね)", "獣化(うさぎ)", "獣化(カエル)", "", "", "状態変化", "精神変化", "" };

        public static void Register()
        {
            Host.RegisterScene("Title", Title);
            Host.RegisterScene("MainGame", MainGame);
            Host.RegisterScene("GameConfig", GameConfig);
            Host.RegisterScene("Shop", Shop);
            Host.RegisterScene("Library", Library);
        }

        static void Title()
        {
            var canvas = Ui.Obj("TitleCanvas", null).transform;
            var manager = canvas.gameObject.AddComponent<TitleManager>();
            var title = Ui.Label("TitleText", canvas);
            Ui.Btn("StartButton", canvas, manager.OnPushStartButton);
            Ui.Btn("ShopButton", canvas, manager.OnPushShopButton);
            Ui.Btn("LibraryButton", canvas, manager.OnPushLibraryButton);
            Ui.Btn("ConfigButton", canvas, manager.OnPushConfigButton);
            Ui.Btn("EndButton", canvas, manager.OnPushEndButton);
            Ui.Set(manager, "_titleText", title, "_debugObj", Ui.Obj("DebugPanel", canvas),
                "_endingPopupPref", Prefabs.EndingPopup(), "_popupParentCanvasTf", Ui.Obj("PopupCanvas", canvas).transform);
        }

        static void MainGame()
        {
            var canvas = Ui.Obj("MainGameCanvas", null).transform;
            var manager = canvas.gameObject.AddComponent<MainGameManager>();
            var board = Ui.Add<Rigidbody2D>("Board", canvas);
            var chara = Ui.Img("Chara", canvas, "Sprites/Chara/c000");
            var money = Ui.Label("CurrentMoney", canvas);
            var spin = Ui.Btn("SpinButton", canvas, manager.OnPushSpinButton);
            var stop = Ui.Btn("StopButton", canvas, manager.OnPushStopButton, false);
            var next = Ui.Obj("NextButtons", canvas, false);
            Ui.Btn("ContinueButton", next.transform, manager.OnPushContinueButton);
            Ui.Btn("FinishButton", next.transform, manager.OnPushFinishButton);

            var result = Ui.Obj("ResultPopup", canvas, false);
            var resultBg = Ui.Obj("ResultBackground", result.transform);
            var resultScale = Ui.Tween<MyTweenScale>(resultBg, 0.3f);
            resultScale.From = Vector3.zero;
            resultScale.To = Vector3.one;
            var resultIcon = Ui.Img("ResultIcon", resultBg.transform);
            var resultDesc = Ui.Label("ResultDesc", resultBg.transform);
            var resultOk = Ui.Btn("ResultOKButton", resultBg.transform, manager.OnPushResultOKButton);
            var doubleUp = Ui.Btn("DoubleUpButton", resultBg.transform, manager.OnPushResultDoubleUpButton);
            var lostCancel = Ui.Btn("LostCancelButton", resultBg.transform, manager.OnPushResultLostCancelButton);

            var useItem = Ui.Obj("UseItemPopup", canvas, false);
            var useItemIcon = Ui.Img("UseItemIcon", useItem.transform);
            var useItemDesc = Ui.Label("UseItemDesc", useItem.transform);
            var useOk1 = Ui.Btn("UseItemOKButton1", useItem.transform, manager.OnPushItemUseOKButton_1);
            var useOk2 = Ui.Btn("UseItemOKButton2", useItem.transform, manager.OnPushItemUseOKButton_2);
            Ui.Btn("UseItemCancelButton", useItem.transform, manager.OnPushItemUseCancelButton);

            var gameover = Ui.Obj("GameoverPopup", canvas, false);
            var gameoverBg = Ui.Obj("GameoverBackground", gameover.transform);
            var slide = Ui.Tween<MyTweenPosition>(gameoverBg, 0.5f);
            slide.From = new Vector3(0f, -1000f, 0f);
            slide.To = Vector3.zero;
            var gameoverTitle = Ui.Label("GameoverTitle", gameoverBg.transform, "ゲームオーバー");
            gameoverTitle.gameObject.SetActive(false);
            var charaFrame = Ui.Obj("GameoverCharaFrame", gameoverBg.transform, false);
            var gameoverChara = Ui.Img("GameoverChara", charaFrame.transform, "Sprites/Chara/c000");
            var getMoney = Ui.Label("GetMoney", gameoverBg.transform);
            var totalMoney = Ui.Label("TotalMoney", gameoverBg.transform);
            var gameoverButtons = Ui.Obj("GameoverButtons", gameoverBg.transform);
            Ui.Btn("GameoverQuitButton", gameoverButtons.transform, manager.OnPushGameoverQuitButton);
            Ui.Btn("GameoverEndingButton", gameoverButtons.transform, manager.OnPushGameoverEndingButton);

            Ui.Set(manager, "_boardPartsPref", Prefabs.BoardPart(), "_boardBgTf", board.transform, "_boardRb", board,
                "_charaImage", chara, "_spinButtonObj", spin.gameObject, "_stopButtonObj", stop.gameObject,
                "_nextButtonsObj", next, "_currentMoneyText", money,
                "_resultPopupObj", result, "_resultPopupDesc", resultDesc, "_resultPopupIcon", resultIcon,
                "_resultPopupOKButtonObj", resultOk.gameObject, "_resultPopupBgScale", resultScale,
                "_resultPopupDoubleUpButtonObj", doubleUp.gameObject, "_resultPopupLostCancelButtonObj", lostCancel.gameObject,
                "_useItemPopupObj", useItem, "_useItemPopupDesc", useItemDesc, "_useItemPopupIcon", useItemIcon,
                "_useItemIcons", new[] { Resources.Load<Sprite>("Sprites/Item/itemicon001"), Resources.Load<Sprite>("Sprites/Item/itemicon002") },
                "_useItemPopupOkButton1Obj", useOk1.gameObject, "_useItemPopupOkButton2Obj", useOk2.gameObject,
                "_gameoverPopupObj", gameover, "_gameoverPopupBgTw", slide, "_gameoverPopupTitleObj", gameoverTitle.gameObject,
                "_gameoverPopupCharaFrameObj", charaFrame, "_gameoverPopupGetMoney", getMoney, "_gameoverPopupTotalMoney", totalMoney,
                "_gameoverPopupChara", gameoverChara, "_gameoverPopupButtonsObj", gameoverButtons,
                "_endingPopupPref", Prefabs.EndingPopup(), "_parentCanvasTf", Ui.Obj("PopupCanvas", canvas).transform);
        }

        static void GameConfig()
        {
            var canvas = Ui.Obj("ConfigCanvas", null).transform;
            var manager = canvas.gameObject.AddComponent<ConfigManager>();
            var normal = Ui.Obj("NormalConfig", canvas);
            var seText = Ui.Label("SEVolume", normal.transform);
            var seSlider = Ui.Add<Slider>("SESlider", normal.transform);
            seSlider.onValueChanged.AddListener(_ => manager.OnChangeSESlider());
            var bgmText = Ui.Label("BGMVolume", normal.transform);
            var bgmSlider = Ui.Add<Slider>("BGMSlider", normal.transform);
            bgmSlider.onValueChanged.AddListener(_ => manager.OnChangeBGMSlider());
            Ui.Btn("DeleteDataButton", normal.transform, manager.OnPushDeleteDataButton);
            var rouletteButton = Ui.Btn("RouletteConfigButton", normal.transform, manager.OnPushRouletteConfigButton);

            var roulette = Ui.Obj("RouletteConfig", canvas, false);
            var list = Ui.Obj("Toggles", roulette.transform).transform;
            var toggles = new Toggle[ToggleLabels.Length];
            var labels = new Text[ToggleLabels.Length];
            for (int i = 0; i < toggles.Length; i++)
            {
                int index = i;
                toggles[i] = Ui.Add<Toggle>("Toggle" + i, list);
                toggles[i].isOn = true;
                toggles[i].onValueChanged.AddListener(_ => manager.OnPushRouletteToggle(index));
                labels[i] = Ui.Label("Label", toggles[i].transform, ToggleLabels[i]);
            }
            Ui.Btn("AllEnableButton", roulette.transform, manager.OnPushRouletteAllEnable);
            Ui.Btn("AllDisableButton", roulette.transform, manager.OnPushRouletteAllDisnable);
            Ui.Btn("OKButton", canvas, manager.OnPushOKButton);
            Ui.Btn("CancelButton", canvas, manager.OnPushCancelButton);

            Ui.Set(manager, "_seVolumeValueTxt", seText, "_seVolumeValueSlider", seSlider,
                "_bgmVolumeValueTxt", bgmText, "_bgmVolumeValueSlider", bgmSlider,
                "_rouletteConfigButtonObj", rouletteButton.gameObject, "_noremalConfigObj", normal, "_rouletteConfigObj", roulette,
                "_rouletteConfigToggles", toggles,
                "_secretTf1", toggles[7].transform, "_secretToggle1", toggles[7], "_secretToggleText1", labels[7],
                "_secretTf2", toggles[8].transform, "_secretToggle2", toggles[8], "_secretToggleText2", labels[8],
                "_secretTf3", toggles[11].transform, "_secretToggle3", toggles[11], "_secretToggleText3", labels[11]);
        }

        static void Shop()
        {
            var canvas = Ui.Obj("ShopCanvas", null).transform;
            var manager = canvas.gameObject.AddComponent<ShopManager>();
            var money = Ui.Label("HasMoney", canvas);
            var items = new List<ShopItem>();
            foreach (mItemData.eItemKind kind in Enum.GetValues(typeof(mItemData.eItemKind)))
            {
                var go = Ui.Obj(kind.ToString(), canvas);
                var item = go.AddComponent<ShopItem>();
                go.AddComponent<Button>().onClick.AddListener(item.OnPushItem);
                Ui.Set(item, "_itemImage", Ui.Img("ItemImage", go.transform), "_itemName", Ui.Label("ItemName", go.transform),
                    "_itemPrice", Ui.Label("ItemPrice", go.transform), "_soldoutObj", Ui.Label("SoldOut", go.transform, "SOLD OUT").gameObject,
                    "_shopItemKind", kind, "_priceBase", ShopData[(int)kind, 0], "_maxNum", ShopData[(int)kind, 1]);
                items.Add(item);
            }
            Ui.Btn("QuitButton", canvas, manager.OnPushQuitButton);

            var popup = Ui.Obj("BuyPopup", canvas, false);
            var image = Ui.Img("BuyItemImage", popup.transform);
            var name = Ui.Label("BuyItemName", popup.transform);
            var desc = Ui.Label("BuyItemDesc", popup.transform);
            var price = Ui.Label("BuyItemPrice", popup.transform);
            var hasNum = Ui.Label("BuyItemHasNum", popup.transform);
            var hasMoney = Ui.Label("BuyHasMoney", popup.transform);
            var buy = Ui.Btn("BuyButton", popup.transform, manager.OnPushPopupBuy);
            var buyText = Ui.Label("Label", buy.transform, "購入する");
            Ui.Btn("BuyCancelButton", popup.transform, manager.OnPushPopupCancel);

            Ui.Set(manager, "_itemList", items, "_hasMoneyNum", money, "_itemBuyPopup", popup, "_itemBuyPopupImage", image,
                "_itemBuyPopupName", name, "_itemBuyPopupDesc", desc, "_itemBuyPopupPrice", price, "_itemBuyPopupHasNum", hasNum,
                "_itemBuyPopupHasMoneyNum", hasMoney, "_itemBuyPopupBuyButton", buy, "_itemBuyPopupBuyButtonText", buyText);
        }

        static void Library()
        {
            var canvas = Ui.Obj("LibraryCanvas", null).transform;
            var manager = canvas.gameObject.AddComponent<LibraryManager>();
            var openNum = Ui.Label("OpenNum", canvas);
            var page = Ui.Label("Page", canvas);
            var items = new List<LibraryItem>();
            for (int i = 1; i <= 10; i++)
            {
                var go = Ui.Obj("Item" + i, canvas);
                var item = go.AddComponent<LibraryItem>();
                go.AddComponent<Button>().onClick.AddListener(item.OnPushItem);
                Ui.Set(item, "_endingName", Ui.Label("EndingName", go.transform));
                items.Add(item);
            }
            Ui.Btn("PageLeftButton", canvas, manager.OnPushLeftButton);
            Ui.Btn("PageRightButton", canvas, manager.OnPushRightButton);
            Ui.Btn("BackButton", canvas, manager.OnPushCancelButton);
            var mask = Ui.Img("Mask", canvas);
            mask.color = new Color(0f, 0f, 0f, 0f);
            var fade = Ui.Tween<MyTweenUIImageAlpha>(mask.gameObject, 0.3f);
            fade.Target = mask;
            fade.From = 0f;
            fade.To = 0.8f;

            Ui.Set(manager, "_items", items, "_pageText", page, "_openNumText", openNum,
                "_endingPopupPref", Prefabs.EndingPopup(), "_popupParentCanvasTf", Ui.Obj("PopupCanvas", canvas).transform, "_maskTw", fade);
        }
    }
}
