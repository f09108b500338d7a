using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : GameTest
    {
        static void Buy(string item)
        {
            Click(item);
            Click("BuyButton");
        }

        [Fact]
        public void PurchasesTakeThePriceRaiseTheCountAndAreSaved()
        {
            Data.TotalMoney = 1000;
            Click("ShopButton");
            Assert.Contains("所持金:1000", Screen);
            Click("DoubleUp");
            Assert.Contains("価格:300", Screen);
            Assert.Contains("所持数:0", Screen);
            Click("BuyButton");
            Assert.Equal(700, Data.TotalMoney);
            Assert.Equal(1, Data.Items[mItemData.eItemKind.DoubleUp]);
            Assert.Contains("450", Screen);

            Click("ConfigOpen");
            Assert.Equal("BuyButton is not interactable", Session.Click("BuyButton"));
            Click("BuyCancelButton");
            Buy("Cheats");
            Assert.Equal(700 - 100 + 999999, Data.TotalMoney);
            Buy("ConfigOpen");
            Assert.Contains("SOLD OUT", Screen);
            Assert.Equal("ConfigOpen is not interactable", Session.Click("ConfigOpen"));

            Session.Start(PrefsFile);
            Assert.Equal(700 - 100 + 999999 - 1000, Data.TotalMoney);
            Assert.Equal(1, Data.Items[mItemData.eItemKind.ConfigOpen]);
        }

        [Fact]
        public void SecretOpenEnablesTheSecretOutcomes()
        {
            Data.TotalMoney = 100000;
            Click("ShopButton");
            Buy("SecretOpen");
            Assert.Equal("1,1,1,1,1,1,1,1,1,0,1,1,0,1", PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST));
            Buy("SecretOpen");
            Buy("SecretOpen");
            Assert.Equal("1,1,1,1,1,1,1,1,1,1,1,1,1,1", PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST));
            Assert.False(GameDefine.ENDINGCONFIG_DEFALUTLIST[8]);
        }
    }
}
