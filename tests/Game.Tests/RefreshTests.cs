using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Open windows follow the server's changes and replies: goods and money changes, the suit
    /// recast, pets got or changed, the wardrobe's buy; through the host against the server
    /// stand-in.
    /// </summary>
    public class RefreshTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts its own server.
        /// </summary>
        ServerRun game = new ServerRun();

        public void Dispose()
        {
            game.Dispose();
        }

        /// <summary>
        /// Starts the server anew with its servers.xml changed (the new role's state).
        /// </summary>
        void NewRole(Func<string, string> config)
        {
            // The running server is disposed before its replacement starts, so only one is up at a
            // time.
            game.Dispose();
            game = new ServerRun(config);
        }

        IEnumerable<string> Send(string command) => game.Send("send " + command);

        /// <summary>
        /// Finds the output shown for the command first, then the named node inside it.
        /// </summary>
        static string Part(string output, string command, string name) => GameRun.Part(GameRun.Shown(output, command), name);

        static IEnumerable<string> RoleMenu(string button)
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 20";
            yield return "click _UIRoot/UIBottom/RoleBtnList/" + button;
            yield return "frames 3";
        }

        static IEnumerable<string> RoleTab(string toggle)
        {
            yield return "click _UIRoot/UITopLeft/Btns/Btn_Role";
            yield return "frames 3";
            yield return "click _UIRoot/UIRoleMain/Toggles/" + toggle;
            yield return "frames 3";
        }

        const string Medal = "_UIRoot/UIMedal";

        /// <summary>
        /// Being an iterator, this runs step by step as Play pulls commands, so the change is sent
        /// between the two shows and not before the window opens.
        /// </summary>
        IEnumerable<string> MedalStones()
        {
            foreach (string command in RoleTab("ToggleMedal"))
                yield return command;
            yield return "show " + Medal + "/UpList/UpGood1/LabNum";
            foreach (string command in Send("MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=1, num=5}]"))
                yield return command;
            yield return "show " + Medal + "/UpList/UpGood1/LabNum";
        }

        [Fact]
        public void AGoodsChangeShowsTheNewStoneCountInTheOpenMedalWindow()
        {
            // Two stones in the bag first; the change then sets the count to 5.
            NewRole(s => s.Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"1\" OrgName=\"medal_stone_01\" Amount=\"2\" /></Bag>"));
            string output = game.Play(MedalStones);
            // shown[0] is the output before the first show, shown[1] the count before the change,
            // shown[2] the count after it.
            string[] shown = output.Split("> show " + Medal + "/UpList/UpGood1/LabNum");
            Assert.Equal("LabNum [UILabel text=\"[00ff00]2[-]\"]", GameRun.Part(shown[1], "LabNum"));
            Assert.Equal("LabNum [UILabel text=\"[00ff00]5[-]\"]", GameRun.Part(shown[2], "LabNum"));
        }

        const string Skill = "_UIRoot/UITrade/UITradeManage/UITradeBuild/UITradeSkill";

        IEnumerable<string> GuildContribution()
        {
            foreach (string command in RoleMenu("Btn_Trade"))
                yield return command;
            yield return "show " + Skill + "/ObjSkillInfo/LabCost";
            foreach (string command in Send("MSGS2C_MONEY_CHANGE type=EML_FAMILYCONT value=500"))
                yield return command;
            yield return "show " + Skill + "/ObjSkillInfo/LabCost";
            yield return "click " + Skill + "/ObjSkillInfo/Btn_UpSkill";
            // The upgrade request appears only if the click was allowed, which needs the
            // contribution to cover the cost.
            foreach (string command in game.WaitFor("MSGC2S_FAMILY_UPGRADESKILL {"))
                yield return command;
        }

        [Fact]
        public void AMoneyChangeOfTheContributionLetsTheOpenGuildSkillUpgradeSend()
        {
            // Family 7 with job 3, skill 1 at level 1 and 50 contribution, so the cost label
            // starts red at 50/200 and turns plain at 500/200.
            NewRole(s => s.Replace("<FamilyId>0</FamilyId>", "<FamilyId>7</FamilyId><FamilyJob>3</FamilyJob>"
                + "<FamilySkills><int>1</int></FamilySkills><FamilySkillLvs><int>1</int></FamilySkillLvs>")
                .Replace("<Amount Type=\"EML_GOLD\">0</Amount>", "<Amount Type=\"EML_GOLD\">0</Amount><Amount Type=\"EML_FAMILYCONT\">50</Amount>"));
            string output = game.Play(GuildContribution);
            string[] shown = output.Split("> show " + Skill + "/ObjSkillInfo/LabCost");
            Assert.Equal("LabCost [UILabel text=\"[ff0000]50[-]/200\"]", GameRun.Part(shown[1], "LabCost"));
            Assert.Equal("LabCost [UILabel text=\"500/200\"]", GameRun.Part(shown[2], "LabCost"));
            // The logged request names skill 1, the one the window shows.
            Assert.True(game.Logged("skillid=1}"));
        }

        const string Equipment = "_UIRoot/UIEquipment";

        IEnumerable<string> SuitRow()
        {
            foreach (string command in RoleMenu("Btn_Forging"))
                yield return command;
            yield return "click " + Equipment + "/BtnList/Btn_TaoZhuang";
            yield return "click " + Equipment + "/UIEquipList/Grid/Item_EQList1";
            yield return "frames 3";
            yield return "show " + Equipment + "/UIEquipList/Grid/Item_EQList1";
            yield return "click " + Equipment + "/UISuit/Btn_Make";
            // The reply is sent only after the client's request has arrived, so it answers that
            // request.
            foreach (string command in game.WaitFor("MSGC2S_SUIT_RECAST"))
                yield return command;
            foreach (string command in Send("MSGS2C_SUIT_RECAST nGoodID=10 nSuitID=1"))
                yield return command;
            yield return "show " + Equipment + "/UIEquipList/Grid/Item_EQList1";
        }

        [Fact]
        public void TheSuitRecastReplyNamesTheSuitInTheEquipmentListRow()
        {
            // The equipped sword has ID 10, the nGoodID the reply names; the bag holds the stones
            // the recast asks for.
            NewRole(s => s.Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"4\" OrgName=\"suit_stone_01\" Amount=\"5\" /></Bag>")
                .Replace("<Equipment />", "<Equipment><Item Pos=\"1\" ID=\"10\" OrgName=\"sword_suit_01\" Amount=\"1\" /></Equipment>"));
            string output = game.Play(SuitRow);
            string[] shown = output.Split("> show " + Equipment + "/UIEquipList/Grid/Item_EQList1");
            // Before the reply the row shows text 501752; after it the name starts with 501760 and
            // 501752 is gone.
            Assert.Equal("Lab_SuitTip [UILabel text=\"" + game.Text(501752) + "\"]", GameRun.Part(shown[1], "Lab_SuitTip"));
            Assert.StartsWith("Labe_Name [UILabel text=\"" + game.Text(501760), GameRun.Part(shown[2], "Labe_Name"));
            Assert.DoesNotContain(game.Text(501752), GameRun.Part(shown[2], "Lab_SuitTip"));
        }

        const string PetList = "_UIRoot/UIGenie/UIPet/UIMyPetList";

        IEnumerable<string> OpenGenie()
        {
            // One pet is known before the window opens; NewPet sends a second while it is open.
            foreach (string command in Send("MSGS2C_PET_INFO id=7 index=1 level=3 quality=2 star=1"))
                yield return command;
            foreach (string command in RoleMenu("Btn_Pet"))
                yield return command;
            yield return "show " + PetList;
        }

        IEnumerable<string> NewPet()
        {
            foreach (string command in OpenGenie())
                yield return command;
            foreach (string command in Send("MSGS2C_PET_INFO id=8 index=1 level=5 quality=2 star=2"))
                yield return command;
            yield return "show " + PetList;
        }

        [Fact]
        public void APetGotWhileTheGenieWindowIsOpenJoinsItsList()
        {
            string output = game.Play(NewPet);
            string[] shown = output.Split("> show " + PetList);
            // The second row stays hidden until the second pet arrives.
            Assert.Equal("Item_Pet2 (hidden)", GameRun.Part(shown[1], "Item_Pet2"));
            Assert.Contains("Lab_LV [UILabel text=\"LV.5\"]", shown[2]);
            Assert.Contains("Lab_LV [UILabel text=\"LV.3\"]", shown[2]);
        }

        IEnumerable<string> TwoPets()
        {
            // Pet 8 arrives before the window opens, so both pets are listed at the first show.
            foreach (string command in Send("MSGS2C_PET_INFO id=8 index=1 level=5 quality=2 star=2"))
                yield return command;
            foreach (string command in OpenGenie())
                yield return command;
            // Both on the console before the client's next frames: one frame takes in both.
            game.Server.Command("send MSGS2C_PET_INFO id=7 index=1 level=4 quality=2 star=1");
            foreach (string command in Send("MSGS2C_PET_INFO id=8 index=1 level=6 quality=2 star=2"))
                yield return command;
            yield return "show " + PetList;
        }

        [Fact]
        public void TwoPetsChangedInOneFrameBothShowTheirNewLevels()
        {
            string output = game.Play(TwoPets);
            string[] shown = output.Split("> show " + PetList);
            // shown[1] is the first show with pet 7 at level 3; shown[2] must have both changes,
            // levels 4 and 6.
            Assert.Contains("Lab_LV [UILabel text=\"LV.3\"]", shown[1]);
            Assert.Contains("Lab_LV [UILabel text=\"LV.4\"]", shown[2]);
            Assert.Contains("Lab_LV [UILabel text=\"LV.6\"]", shown[2]);
        }

        const string Wardrobe = "_UIRoot/UIFashion";

        IEnumerable<string> BuyFashion()
        {
            foreach (string command in RoleTab("ToggleWardrobe"))
                yield return command;
            yield return "show " + Wardrobe + "/ObjCanBuy";
            yield return "click " + Wardrobe + "/ObjCanBuy/Btn_Buy";
            yield return "frames 3";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            foreach (string command in game.WaitFor("MSGC2S_NFASHION_BUY"))
                yield return command;
            // endtime is now plus 604800 s, which is 7 days.
            foreach (string command in Send("MSGS2C_NFASHION_BUY index=1001 endtime=" + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 604800)))
                yield return command;
            yield return "show " + Wardrobe + "/ObjCanBuy";
            yield return "show " + Wardrobe + "/Panel_Fasion/Grid/Item_Fashion_1/ObjNormal/Btn_Equip";
        }

        [Fact]
        public void AfterTheBuyReplyTheShownFashionOffersRenewNotBuy()
        {
            // The role starts with 150 gems to pay for the buy.
            NewRole(s => s.Replace("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">150</Amount>"));
            string output = game.Play(BuyFashion);
            string[] shown = output.Split("> show " + Wardrobe + "/ObjCanBuy");
            // Searching from Btn_Buy finds the button's own Label and not an earlier one.
            Assert.Equal("Label [UILabel text=\"" + game.Text(100132) + "\"]", GameRun.Part(shown[1].Substring(shown[1].IndexOf("Btn_Buy")), "Label"));
            // The buy request carries item 1001 for 7 days.
            Assert.True(game.Logged("index=1001, day=7, buytype=1"));
            Assert.Equal("Label [UILabel text=\"" + game.Text(100390) + "\"]", GameRun.Part(shown[2].Substring(shown[2].IndexOf("Btn_Buy")), "Label"));
            Assert.Equal("LabBuyTip [UILabel text=\"" + game.Text(100392) + "\"]", GameRun.Part(shown[2], "LabBuyTip"));
            // After the buy the item's equip button is shown as a view button.
            Assert.StartsWith("Btn_Equip [UIViewButton]", Part(output, "show " + Wardrobe + "/Panel_Fasion/Grid/Item_Fashion_1/ObjNormal/Btn_Equip", "Btn_Equip"));
        }
    }
}
