using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The activities and the guild, through the host against the server stand-in: each job from
    /// its way in, the requests it sends and the answers typed on the server's console.
    /// </summary>
    public class ActivityGuildTests : IDisposable
    {
        ServerRun game;

        /// <summary>
        /// Starts the server stand-in with the new role's state changed by config.
        /// </summary>
        ServerRun Game(Func<string, string> config = null)
        {
            return game = new ServerRun(config);
        }

        IEnumerable<string> Send(string command) => game.Send(command);

        IEnumerable<string> WaitFor(string text) => game.WaitFor(text);

        string Text(int id) => game.Text(id);

        const string Trade = "_UIRoot/UITrade/UITradeManage";

        /// <summary>
        /// A role in guild 7 as its leader, with 500 guild contribution, skill 1 at level 1, 40
        /// activity points with stage 1 to claim, one member, stronghold 1 held by the blue side
        /// and one war team.
        /// </summary>
        static string WithGuild(string servers)
        {
            return servers.Replace("<FamilyId>0</FamilyId>", "<FamilyId>7</FamilyId><FamilyJob>3</FamilyJob>"
                + "<FamilySkills><int>1</int></FamilySkills><FamilySkillLvs><int>1</int></FamilySkillLvs>"
                + "<FamilyVitality>40</FamilyVitality><FamilyStages><int>1</int></FamilyStages><FamilyStageStates><int>0</int></FamilyStageStates>"
                + "<FamilyMembers><Member><roleid>21</roleid><szRoleName>dora</szRoleName><level>12</level></Member></FamilyMembers>"
                + "<BattleRes><int>1</int></BattleRes><BattleResStates><int>2</int></BattleResStates>"
                + "<FamilyWarTeams><Team><szName>Wolves</szName><score>90</score></Team></FamilyWarTeams>")
                .Replace("<Amount Type=\"EML_GOLD\">0</Amount>", "<Amount Type=\"EML_GOLD\">0</Amount><Amount Type=\"EML_FAMILYCONT\">500</Amount>");
        }

        IEnumerable<string> UseGuild()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade";
            yield return "frames 3";
            yield return "show _UIRoot/UITrade";
            yield return "click " + Trade + "/UITradeBuild/UITradeSkill/ObjSkillInfo/Btn_UpSkill";
            foreach (string command in WaitFor("MSGC2S_FAMILY_UPGRADESKILL {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_FAMILY_UPGRADESKILL skillid=1 level=2"))
                yield return command;
            yield return "show " + Trade + "/UITradeBuild";
            yield return "click " + Trade + "/UITradeBuild/UITradeTarget/DegreeReward1";
            foreach (string command in WaitFor("MSGC2S_FAMILY_VITALITYREWARD {"))
                yield return command;
            yield return "click " + Trade + "/Buttons/Btn_TradeWar";
            yield return "click " + Trade + "/UITradeWarInfo/Jobs/Item_TWarJob_1";
            yield return "show " + Trade + "/UITradeWarInfo";
            yield return "click " + Trade + "/UITradeWarInfo/UIAppoint/Item_TWAppM/Btn_Appoint";
            foreach (string command in WaitFor("MSGC2S_NEWFVF_APPOINT {"))
                yield return command;
        }

        [Fact]
        public void AGuildFromTheServerShowsItsPageWhoseSkillTargetAndWarSendTheirRequests()
        {
            string output = Game(WithGuild).Play(UseGuild);
            string page = GameRun.Shown(output, "show _UIRoot/UITrade");
            Assert.Equal("UITradeList (hidden)", GameRun.Part(page, "UITradeList"));
            Assert.Equal("LabInfo [UILabel text=\"" + Text(501641) + "  LV.1\"]", GameRun.Part(page, "LabInfo"));
            Assert.Equal("LabCost [UILabel text=\"500/200\"]", GameRun.Part(page, "LabCost"));
            Assert.Equal("Label_Name [UILabel text=\"" + Text(100441) + "\"]", GameRun.Part(page, "Label_Name"));
            Assert.True(game.Logged("skillid=1}"));

            string raised = GameRun.Shown(output, "show " + Trade + "/UITradeBuild");
            Assert.Equal("LabInfo [UILabel text=\"" + Text(501641) + "  LV.2\"]", GameRun.Part(raised, "LabInfo"));
            Assert.Equal("LabLv [UILabel text=\"Lv.2\"]", GameRun.Part(raised, "LabLv"));
            Assert.True(game.Logged("nScriptIdx=1, nType=1}"));

            string war = GameRun.Shown(output, "show " + Trade + "/UITradeWarInfo");
            Assert.Equal("LabName [UILabel text=\"dora\"]", GameRun.Part(war, "LabName"));
            Assert.Contains("LabTeam [UILabel text=\"" + Text(102152) + "\"]", war);
            Assert.Contains("LabScore [UILabel text=\"90\"]", war);
            Assert.True(game.Logged("nRoleID=21, ucPos=2, ucType=1}"));
        }

        IEnumerable<string> UseInvitation()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Welfare";
            yield return "show _UIRoot/UIWelfare";
            yield return "type _UIRoot/UIWelfare/UIInvitation/Input 4242";
            yield return "click _UIRoot/UIWelfare/UIInvitation/Btn_Use";
            foreach (string command in WaitFor("MSGC2S_NRELATION_INVITEBIND {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_NRELATION_INVITEBIND nInviteCode=4242"))
                yield return command;
            yield return "show _UIRoot/UIWelfare";
            yield return "click _UIRoot/UIWelfare/UIInvitation/Btn_Reward";
            yield return "click _UIRoot/UIInvitationReward/Grid/Item_InvitationReward/btn_Get";
            foreach (string command in WaitFor("MSGC2S_NRELATION_INVITEREWARD {"))
                yield return command;
            yield return "show _UIRoot/UIInvitationReward";
            foreach (string command in Send("send MSGS2C_NRELATION_INVITEREWARD nInviteType=1 nInviteIdx=1"))
                yield return command;
            yield return "show _UIRoot/UIInvitationReward";
        }

        [Fact]
        public void BindingAnInviteCodeSendsItAndATakenRewardIsMarked()
        {
            string output = Game(s => s.Replace("<InviteCode>0</InviteCode>", "<InviteCode>777</InviteCode><InviteTargets><int>65537</int></InviteTargets><InviteValues><int>1</int></InviteValues><InviteTaken><int>0</int></InviteTaken>")).Play(UseInvitation);
            string[] page = output.Split("> show _UIRoot/UIWelfare");
            Assert.Equal("Label [UILabel text=\"777\"]", GameRun.Part(page[1], "Label"));
            Assert.Equal("shansuo (hidden)", GameRun.Part(page[1], "shansuo"));
            Assert.True(game.Logged("nInviteCode=4242}"));
            Assert.Equal("shansuo", GameRun.Part(page[2], "shansuo"));

            string[] rewards = output.Split("> show _UIRoot/UIInvitationReward");
            Assert.Equal("sprIsGet (hidden)", GameRun.Part(rewards[1], "sprIsGet"));
            Assert.True(game.Logged("nInviteType=1, nInviteIdx=1}"));
            Assert.Equal("sprIsGet", GameRun.Part(rewards[2], "sprIsGet"));
            Assert.Equal("btn_Get (hidden)", GameRun.Part(rewards[2], "btn_Get"));
        }

        IEnumerable<string> WorldWar()
        {
            foreach (string command in Send("send MSGS2C_MISC_ENTERWORLDWAR clanValue=4550 allianceValue=0"))
                yield return command;
            yield return "show _UIRoot/UIWorldWarReport";
            yield return "show _UIRoot/UIWorldWard";
        }

        [Fact]
        public void TheWorldWarNoticeShowsTheReportAndTheJoinPrompt()
        {
            string output = Game(s => s.Replace("<Camp>0</Camp>", "<Camp>1</Camp>")).Play(WorldWar);
            string report = GameRun.Shown(output, "show _UIRoot/UIWorldWarReport");
            Assert.StartsWith("UIWorldWarReport [UIWorldWarReport]", report.Split('\n')[1]);
            Assert.Equal("Lab_Clan [UILabel text=\"45.5%\"]", GameRun.Part(report, "Lab_Clan"));
            Assert.Equal("sliClan [UISlider value=0.455]", GameRun.Part(report, "sliClan"));
            Assert.Equal("Lab [UILabel text=\"" + Text(115404) + "\"]", GameRun.Part(report, "Lab"));
            Assert.Equal("spr_win", GameRun.Part(report, "spr_win"));
            Assert.StartsWith("UIWorldWard [UIWorldWard]", GameRun.Shown(output, "show _UIRoot/UIWorldWard").Split('\n')[1]);
        }

        IEnumerable<string> RedPacket()
        {
            foreach (string command in Send("send MSGS2C_FAMILY_REDPACKET"))
                yield return command;
            yield return "show _UIRoot/UIEffect";
            yield return "click _UIRoot/UIEffect/Btn_WantOneHongBao";
            foreach (string command in WaitFor("MSGC2S_FAMILY_GETREDPACKET {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_FAMILY_REDPACKET_RESULT value=20 languageid=170501 uJob=3 szName=dora"))
                yield return command;
            yield return "frames 80";
            yield return "show _UIRoot/UIHongBao";
            yield return "show _UIRoot/UIEffect";
        }

        [Fact]
        public void TheGuildsRedPacketShowsTheGrabButtonWhoseGrabOpensTheRedPacket()
        {
            string output = Game().Play(RedPacket);
            Assert.StartsWith("Btn_WantOneHongBao [UIButton]", GameRun.Part(output.Split("> show _UIRoot/UIEffect")[1], "Btn_WantOneHongBao"));
            string packet = GameRun.Shown(output, "show _UIRoot/UIHongBao");
            Assert.Equal("NotGet (hidden)", GameRun.Part(packet, "NotGet"));
            Assert.Contains("Labelgem [UILabel text=\"20", packet);
            Assert.Contains("LabelNum [UILabel text=\"" + string.Format(Text(170501), Text(541734), "dora"), packet);
            Assert.Equal("Btn_WantOneHongBao (hidden)", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIEffect"), "Btn_WantOneHongBao"));
        }

        /// <summary>
        /// A role with 1000 gold (EMoneyList 51).
        /// </summary>
        static string WithGold(string servers)
        {
            return servers.Replace("<Amount Type=\"EML_GOLD\">0</Amount>", "<Amount Type=\"EML_GOLD\">1000</Amount>");
        }

        IEnumerable<string> BuyBack()
        {
            foreach (string command in Send("send MSGS2C_RETRIEVE_INFO szName=Boss btype=2 nNum=3 nGoldPrice=10 nBackDateID=5"))
                yield return command;
            yield return "show _UIRoot/UISendBackSlider";
            yield return "click _UIRoot/UISendBackSlider/Btn_Sub";
            yield return "click _UIRoot/UISendBackSlider/Btn_OK";
            foreach (string command in WaitFor("MSGC2S_RETRIEVE_GETREWARD {"))
                yield return command;
            yield return "show _UIRoot/UISendBackSlider";
        }

        [Fact]
        public void TheRetrieveListOpensTheBuyBackWhoseOkSendsTheCountChosen()
        {
            string output = Game(WithGold).Play(BuyBack);
            string[] window = output.Split("> show _UIRoot/UISendBackSlider");
            Assert.Equal("Lab_Name [UILabel text=\"Boss (missed 3 times)\"]", GameRun.Part(window[1], "Lab_Name"));
            Assert.Equal("Lab_Cost [UILabel text=\"Cost: 30 gold (10 each)\"]", GameRun.Part(window[1], "Lab_Cost"));
            Assert.Equal("Lab_Cost [UILabel text=\"Cost: 20 gold (10 each)\"]", GameRun.Part(window[2], "Lab_Cost"));
            Assert.True(game.Logged("seqid=5, type=1, count=2}"));
        }

        public void Dispose()
        {
            game?.Dispose();
        }
    }
}
