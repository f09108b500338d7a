using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LibraryTests : GameTest
    {
        [Fact]
        public void PagesWrapAndLockedItemsGiveMaskedHints()
        {
            Data.OpenEndings[0] = true;
            Click("LibraryButton");
            Assert.Contains("解放: 1/47", Screen);
            Assert.Contains("P.1/5", Screen);
            Click("PageLeftButton");
            Assert.Contains("P.5/5", Screen);
            Click("PageRightButton");
            Assert.Contains("P.1/5", Screen);
            for (int page = 1; page < 4; page++) Click("PageRightButton");
            Assert.Contains("P.4/5", Screen);
            Assert.Contains("ED.??? ???????", Screen);

            Click("Item6");
            Wait(0.5f);
            Assert.Contains("ヒント", Screen);
            Assert.DoesNotContain("シャチ", Screen);
            Click("OneButton");
            Wait(0.5f);
            Assert.DoesNotContain("ヒント", Screen);
        }

        [Fact]
        public void AnOpenedItemReplaysItsEnding()
        {
            Data.OpenEndings[0] = true;
            Click("LibraryButton");
            Assert.Contains("ED.001 ホワイトキック", Screen);
            Click("Item2");
            Wait(0.5f);
            Assert.Contains("このエンディングを見ますか？", Screen);
            Click("LeftButton");
            Wait(1f);
            Click("EndingSkip");
            Wait(3f);
            Assert.Contains("うさぎはぶつぶつと呟きながら去っていった。", Screen);
            Click("EndingButton");
            Wait(1f);
            Assert.DoesNotContain("[EndingButton]", Screen);
            Click("PageRightButton");
            Assert.Contains("P.2/5", Screen);
        }

        [Fact]
        public void OpenLibraryOpensAllButTheLockedSecretTiers()
        {
            Data.Items[mItemData.eItemKind.OpenLibrary] = 1;
            Click("LibraryButton");
            Assert.Contains("解放: 35/47", Screen);
            Assert.Contains("ED.004 ファッションリーダー", Screen);
            for (int page = 1; page < 4; page++) Click("PageRightButton");
            Assert.Contains("ED.??? ???????", Screen);
            Assert.Contains("ED.034 金庫の主", Screen);
        }
    }
}
