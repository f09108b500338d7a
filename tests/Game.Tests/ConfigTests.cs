using BrimeLin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ConfigTests : GameTest
    {
        [Fact]
        public void SlidersSetTheVolumesAndOkSavesThem()
        {
            Click("ConfigButton");
            Assert.Contains("10 %", Screen);
            Assert.Null(Player.Session.Slide("SESlider", 0.5f));
            Assert.Equal(0.5f, Sound.Volume_Get(SoundManager.eSoundCategory.Se));
            Assert.Contains("50 %", Screen);
            Click("OKButton");
            Assert.Equal("Title", Host.SceneName);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat(GameDefine.PREFKEY_CONFIG_SEVOL));

            Click("ConfigButton");
            Assert.Null(Player.Session.Slide("BGMSlider", 0.3f));
            Click("CancelButton");
            Wait(0.5f);
            Assert.Contains("タイトルに戻りますか？", Screen);
            Click("LeftButton");
            Assert.Equal("Title", Host.SceneName);
            Assert.Equal(0.1f, PlayerPrefs.GetFloat(GameDefine.PREFKEY_CONFIG_BGMVOL, 0.1f));
            Assert.Equal(0.1f, Sound.Volume_Get(SoundManager.eSoundCategory.Bgm));
        }

        [Fact]
        public void DeleteDataStartsANewSave()
        {
            Data.TotalMoney = 500;
            Data.Items[mItemData.eItemKind.ConfigOpen] = 1;
            PlayerPrefs.SetFloat(GameDefine.PREFKEY_CONFIG_SEVOL, 0.5f);
            Click("ConfigButton");
            Assert.Contains("50 %", Screen);
            Assert.Contains("[RouletteConfigButton]", Screen);
            Click("DeleteDataButton");
            Wait(0.5f);
            Click("LeftButton");
            Wait(0.5f);
            Assert.Contains("セーブデータを削除しました。", Screen);
            Click("OneButton");
            Wait(0.5f);
            Assert.DoesNotContain("セーブデータ", Screen);
            Assert.Equal(0, Data.TotalMoney);
            Assert.Equal("0", PlayerPrefs.GetString("UserSaveDataMoney"));
            Assert.DoesNotContain("50 %", Screen);
            Assert.Contains("10 %", Screen);
            Assert.DoesNotContain("[RouletteConfigButton]", Screen);
        }

        [Fact]
        public void RouletteTogglesSaveWhatMainGameDraws()
        {
            Data.Items[mItemData.eItemKind.ConfigOpen] = 1;
            Data.OpenEndings[999] = true;
            Click("ConfigButton");
            Click("RouletteConfigButton");
            Assert.Contains("[ ] Toggle7 (disabled)", Screen);
            Assert.Contains("[x] Toggle2", Screen);
            Click("Toggle2");
            Click("CancelButton");
            Wait(0.5f);
            Assert.Contains("戻りますか？", Screen);
            Click("LeftButton");
            Assert.Contains("[RouletteConfigButton]", Screen);
            Assert.True(GameDefine.ENDINGCONFIG_DEFALUTLIST[3]);
            Assert.Equal("", PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST));

            Click("RouletteConfigButton");
            Click("AllEnableButton");
            Click("OKButton");
            Assert.Equal("1,1,1,1,1,1,1,1,0,0,1,1,0,1", PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST));
            Click("RouletteConfigButton");
            Click("AllDisableButton");
            Click("Toggle2");
            Click("OKButton");
            Assert.Equal(0, PlayerPrefs.GetInt(GameDefine.PREFKEY_CONFIG_HIT));
            Click("CancelButton");
            Click("StartButton");
            Assert.Contains("(Sprites/Chara/c200)", Spin());
        }
    }
}
