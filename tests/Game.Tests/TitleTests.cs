using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : GameTest
    {
        [Fact]
        public void FirstStartShowsThePrologueOnceThenOpensMainGame()
        {
            Click("StartButton");
            Assert.Contains("999,1", PlayerPrefs.GetString("UserSaveDataEndings"));
            Wait(4f);
            Assert.Contains("これが噂の小屋？", Screen);
            Assert.DoesNotContain("こうして私は", Screen);
            Assert.DoesNotContain("<wait", Screen);
            Wait(40f);
            Assert.Contains("こうして私は『楽しい』ショーに出演することになった…", Screen);
            Assert.DoesNotContain("<wait", Screen);
            Click("EndingButton");
            Assert.Equal("MainGame", Host.SceneName);

            Session.Start(PrefsFile);
            Click("StartButton");
            Assert.Equal("MainGame", Host.SceneName);
            Assert.DoesNotContain("[Error]", Log);
        }

        [Fact]
        public void EndAsksFirstAndCancelGivesTheButtonsBack()
        {
            Click("EndButton");
            Wait(0.5f);
            Assert.Contains("ゲームを終了しますか？", Screen);
            Click("RightButton");
            Wait(0.5f);
            Assert.DoesNotContain("ゲームを終了しますか？", Screen);
            Click("ShopButton");
            Assert.Equal("Shop", Host.SceneName);

            Click("QuitButton");
            Click("EndButton");
            Wait(0.5f);
            Assert.False(Host.QuitRequested);
            Click("LeftButton");
            Assert.True(Host.QuitRequested);
        }
    }
}
