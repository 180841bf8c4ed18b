using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The genie window with its pets and genie pages, the totem's runes, the lottery and the
    /// elders, through the host against the server stand-in.
    /// </summary>
    public class PetTotemTests : IDisposable
    {
        const string Genie = "_UIRoot/UIGenie";
        const string Pet = Genie + "/UIPet";

        /// <summary>
        /// This is not readonly because NewRole swaps in a new run; Dispose ends whichever run is
        /// current.
        /// </summary>
        ServerRun game = new ServerRun();

        /// <summary>
        /// Starts the server anew with its servers.xml changed (the new role's state).
        /// </summary>
        void NewRole(Func<string, string> config)
        {
            // The old run is disposed before the new one is built.
            game.Dispose();
            game = new ServerRun(config);
        }

        IEnumerable<string> Send(string command) => game.Send(command);

        static string Part(string output, string command, string name) => GameRun.Part(GameRun.Shown(output, command), name);

        IEnumerable<string> OpenGenie()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Pet";
            yield return "frames 3";
        }

        IEnumerable<string> PickPets()
        {
            foreach (string c in Send("send MSGS2C_PET_INFO id=7 index=1 level=3 quality=2 star=1 exp=30 maxexp=120 skills=1 skilllvs=1 fight=1"))
                yield return c;
            foreach (string c in Send("send MSGS2C_PET_INFO id=8 index=1 level=5 quality=2 star=2 skills=1 skilllvs=2"))
                yield return c;
            foreach (string c in OpenGenie())
                yield return c;
            yield return "show " + Pet + "/UIMyPetList";
            // Item_Pet2 is the second pet sent, id 8 at level 5, which is why the detail shows
            // LV.5.
            yield return "click " + Pet + "/UIMyPetList/Panel_Pet/wrap/Item_Pet2";
            yield return "click " + Pet + "/UIMyPetInfo/Item_PetSkill1";
            yield return "frames 3";
            yield return "show " + Pet + "/UIMyPetInfo";
        }

        [Fact]
        public void BtnPetOpensTheGenieWindowListingThePetsSentAndPickingOneShowsItsDetailAndSkill()
        {
            string output = game.Play(PickPets);
            string list = GameRun.Shown(output, "show " + Pet + "/UIMyPetList");
            Assert.Equal("Lab_LV [UILabel text=\"LV.3\"]", GameRun.Part(list, "Lab_LV"));
            Assert.Contains("Lab_LV [UILabel text=\"LV.5\"]", list);
            // Two pets fill two items, so the third item is hidden.
            Assert.Equal("Item_Pet3 (hidden)", GameRun.Part(list, "Item_Pet3"));

            string info = GameRun.Shown(output, "show " + Pet + "/UIMyPetInfo");
            Assert.Equal("Lab_LV [UILabel text=\"LV.5\"]", GameRun.Part(info, "Lab_LV"));
            // star=2 shows as 0.4 on the star slider.
            Assert.Equal("sli_Star [UISlider value=0.4]", GameRun.Part(info, "sli_Star"));
            Assert.Equal("UISkillDesc [UIPetSkillDesc]", GameRun.Part(info, "UISkillDesc"));
            Assert.Equal("Lab_CDesc [UILabel text=\"" + string.Format(game.Text(501903), "35") + "\"]", GameRun.Part(info, "Lab_CDesc"));
        }

        IEnumerable<string> EvolveGenie()
        {
            foreach (string c in OpenGenie())
                yield return c;
            yield return "click " + Genie + "/Tab_GenieUp";
            yield return "frames 3";
            yield return "show " + Genie + "/UIGenieUp";
            yield return "click " + Genie + "/Tab_GenieEvo";
            yield return "click " + Genie + "/UIGenieEvolution/Btn_JH";
            foreach (string c in game.WaitFor("MSGC2S_PET_EVOLUTION"))
                yield return c;
            foreach (string c in Send("send MSGS2C_PET_EVOLUTION nEvoID=1 nLevel=2 nEvoExp=50"))
                yield return c;
            yield return "show " + Genie + "/UIGenieEvolution";
        }

        [Fact]
        public void TheGenieShowsItsLevelAndAnEvolutionSentShowsTheFormsNewLevelOnItsReply()
        {
            string output = game.Play(EvolveGenie);
            string up = GameRun.Shown(output, "show " + Genie + "/UIGenieUp");
            Assert.Equal("Label_LV [UILabel text=\"Lv.1\"]", GameRun.Part(up, "Label_LV"));
            Assert.Equal("LabUpExp [UILabel text=\"40/100\"]", GameRun.Part(up, "LabUpExp"));
            // WaitFor in EvolveGenie holds the evolution reply until this request is logged.
            Assert.True(game.Logged("MSGC2S_PET_EVOLUTION {cmd=1041, msgtype=0, nEvoID=1}"));

            string evo = GameRun.Shown(output, "show " + Genie + "/UIGenieEvolution");
            Assert.Equal("Lab_CurStage [UILabel text=\"2\"]", GameRun.Part(evo, "Lab_CurStage"));
            // The reply's nEvoExp=50 shows in red against 200 at level 2.
            Assert.Equal("LabUpExp [UILabel text=\"[ff0000]50[-]/200\"]", GameRun.Part(evo, "LabUpExp"));
            Assert.Equal("Effeve_EveUp [playing]", GameRun.Part(evo, "Effeve_EveUp"));
        }

        IEnumerable<string> UnlockAndUseForm()
        {
            foreach (string c in OpenGenie())
                yield return c;
            yield return "click " + Genie + "/Tab_GenieEvo";
            yield return "click " + Genie + "/UIGenieEvolution/Panels/Item_Genie_2";
            yield return "frames 2";
            yield return "click " + Genie + "/UIGenieEvolution/Btn_JS";
            foreach (string c in game.WaitFor("MSGC2S_PET_EVOUNLOCK"))
                yield return c;
            foreach (string c in Send("send MSGS2C_PET_EVOUNLOCK nEvoID=2"))
                yield return c;
            yield return "click " + Genie + "/UIGenieEvolution/Btn_SetUseModel";
            foreach (string c in game.WaitFor("MSGC2S_PET_CHANGE_EVO"))
                yield return c;
            foreach (string c in Send("send MSGS2C_PET_CHANGE_EVO nModelID=2"))
                yield return c;
            yield return "show " + Genie + "/UIGenieEvolution/Panels/Item_Genie_2";
            yield return "click " + Genie + "/Tab_GenieUp";
            yield return "show " + Genie + "/UIGenieUp";
        }

        [Fact]
        public void AFormUnlockedOnItsReplyCanBeMadeTheGeniesShownForm()
        {
            // For this test the role's state starts form 1 at level 3 instead of 1.
            NewRole(c => c.Replace("<Evo ID=\"1\" Lv=\"1\" />", "<Evo ID=\"1\" Lv=\"3\" />"));
            string output = game.Play(UnlockAndUseForm);
            Assert.True(game.Logged("MSGC2S_PET_EVOUNLOCK {cmd=1042, msgtype=0, nEvoID=2}"));
            Assert.True(game.Logged("MSGC2S_PET_CHANGE_EVO {cmd=1040, msgtype=0, nModelID=2}"));
            Assert.Equal("Lab_State [UILabel text=\"" + game.Text(501404) + "\"]", Part(output, "show " + Genie + "/UIGenieEvolution/Panels/Item_Genie_2", "Lab_State"));
            Assert.Equal("Label_Name [UILabel text=\"" + game.Text(501431) + "\"]", Part(output, "show " + Genie + "/UIGenieUp", "Label_Name"));
        }

        const string Totem = "_UIRoot/UITotem";

        IEnumerable<string> OpenTotem()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Totem";
            yield return "frames 3";
        }

        IEnumerable<string> UpgradeRune()
        {
            foreach (string c in OpenTotem())
                yield return c;
            yield return "click " + Totem + "/UIMyTotemInfo/Item_Pos8";
            yield return "frames 2";
            yield return "show _UIRoot/UIBottomTip";
            yield return "click " + Totem + "/UIMyTotemInfo/Item_Pos2";
            yield return "frames 2";
            yield return "show " + Totem + "/TotemList";
            yield return "click " + Totem + "/TotemList/Panel_Totem/Item_Totem2";
            yield return "click " + Totem + "/UITotemInfo/Btn_Up";
            foreach (string c in game.WaitFor("MSGC2S_RUNE_UPGRADE"))
                yield return c;
            foreach (string c in Send("send MSGS2C_RUNE_UPGRADE nID=1 nLevel=2"))
                yield return c;
            yield return "show " + Totem;
        }

        [Fact]
        public void ARuneSlotOpensTheRuneListARuneItsInfoAndItsUpgradeReplyRaisesIt()
        {
            string output = game.Play(UpgradeRune);
            // Tapping slot 8 shows a tip with text 501552 formatted with 30.
            Assert.Equal("Label [UILabel text=\"" + string.Format(game.Text(501552), 30) + "\"]", Part(output, "show _UIRoot/UIBottomTip", "Label"));

            // The open slot lists both runes; the one whose property is worn already goes last.
            string list = GameRun.Shown(output, "show " + Totem + "/TotemList");
            Assert.Equal("LabInfo [UILabel text=\"Rune of PrecisionLV.1\"]", GameRun.Part(list, "LabInfo"));
            Assert.Contains("LabInfo [UILabel text=\"Rune of MightLV.1\"]", list);
            Assert.True(game.Logged("MSGC2S_RUNE_UPGRADE {cmd=1055, msgtype=0, nID=1}"));

            string totem = GameRun.Shown(output, "show " + Totem);
            // The text is cut from the info panel on, so Part reads the info panel's label rather
            // than the first label in the totem window; the check after next reads that first
            // label too.
            string info = totem.Substring(totem.IndexOf("UITotemInfo [UITotemInfo]"));
            Assert.Equal("LabInfo [UILabel text=\"Rune of MightLV.2\"]", GameRun.Part(info, "LabInfo"));
            Assert.Equal("LabExp [UILabel text=\"[ff0000]150[-]/200\"]", GameRun.Part(info, "LabExp"));
            Assert.Equal("LabInfo [UILabel text=\"Rune of MightLV.2\"]", GameRun.Part(totem, "LabInfo"));
        }

        /// <summary>
        /// string.Replace leaves the config unchanged when the text is not found. This must match
        /// servers.xml exactly, or the tests run on the unchanged state.
        /// </summary>
        const string RuneEssence = "<Amount Type=\"EML_RUNESS\">150</Amount>";

        IEnumerable<string> ShowTotemTabs()
        {
            foreach (string c in OpenTotem())
                yield return c;
            yield return "show " + Totem + "/TogglesTotem/Btn_TotemEQ";
        }

        /// <summary>
        /// This plays the totem tab show in the current run and returns the tab's red dot line.
        /// </summary>
        string TotemRedDot()
        {
            return Part(game.Play(ShowTotemTabs), "show " + Totem + "/TogglesTotem/Btn_TotemEQ", "Icon_red");
        }

        [Fact]
        public void TheTotemRedDotCountsTheOpenEmptySlotAndLooksPastARuneWithNoLevelRow()
        {
            // Slot 2 opens at floor 0 and is empty, and the bag holds a rune of another type.
            NewRole(c => c.Replace(RuneEssence, "<Amount Type=\"EML_RUNESS\">0</Amount>"));
            Assert.Equal("Icon_red", TotemRedDot());

            // Both open slots are full; slot 1's rune has no row for its level, and slot 2's can
            // go up with the essence held.
            NewRole(c => c.Replace("Level=\"1\" Pos=\"1\"", "Level=\"9\" Pos=\"1\"").Replace("Pos=\"0\"", "Pos=\"2\""));
            Assert.Equal("Icon_red", TotemRedDot());
            // With no essence, neither full slot's rune can go up, so the dot stays off.
            NewRole(c => c.Replace("Pos=\"0\"", "Pos=\"2\"").Replace(RuneEssence, "<Amount Type=\"EML_RUNESS\">0</Amount>"));
            Assert.Equal("Icon_red (hidden)", TotemRedDot());
        }

        const string Lottery = "_UIRoot/UILottery";
        const string HudLottery = "_UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Lottery";
        const string Gems = "<Amount Type=\"EML_GEM\">0</Amount>";

        /// <summary>
        /// Record i carries count=i, so a page is known by its counts. With 12 records, the first
        /// page starts at *12 and the second at *2, holding ten and two records.
        /// </summary>
        static string Records(int count)
        {
            List<string> records = new List<string>();
            for (int i = 1; i <= count; i++)
                records.Add("{lottime=1797200000, lottype=4, nameindex=300001, qualityid=2, count=" + i + "}");
            return "[" + string.Join(", ", records) + "]";
        }

        IEnumerable<string> Draw()
        {
            yield return "show " + HudLottery;
            yield return "click " + HudLottery;
            yield return "click " + Lottery + "/BtnList/BtnTotemLoterry";
            yield return "click " + Lottery + "/ObjTotem/Item_Lottery1/Btn_Ten";
            foreach (string c in game.WaitFor("MSGC2S_RUNE_LOTTERY"))
                yield return c;
            // The next free draw time is pushed an hour ahead without waiting, before the draw's
            // reply.
            game.Server.Command("send MSGS2C_MISC_LOTTERY_TIME time=" + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600));
            foreach (string c in Send("send MSGS2C_TOTEM_LOTTERY suipian=5 rewar=[{runeid=60001, count=1}]"))
                yield return c;
            yield return "frames 120";
            yield return "show " + Lottery + "/UIGoods/GoodsList/Item_Goods10";
            yield return "show " + Lottery + "/ObjTotem";
            // The trailing space makes this command differ from the first show of the button, so
            // the assertions can find this later show.
            yield return "show " + HudLottery + " ";
            yield return "click " + Lottery + "/UIGoods/End/Btn_CloseUI";
            yield return "click " + Lottery + "/BtnList/BtnEquipLottery";
            yield return "click " + Lottery + "/ObjNormal/Item_Lottery1/Btn_Ten";
            foreach (string c in game.WaitFor("MSGC2S_MISC_LOTTERY {"))
                yield return c;
            foreach (string c in Send("send MSGS2C_MISC_LOTTERY credit=10 num=1 data=[{nameIndex=300001, iconName=Icon_sword_01, qualityID=2, count=1}]"))
                yield return c;
            yield return "frames 120";
            yield return "show " + Lottery + "/UIGoods";
            yield return "click " + Lottery + "/UIGoods/End/Btn_CloseUI";
            yield return "click " + Lottery + "/ObjNormal/Item_Lottery2/Btn_Ten";
            // No request goes out for this draw, which is why only one lottery request is counted.
            yield return "show _UIRoot/UINoGoodTIp";
            yield return "click _UIRoot/UINoGoodTIp/Btn_Close";
            yield return "click " + Lottery + "/Btn_Record";
            foreach (string c in game.WaitFor("MSGC2S_MISC_LOTTERY_RECORD"))
                yield return c;
            foreach (string c in Send("send MSGS2C_MISC_LOTTERY_LOG num=12 data=" + Records(12)))
                yield return c;
            yield return "show " + Lottery + "/UIRecord";
            // A leftward swipe of 50 turns to the next page.
            yield return "drag " + Lottery + "/UIRecord/Panel/_LabelTip0 -50 0";
            yield return "frames 2";
            yield return "show " + Lottery + "/UIRecord ";
        }

        [Fact]
        public void TheFreeTotemDrawShowsItsResultAndIsUsedUpAnEquipmentDrawShowsItsRewardsAndRecordsTurnPages()
        {
            NewRole(c => c.Replace(Gems, "<Amount Type=\"EML_GEM\">150</Amount>"));
            string output = game.Play(Draw);
            // The lottery button's red dot is on at the start, while the totem draw is still free.
            Assert.Equal("Icon_red", Part(output, "show " + HudLottery, "Icon_red"));
            Assert.True(game.Logged("MSGC2S_RUNE_LOTTERY {cmd=1054, msgtype=0, nType=0}"));
            Assert.Equal("Lab_Num [UILabel text=\"×1\"]", Part(output, "show " + Lottery + "/UIGoods/GoodsList/Item_Goods10", "Lab_Num"));
            // The draw is no longer free: it costs its gems, its red dots are off.
            string totem = GameRun.Shown(output, "show " + Lottery + "/ObjTotem");
            Assert.Equal("RedT (hidden)", GameRun.Part(totem, "RedT"));
            Assert.Equal("Lab_Num2 [UILabel text=\"100\"]", GameRun.Part(totem, "Lab_Num2"));
            Assert.Equal("Icon_red (hidden)", Part(output, "show " + HudLottery + " ", "Icon_red"));

            Assert.True(game.Logged("MSGC2S_MISC_LOTTERY {cmd=1025, msgtype=0, type=4, consflag=0}"));
            string goods = GameRun.Shown(output, "show " + Lottery + "/UIGoods");
            Assert.Equal("Lab_EquipJF [UILabel text=\"10\"]", GameRun.Part(goods, "Lab_EquipJF"));
            Assert.Contains(game.Text(300001), GameRun.Part(goods, "Lab_Name"));
            // 150 gems do not pay the ten draw.
            Assert.Equal(1, game.LoggedCount("MSGC2S_MISC_LOTTERY {"));
            Assert.Equal("LabName [UILabel text=\"[ffffff]" + game.Text(171012) + "[-]\"]", Part(output, "show _UIRoot/UINoGoodTIp", "LabName"));

            string page1 = GameRun.Shown(output, "show " + Lottery + "/UIRecord");
            Assert.Equal("sprPage2 [UISprite sprite=server_State03]", GameRun.Part(page1, "sprPage2"));
            Assert.Contains("*12[-]", GameRun.Part(page1, "LabelTip"));
            // A swipe to the left turns to the next page: the two oldest records.
            string page2 = GameRun.Shown(output, "show " + Lottery + "/UIRecord ");
            Assert.Equal("sprPage2 [UISprite sprite=server_State00]", GameRun.Part(page2, "sprPage2"));
            Assert.Contains("*2[-]", GameRun.Part(page2, "LabelTip"));
        }

        IEnumerable<string> DrawAgain()
        {
            yield return "click " + HudLottery;
            yield return "click " + Lottery + "/ObjNormal/Item_Lottery1/Btn_Ten";
            foreach (string c in game.WaitFor("MSGC2S_MISC_LOTTERY {"))
                yield return c;
            foreach (string c in Send("send MSGS2C_MISC_LOTTERY credit=10 num=1 data=[{nameIndex=300001, iconName=Icon_sword_01, qualityID=2, count=1}]"))
                yield return c;
            yield return "frames 120";
            // With 50 gems the Again tap is refused and the tip opens. With 150 gems it is sent,
            // making two lottery requests in all.
            foreach (string c in Send("send MSGS2C_MONEY_CHANGE type=EML_GEM value=50"))
                yield return c;
            yield return "click " + Lottery + "/UIGoods/End/Btn_Again";
            yield return "show _UIRoot/UINoGoodTIp";
            foreach (string c in Send("send MSGS2C_MONEY_CHANGE type=EML_GEM value=150"))
                yield return c;
            yield return "click " + Lottery + "/UIGoods/End/Btn_Again";
            foreach (string c in ServerRun.Wait())
                yield return c;
        }

        [Fact]
        public void AnAgainDrawRefusedForLackOfGemsLeavesTheNextAgainFree()
        {
            NewRole(c => c.Replace(Gems, "<Amount Type=\"EML_GEM\">150</Amount>"));
            string output = game.Play(DrawAgain);
            Assert.StartsWith("UINoGoodTIp [UINoGoodTIp]", Part(output, "show _UIRoot/UINoGoodTIp", "UINoGoodTIp"));
            Assert.Equal(2, game.LoggedCount("MSGC2S_MISC_LOTTERY {"));
        }

        const string Elder = "_UIRoot/UIElderScrolls";

        IEnumerable<string> UpgradeElderSkill()
        {
            yield return "click _UIRoot/UILeft/Quest/PlotInfo";
            yield return "show " + Elder + "/UIElderBaseSkill";
            yield return "click " + Elder + "/UIElderBaseSkill/Btn_UpSkill";
            // A second tap opens the open panel again: it still upgrades the first branch.
            yield return "click " + Elder + "/UIElderBaseSkill/Btn_UpSkill";
            yield return "click " + Elder + "/UIElderSkillUP/Btn_Up";
            yield return "show _UIRoot/UINoGoodTIp";
            foreach (string c in ServerRun.Wait())
                yield return c;
        }

        IEnumerable<string> UpgradeElderSkillWithGoods()
        {
            foreach (string c in UpgradeElderSkill())
                yield return c;
            foreach (string c in game.WaitFor("MSGC2S_ELDER_POTENLEVELUP"))
                yield return c;
            foreach (string c in Send("send MSGS2C_ELDER_POTENLEVELUP nElderID=1 nPotenID=101 nLevel=2"))
                yield return c;
            yield return "show " + Elder + "/UIElderSkillUP";
        }

        [Fact]
        public void ThePlotInfoOpensTheElderAndItsSkillUpgradeSendsWithItsGoodsOrTipsTheGoodsMissing()
        {
            string output = game.Play(UpgradeElderSkill);
            Assert.Equal("LabElderName [UILabel text=\"" + game.Text(530204) + "\"]", Part(output, "show " + Elder + "/UIElderBaseSkill", "LabElderName"));
            // Without the goods the upgrade is refused with the tip, and nothing is sent.
            Assert.Equal("LabName [UILabel text=\"[00ff00]" + game.Text(530216) + "[-]\"]", Part(output, "show _UIRoot/UINoGoodTIp", "LabName"));
            Assert.False(game.Logged("MSGC2S_ELDER_POTENLEVELUP"));

            // With level 20, 300 EML_LILIAN and two elder_page items in the bag, the upgrade goes
            // out with stuff 61001.
            NewRole(c => c.Replace("<Level>1</Level>", "<Level>20</Level>").Replace("<Amount Type=\"EML_LILIAN\">100</Amount>", "<Amount Type=\"EML_LILIAN\">300</Amount>")
                .Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"7\" OrgName=\"elder_page\" Amount=\"2\" /></Bag>"));
            output = game.Play(UpgradeElderSkillWithGoods);
            Assert.True(game.Logged("MSGC2S_ELDER_POTENLEVELUP {cmd=1011, msgtype=0, nElderID=1, nPotenID=101, nStuffID=61001}"));
            string up = GameRun.Shown(output, "show " + Elder + "/UIElderSkillUP");
            Assert.Equal("LabLv [UILabel text=\"(2/3)\"]", GameRun.Part(up, "LabLv"));
            Assert.Equal("LabCurLvAffect [UILabel text=\"" + string.Format(game.Text(530214), 4) + "\"]", GameRun.Part(up, "LabCurLvAffect"));
        }

        IEnumerable<string> PickBoosterThenBranchWithNoRow()
        {
            yield return "click _UIRoot/UILeft/Quest/PlotInfo";
            yield return "click " + Elder + "/UIElderBaseSkill/Btn_UpSkill";
            yield return "click " + Elder + "/UIElderSkillUP/ItemEGoods";
            yield return "frames 2";
            yield return "show " + Elder + "/UIElderSkillUP/ObjUpGood";
            yield return "click " + Elder + "/UIElderSkillUP/Item_Enchant2";
            yield return "show " + Elder + "/UIElderSkillUP/ObjUpGood ";
        }

        [Fact]
        public void TheBoosterPickerClosesOnABranchWhoseLevelHasNoRow()
        {
            // Branch 101 is at level 2 and has a booster to pick. Branch 102 is put at level 9, a
            // level with no row.
            NewRole(c => c.Replace("<Enchant Elder=\"1\" ID=\"101\" Lv=\"1\" />", "<Enchant Elder=\"1\" ID=\"101\" Lv=\"2\" /><Enchant Elder=\"1\" ID=\"102\" Lv=\"9\" />"));
            string output = game.Play(PickBoosterThenBranchWithNoRow);
            Assert.Equal("ObjUpGood", Part(output, "show " + Elder + "/UIElderSkillUP/ObjUpGood", "ObjUpGood"));
            Assert.Equal("ObjUpGood (hidden)", Part(output, "show " + Elder + "/UIElderSkillUP/ObjUpGood ", "ObjUpGood"));
        }

        /// <summary>
        /// The elder not opened yet, with its quest doing: its boss can be fought.
        /// </summary>
        static string ElderQuestDoing(string config)
        {
            // This removes the opened elder and puts quest 3001 of group 30, in state 3, first in
            // the quest list.
            return config.Replace("<Elder>1</Elder>", string.Empty)
                .Replace("<Quests>", "<Quests><Quest><groupID>30</groupID><questID>3001</questID><state>3</state></Quest>");
        }

        IEnumerable<string> FightBoss()
        {
            yield return "click _UIRoot/UILeft/Quest/PlotInfo";
            yield return "click " + Elder + "/UIElderBaseSkill/Btn_FightBoss";
            yield return "show _UIRoot/UIElderNotReachPro";
            foreach (string c in ServerRun.Wait())
                yield return c;
        }

        [Fact]
        public void FightingTheElderBossListsTheRequirementsNotReachedOrEntersItsRoom()
        {
            NewRole(c => ElderQuestDoing(c).Replace("<GenieLevel>1</GenieLevel>", "<GenieLevel>5</GenieLevel>"));
            string shown = GameRun.Shown(game.Play(FightBoss), "show _UIRoot/UIElderNotReachPro");
            Assert.Equal("LabDesc [UILabel text=\"" + game.Text(530209) + "\"]", GameRun.Part(shown, "LabDesc"));
            // A hidden row shows no component tag, so the split runs on visible rows only and the
            // hidden fourth row's line falls in the third piece.
            string[] rows = shown.Split("[Item_ElderPNR]");
            Assert.Equal("sprReach [UISprite sprite=duicha]", GameRun.Part(rows[1], "sprReach"));
            Assert.Equal("sprReach [UISprite sprite=duicha]", GameRun.Part(rows[2], "sprReach"));
            Assert.Equal("sprReach [UISprite sprite=duigou]", GameRun.Part(rows[3], "sprReach"));
            Assert.Equal("Item_ElderPNR4 (hidden)", GameRun.Part(rows[3], "Item_ElderPNR4"));
            // While requirements are missing, no room entry is sent.
            Assert.False(game.Logged("MSGC2S_COPYROOM_ENTER"));

            // Equipping a sword_02 with an addon meets the remaining requirements: the window
            // stays closed and room 101 is entered.
            NewRole(c => ElderQuestDoing(c).Replace("<GenieLevel>1</GenieLevel>", "<GenieLevel>5</GenieLevel>")
                .Replace("<Equipment />", "<Equipment><Item Pos=\"1\" ID=\"9\" OrgName=\"sword_02\"><Addon Type=\"1\" Value=\"3\" /></Item></Equipment>"));
            Assert.Null(GameRun.Part(GameRun.Shown(game.Play(FightBoss), "show _UIRoot/UIElderNotReachPro"), "UIElderNotReachPro"));
            Assert.True(game.Logged("MSGC2S_COPYROOM_ENTER {cmd=1007, msgtype=0, index=101}"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
