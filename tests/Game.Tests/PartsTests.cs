using System.Linq;
using BrimeLin;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    public class PartsTests : GameTest
    {
        static PopupManager Popups => PopupManager.Instance;

        [Fact]
        public void DialogsShowTheirButtonsAndCloseOnlyWhenReady()
        {
            var cases = new (PopupManager.eDialogType type, string shown)[]
            {
                (PopupManager.eDialogType.NoBtn, "[CloseButton]"),
                (PopupManager.eDialogType.One_OkBtn, "[OneButton]\n  OK"),
                (PopupManager.eDialogType.One_YesBtn, "[OneButton]\n  Yes"),
                (PopupManager.eDialogType.One_CloseBtn, "[OneButton]\n  閉じる"),
                (PopupManager.eDialogType.One_CancelBtn, "[OneButton]\n  Cancel"),
                (PopupManager.eDialogType.Custom_OneBtn, "[OneButton]\n  A"),
                (PopupManager.eDialogType.Two_OkCancelBtn, "[LeftButton]\n  OK\n  [RightButton]\n  Cancel"),
                (PopupManager.eDialogType.Two_YesNoBtn, "[LeftButton]\n  Yes\n  [RightButton]\n  No"),
                (PopupManager.eDialogType.Custom_TwoBtn, "[LeftButton]\n  A\n  [RightButton]\n  B"),
            };
            foreach (var (type, shown) in cases)
            {
                var dialog = Popups.OpenCommonDialog(type, "T", "D", null, null, "A", "B");
                Wait(0.5f);
                Assert.Contains("  T\n  D\n  [CloseButton]\n", Screen);
                Assert.Contains(shown, Screen);
                Assert.Equal(type == PopupManager.eDialogType.NoBtn, !Screen.Contains("[OneButton]") && !Screen.Contains("[LeftButton]"));
                Popups.CloseTopPopup();
                Wait(0.5f);
                Assert.True(dialog == null);
            }

            int pushed = 0;
            var first = Popups.OpenCommonDialog(PopupManager.eDialogType.One_OkBtn, "first", "", () => pushed++, null);
            var second = Popups.OpenCommonDialog(PopupManager.eDialogType.NoBtn, "second", "", null, null);
            Assert.Same(second, Popups.GetTopPopup());
            Popups.CloseTopPopup();
            Wait(0.5f);
            Assert.Contains("[Warning] [Popup]操作無効中に閉じるボタン押下", Log);
            Assert.False(second == null);
            Popups.CloseTopPopup();
            Wait(0.5f);
            Assert.True(second == null);
            Assert.Same(first, Popups.GetTopPopup());
            Click("OneButton");
            Assert.Equal(1, pushed);
        }

        class FramePopup : CmnPopupBase
        {
            public GameObject Frame { set { _frameObj = value; } }
        }

        [Fact]
        public void PopupsWithOneTweenOrNoneOpenAndClose()
        {
            foreach (int tweens in new[] { 0, 1 })
            {
                var prefab = Host.NewPrefab("Popup");
                var frame = new GameObject("Frame");
                frame.transform.SetParent(prefab.transform);
                for (int i = 0; i < tweens; i++) frame.AddComponent<MyTweenScale>().OnFinished = new UnityEvent();
                prefab.AddComponent<FramePopup>().Frame = frame;
                var popup = Object.Instantiate(prefab, null).GetComponent<FramePopup>();
                popup.Open();
                Wait(1.1f);
                Assert.True(popup.IsInteract());
                popup.Close();
                Wait(0.1f);
                Assert.True(popup == null);
            }
            Assert.DoesNotContain("[Error]", Log);
        }

        [Fact]
        public void BgmSwitchesAndKeepsTheCurrentTrack()
        {
            var bgm = Sound.gameObject.GetComponents<AudioSource>().Take(2).ToArray();
            Assert.True(bgm[0].isPlaying);
            Sound.BGM_Stop();
            Sound.Volume_Set(SoundManager.eSoundCategory.Bgm, 1f);
            Sound.BGM_Play(eSoundBgmKind.MainBgm01, true, SoundManager.eBgmSwitchType.CrossFade);
            Assert.True(bgm[0].isPlaying);
            Assert.Equal(0f, bgm[0].volume);
            Wait(0.3f);
            Sound.BGM_Play(eSoundBgmKind.MainBgm01, true, SoundManager.eBgmSwitchType.Stop);
            Assert.InRange(bgm[0].volume, 0.05f, 0.95f);
            Wait(3f);
            Assert.Equal(1f, bgm[0].volume, 2);

            Sound.BGM_Stop();
            Assert.False(bgm[0].isPlaying);
            Sound.BGM_Play(eSoundBgmKind.MainBgm01, true, SoundManager.eBgmSwitchType.Fade);
            Wait(1f);
            Assert.False(bgm[0].isPlaying);
            Wait(1.5f);
            Assert.True(bgm[0].isPlaying);
            Wait(3f);
            Assert.Equal(1f, bgm[0].volume, 2);

            Sound.BGM_Stop();
            Sound.BGM_Play(eSoundBgmKind.MainBgm01, true, SoundManager.eBgmSwitchType.Fade);
            Sound.BGM_Pause();
            Wait(2.5f);
            Sound.BGM_Resume();
            Wait(0.1f);
            Assert.True(bgm[0].isPlaying);

            Sound.BGM_Stop();
            Sound.BGM_Play(eSoundBgmKind.MainBgm01, true, SoundManager.eBgmSwitchType.Stop);
            Assert.True(bgm[0].isPlaying);
            Assert.False(bgm[1].isPlaying);
        }

        [Fact]
        public void BgmCallsAndMuteAllWorkBeforeAnyMusicAndHoldForIt()
        {
            Host.Reset();
            Sound.BGM_Pause();
            Sound.BGM_Resume();
            Sound.BGM_Fade(0.5f);
            SoundManager.Sound_MuteMaster();
            var sources = Sound.gameObject.GetComponents<AudioSource>();
            Assert.All(sources, s => Assert.True(s.mute));
            Sound.BGM_Play(eSoundBgmKind.MainBgm01, true, SoundManager.eBgmSwitchType.CrossFade);
            Assert.All(sources, s => Assert.True(s.mute));
            SoundManager.Sound_UnMuteMaster();
            Assert.All(sources, s => Assert.False(s.mute));
        }

        [Fact]
        public void SoundEffectsShareEightChannelsAndVolumesStayInRange()
        {
            var se = Sound.gameObject.GetComponents<AudioSource>().Skip(2).Take(8).ToArray();
            for (int i = 0; i < 9; i++) Sound.SE_Play(eSoundSeKind.SeDon, false);
            Assert.All(se, s => Assert.True(s.isPlaying));
            Assert.Contains("SE再生上限(SeDon)", Log);
            Wait(0.2f);
            Assert.All(se, s => Assert.False(s.isPlaying));
            Sound.SE_Play(eSoundSeKind.SeMoney, false);
            Assert.True(se[0].isPlaying);

            Sound.Volume_Set(SoundManager.eSoundCategory.Se, 1.5f);
            Assert.Equal(1f, Sound.Volume_Get(SoundManager.eSoundCategory.Se));
            Sound.Volume_Set(SoundManager.eSoundCategory.Bgm, -1f);
            Assert.Equal(0f, Sound.Volume_Get(SoundManager.eSoundCategory.Bgm));
        }

        [Fact]
        public void TweensEndAtTheirTargetOrKeepGoing()
        {
            var tween = new GameObject("Tween").AddComponent<MyTweenScale>();
            tween.OnFinished = new UnityEvent();
            int finished = 0;
            tween.OnFinished.AddListener(() => finished++);
            tween.Duration = 1f;
            tween.From = Vector3.zero;
            tween.To = new Vector3(2f, 2f, 2f);
            tween.Play();
            Wait(0.5f);
            Assert.InRange(tween.transform.localScale.x, 0.8f, 1.2f);
            Wait(0.6f);
            Assert.Equal(2f, tween.transform.localScale.x);
            Assert.Equal(1, finished);
            Assert.False(tween.IsPlay);

            tween.PlayReverse();
            Wait(1.1f);
            Assert.Equal(0f, tween.transform.localScale.x);
            Assert.Equal(2, finished);

            tween.Play();
            Wait(0.5f);
            tween.Play();
            Wait(0.3f);
            Assert.True(tween.IsPlay);
            Assert.Equal(2, finished);
            Wait(0.3f);
            Assert.Equal(3, finished);
            Assert.Equal(2f, tween.transform.localScale.x);

            foreach (var loop in new[] { MyTween_Base.eLoopType.Loop, MyTween_Base.eLoopType.Pingpong })
            {
                tween.LoopType = loop;
                tween.Play();
                Wait(3.5f);
                Assert.True(tween.IsPlay);
                Assert.Equal(3, finished);
                tween.Stop();
            }
        }

        [Fact]
        public void SaveDataSurvivesAFreshLoadInItsFormat()
        {
            Assert.All(Data.Items.Values, count => Assert.Equal(0, count));
            Data.TotalMoney = 1234;
            Data.Items[mItemData.eItemKind.Cheats] = 2;
            Data.OpenEndings[200] = true;
            UserDataManager.Instance.SaveUserData();
            Assert.Equal("1234", PlayerPrefs.GetString("UserSaveDataMoney"));
            Assert.Equal("0,0_1,0_2,0_3,0_4,0_5,2", PlayerPrefs.GetString("UserSaveDataItems"));
            Assert.Equal("200,1", PlayerPrefs.GetString("UserSaveDataEndings"));

            Player.Session.Start(PrefsFile);
            Assert.Equal(1234, Data.TotalMoney);
            Assert.Equal(2, Data.Items[mItemData.eItemKind.Cheats]);
            Assert.True(Data.OpenEndings[200]);
        }
    }
}
