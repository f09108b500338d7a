using System.Collections.Generic;
using BrimeLin.MyUtility;
using Xunit;

namespace Game.Tests
{
    public class RuleTests : GameTest
    {
        [Fact]
        public void LotProbListDrawsByWeight()
        {
            for (int i = 0; i < 50; i++) Assert.Equal(2, Utility.LotProbList(new List<int> { 0, 0, 5, 0 }));
        }

        [Fact]
        public void EveryReachableMorphHasAnEnding()
        {
            var status = new GameDefine.MorphStatus();
            foreach (GameDefine.eStatus_1 s1 in System.Enum.GetValues(typeof(GameDefine.eStatus_1)))
                foreach (GameDefine.eStatus_2 s2 in System.Enum.GetValues(typeof(GameDefine.eStatus_2)))
                    foreach (GameDefine.eStatus_3 s3 in System.Enum.GetValues(typeof(GameDefine.eStatus_3)))
                    {
                        // MindChange is never drawn for a human.
                        if (s1 == GameDefine.eStatus_1.Human && s3 == GameDefine.eStatus_3.MindChange) continue;
                        status.status_1 = s1;
                        status.status_2 = s2;
                        status.status_3 = s3;
                        Assert.NotNull(EndingDataManager.GetEndingData(status));
                    }
            status.status_1 = GameDefine.eStatus_1.Dog;
            status.status_2 = GameDefine.eStatus_2.None;
            status.status_3 = GameDefine.eStatus_3.None;
            Assert.Equal("ED.011 抗えない本能", EndingDataManager.GetEndingData(status).Title);
            Assert.Equal("Sprites/Chara/c200", EndingDataManager.GetEndingData(status).ImageName);
        }

        [Fact]
        public void AnIdWithNoEntryGivesNull()
        {
            Assert.Null(EndingDataManager.GetEndingData(1));
            Assert.Contains("[Error] [EndingData]ID不正: 00001", Log);
        }
    }
}
