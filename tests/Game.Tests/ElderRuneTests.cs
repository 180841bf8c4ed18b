using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The elder's booster picker and requirement rows, the runes' goods in a totem draw, the rune
    /// list of each slot and the goods tips' descriptions, through the host against the server
    /// stand-in.
    /// </summary>
    public class ElderRuneTests : IDisposable
    {
        /// <summary>
        /// Paths are built by appending to these prefixes; Books takes the slot number, so Books +
        /// "1" names Item_CBook1.
        /// </summary>
        const string Elder = "_UIRoot/UIElderScrolls";
        const string SkillUp = Elder + "/UIElderSkillUP";
        const string Books = SkillUp + "/ObjUpGood/Pan/Grid/Item_CBook";

        ServerRun game;

        /// <summary>
        /// Every test calls this first, since Dispose uses the field and throws if it was never
        /// set.
        /// </summary>
        void NewRole(Func<string, string> config) => game = new ServerRun(config);

        /// <summary>
        /// The missing booster is tapped first and must only open the no-goods tip. The owned one
        /// is tapped after that tip is closed, and the odds label is read before the upgrade is
        /// sent.
        /// </summary>
        IEnumerable<string> PickBoosters()
        {
            yield return "click _UIRoot/UILeft/Quest/PlotInfo";
            yield return "click " + Elder + "/UIElderBaseSkill/Btn_UpSkill";
            yield return "click " + SkillUp + "/ItemEGoods";
            yield return "frames 2";
            yield return "click " + Books + "1";
            yield return "show _UIRoot/UINoGoodTIp";
            yield return "click _UIRoot/UINoGoodTIp/Btn_Close";
            yield return "click " + Books + "2";
            yield return "show " + SkillUp + "/LabSusccesRatio";
            yield return "click " + SkillUp + "/Btn_Up";
            // The upgrade request is looked for in the log only after these commands have run.
            foreach (string c in ServerRun.Wait())
                yield return c;
        }

        [Fact]
        public void TheOwnedBoosterPickedRaisesTheOddsAndIsSentTheMissingOneTipsItsGoods()
        {
            // Branch 101 at level 2: level 3 offers the small charm (missing) and the great one.
            NewRole(c => c.Replace("<Level>1</Level>", "<Level>30</Level>")
                .Replace("<Amount Type=\"EML_LILIAN\">100</Amount>", "<Amount Type=\"EML_LILIAN\">600</Amount>")
                .Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"7\" OrgName=\"elder_charm_02\" Amount=\"1\" /></Bag>")
                .Replace("<Enchant Elder=\"1\" ID=\"101\" Lv=\"1\" />", "<Enchant Elder=\"1\" ID=\"101\" Lv=\"2\" />"));
            string output = game.Play(PickBoosters);
            // The [00ff00] ... [-] tags colour the name; the tip names the missing booster, not
            // the owned one.
            Assert.Equal("LabName [UILabel text=\"[00ff00]" + game.Text(530217) + "[-]\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UINoGoodTIp"), "LabName"));
            Assert.Equal("LabSusccesRatio [UILabel text=\"" + string.Format(game.Text(501045), 100) + "\"]",
                GameRun.Part(GameRun.Shown(output, "show " + SkillUp + "/LabSusccesRatio"), "LabSusccesRatio"));
            // The request carries the owned booster's id; the missing one tapped first must not be
            // sent.
            Assert.True(game.Logged("MSGC2S_ELDER_POTENLEVELUP {cmd=1011, msgtype=0, nElderID=1, nPotenID=101, nStuffID=61003}"));
        }

        IEnumerable<string> TapRequirement()
        {
            yield return "show _UIRoot/UILeft/Quest";
            yield return "click _UIRoot/UILeft/Quest/PlotInfo";
            yield return "click " + Elder + "/UIElderBaseSkill/Btn_FightBoss";
            yield return "click _UIRoot/UIElderNotReachPro/Grid/Item_ElderPNR1/LabInfo";
            yield return "frames 2";
            yield return "show _UIRoot/UIGoodTip";
        }

        [Fact]
        public void TheElderQuestInProgressShowsItsChapterNotARowAndARequirementRowsGoodsNameOpensItsTip()
        {
            NewRole(c => c.Replace("<Elder>1</Elder>", string.Empty)
                .Replace("<Quests>", "<Quests><Quest><groupID>30</groupID><questID>3001</questID><state>3</state></Quest>"));
            string output = game.Play(TapRequirement);
            // The elder quest is the chapter (its elder's scroll, 4 of 5 groups before it), not a
            // quest row; the four rows are the main, bounty, branch and job quests.
            Assert.DoesNotContain("Not find this id string", output);
            string quests = GameRun.Shown(output, "show _UIRoot/UILeft/Quest");
            // Four quest rows split the text into five pieces.
            Assert.Equal(5, quests.Split("[Item_questLeft]").Length);
            Assert.DoesNotContain("_30_3001", quests);
            // 4 of 5 groups gives 4 / 5 = 80%.
            Assert.Equal("Reduced_value [UILabel text=\"80%\"]", GameRun.Part(quests, "Reduced_value"));
            Assert.Contains("Lab_Name [UILabel text=\"[00a2ff]" + game.Text(300002) + "[-]\"]", GameRun.Shown(output, "show _UIRoot/UIGoodTip"));
        }

        IEnumerable<string> DrawRunes()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Lottery";
            yield return "click _UIRoot/UILottery/BtnList/BtnTotemLoterry";
            yield return "click _UIRoot/UILottery/ObjTotem/Item_Lottery2/Btn_Ten";
            foreach (string c in game.WaitFor("MSGC2S_RUNE_LOTTERY"))
                yield return c;
            List<string> runes = new List<string>();
            // i % 2 alternates rune ids 60001 and 60002, five of each, which the two five-card
            // counts below rely on.
            for (int i = 0; i < 10; i++)
                runes.Add("{runeid=" + (60001 + i % 2) + ", count=1}");
            foreach (string c in game.Send("send MSGS2C_TOTEM_LOTTERY suipian=5 rewar=[" + string.Join(", ", runes) + "]"))
                yield return c;
            yield return "frames 200";
            yield return "show _UIRoot/UILottery/UIGoods/GoodsList";
        }

        [Fact]
        public void ATotemDrawsCardsShowTheirRunesNames()
        {
            NewRole(c => c.Replace("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">1000</Amount>"));
            string[] cards = GameRun.Shown(game.Play(DrawRunes), "show _UIRoot/UILottery/UIGoods/GoodsList").Split("[Item_lotteryReward]");
            // Ten cards split the text into eleven pieces, the first being the text before any
            // card.
            Assert.Equal(11, cards.Length);
            // The two runes' names differ in colour as well as text: white for one, green for the
            // other.
            Assert.Equal(5, Array.FindAll(cards, c => c.Contains("Lab_Name [UILabel text=\"[ffffff]" + game.Text(501567) + "[-]\"]")).Length);
            Assert.Equal(5, Array.FindAll(cards, c => c.Contains("Lab_Name [UILabel text=\"[00ff00]" + game.Text(501568) + "[-]\"]")).Length);
        }

        const string Totem = "_UIRoot/UITotem";

        IEnumerable<string> ListSlots()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Totem";
            yield return "frames 3";
            // Slot 2 is opened first so a list already exists when slot 1 is tapped; the
            // assertions then catch a list not built again for slot 1.
            yield return "click " + Totem + "/UIMyTotemInfo/Item_Pos2";
            yield return "frames 2";
            yield return "click " + Totem + "/UIMyTotemInfo/Item_Pos1";
            yield return "frames 2";
            yield return "show " + Totem + "/TotemList";
        }

        [Fact]
        public void TheRuneListOpenOnOneSlotIsBuiltAgainForTheNextSlotTapped()
        {
            NewRole(null);
            string list = GameRun.Shown(game.Play(ListSlots), "show " + Totem + "/TotemList");
            // Slot 1 holds rune 1 (of Might): its list offers the other rune and the take-off.
            Assert.Equal("Btn_BackMI [UIButton]", GameRun.Part(list, "Btn_BackMI"));
            // Only one rune row is shown for slot 1.
            Assert.Equal("Item_Totem2 (hidden)", GameRun.Part(list, "Item_Totem2"));
        }

        IEnumerable<string> PotionTip()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 20";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Package";
            yield return "frames 2";
            yield return "click _UIRoot/UIRolePackage/Grid/Item_Good1";
            yield return "frames 2";
            yield return "show _UIRoot/UIGoodTip/objNormal";
        }

        [Fact]
        public void AGoodsTipShowsTheGoodsDescription()
        {
            NewRole(c => c.Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"1\" OrgName=\"hp_potion\" Amount=\"5\" /></Bag>"));
            string output = game.Play(PotionTip);
            Assert.Equal("Lab_Desc [UILabel text=\"" + game.Text(920405) + "\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIGoodTip/objNormal"), "Lab_Desc"));
            // The not-found message anywhere in the output would mean some text id on the tip did
            // not resolve.
            Assert.DoesNotContain("Not find this id string", output);
        }

        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, so each run is
        /// disposed once.
        /// </summary>
        public void Dispose()
        {
            game.Dispose();
        }
    }
}
