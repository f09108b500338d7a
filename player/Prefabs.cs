// Part of the stand-in for Unity's player (the host), written for this project.
// The prefabs the game loads or holds, built in code.
using BrimeLin;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    static class Prefabs
    {
        public static void Register()
        {
            Host.RegisterPrefab("Prefabs/Popup/CommonPopupCanvas", Host.NewPrefab("CommonPopupCanvas"));
            Host.RegisterPrefab("Prefabs/Popup/CommonDialogPopupPrefab", Dialog());
            Host.RegisterPrefab("Effects/Effect_000", Host.NewPrefab("Effect_000"));
            Host.RegisterPrefab("Effects/Effect_001", Host.NewPrefab("Effect_001"));
        }

        static GameObject Dialog()
        {
            var root = Host.NewPrefab("CommonDialogPopup");
            var dialog = root.AddComponent<CommonDialogPopup>();
            var frame = Ui.Obj("Frame", root.transform);
            var open = Ui.Tween<MyTweenScale>(frame, 0.2f);
            open.From = Vector3.zero;
            open.To = Vector3.one;
            var close = Ui.Tween<MyTweenScale>(frame, 0.2f);
            close.From = Vector3.one;
            close.To = Vector3.zero;
            var title = Ui.Label("Title", frame.transform);
            var contents = Ui.Obj("Contents", frame.transform);
            var desc = Ui.Label("Desc", contents.transform);
            var closeButton = Ui.Btn("CloseButton", frame.transform, null);
            closeButton.onClick.AddListener(() => dialog.OnPushCloseBtn(closeButton.gameObject));
            var one = Ui.Obj("OneButtonGroup", frame.transform, false);
            var oneButton = Ui.Btn("OneButton", one.transform, null);
            var two = Ui.Obj("TwoButtonGroup", frame.transform, false);
            var left = Ui.Btn("LeftButton", two.transform, null);
            var right = Ui.Btn("RightButton", two.transform, null);
            Ui.Set(dialog, "_titleTxt", title, "_closeBtn", closeButton, "_frameObj", frame, "_contentsObj", contents,
                "_descTxt", desc, "_oneBtnObj", one, "_oneBtn", oneButton, "_oneBtnTxt", Ui.Label("Label", oneButton.transform),
                "_twoBtnObj", two, "_twoBtn_Left", left, "_twoBtn_Right", right,
                "_twoBtn_LeftTxt", Ui.Label("Label", left.transform), "_twoBtn_RightTxt", Ui.Label("Label", right.transform));
            return root;
        }

        // Held in the fields of Title, MainGame and Library.
        public static GameObject EndingPopup()
        {
            var root = Host.NewPrefab("EndingPopup");
            var popup = root.AddComponent<EndingPopup>();
            var background = Ui.Img("Background", root.transform);
            background.color = new Color(0f, 0f, 0f, 0f);
            var fade = Ui.Tween<MyTweenUIImageAlpha>(background.gameObject, 0.5f);
            fade.Target = background;
            fade.From = 0f;
            fade.To = 0.8f;
            var chara = Ui.Img("EndingChara", root.transform);
            var title = Ui.Label("EndingTitle", root.transform);
            var scroll = Ui.Add<ScrollRect>("EndingScroll", root.transform);
            var text = Ui.Label("EndingText", scroll.transform);
            var prologueTitle = Ui.Label("PrologueTitle", root.transform, "プロローグ");
            var buttons = Ui.Obj("EndingButtons", root.transform);
            var button = Ui.Btn("EndingButton", buttons.transform, popup.OnPushButton);
            var mask = Ui.Btn("EndingSkip", root.transform, popup.OnPushEndingSkip);
            Ui.Set(popup, "_endingPopupBgTw", fade, "_endingTitleTxt", title, "_endingTextTxt", text, "_endingTextScrl", scroll,
                "_endingChara", chara, "_endingPopupButtonsObj", buttons, "_buttonTxt", Ui.Label("Label", button.transform),
                "_endingMask", mask.gameObject, "_prolougeTitleTxt", prologueTitle);
            return root;
        }

        public static GameObject BoardPart()
        {
            var part = Host.NewPrefab("BoardPart");
            part.AddComponent<Image>();
            return part;
        }
    }
}
