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
            // The field is set here because the helpers below and Dispose use it. Call Game before
            // Play.
            return game = new ServerRun(config);
        }

        /// <summary>
        /// The scripts are iterators, so these helpers run only when Play enumerates them, after
        /// Game has set the field.
        /// </summary>
        IEnumerable<string> Send(string command) => game.Send(command);

        IEnumerable<string> WaitFor(string text) => game.WaitFor(text);

        string Text(int id) => game.Text(id);

        const string Trade = "_UIRoot/UITrade/UITradeManage";

        /// <summary>
        /// A role in guild 7 as its leader, with 500 guild contribution, skill 1 at level 1, 40
        /// activity points with stage 1 to claim, one member, stronghold 1 held by the blue side,
        /// one fighter and one war team.
        /// </summary>
        static string WithGuild(string servers)
        {
            // Each Replace needs its exact text in the server data. If it is not found, the data
            // passes unchanged and the role has no guild or no contribution. The contribution
            // amount goes right after the gold amount.
            return servers.Replace("<FamilyId>0</FamilyId>", "<FamilyId>7</FamilyId><FamilyJob>3</FamilyJob>"
                + "<FamilySkills><int>1</int></FamilySkills><FamilySkillLvs><int>1</int></FamilySkillLvs>"
                + "<FamilyVitality>40</FamilyVitality><FamilyStages><int>1</int></FamilyStages><FamilyStageStates><int>0</int></FamilyStageStates>"
                + "<FamilyMembers><Member><roleid>21</roleid><szRoleName>dora</szRoleName><level>12</level></Member></FamilyMembers>"
                + "<BattleRes><int>1</int></BattleRes><BattleResStates><int>2</int></BattleResStates>"
                + "<FamilyBattle><Fighter><rank>1</rank><szName>eve</szName><kills>3</kills></Fighter></FamilyBattle>"
                + "<FamilyWarTeams><Team><szName>Wolves</szName><score>90</score></Team></FamilyWarTeams>")
                .Replace("<Amount Type=\"EML_GOLD\">0</Amount>", "<Amount Type=\"EML_GOLD\">0</Amount><Amount Type=\"EML_FAMILYCONT\">500</Amount>");
        }

        IEnumerable<string> UseGuild()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade";
            // The frames let the opened window build before it is shown.
            yield return "frames 3";
            yield return "show _UIRoot/UITrade";
            yield return "click " + Trade + "/UITradeBuild/UITradeSkill/ObjSkillInfo/Btn_UpSkill";
            // The answer is sent only after the client has logged its request. Sending earlier
            // would let the client see an answer to nothing.
            foreach (string command in WaitFor("MSGC2S_FAMILY_UPGRADESKILL {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_FAMILY_UPGRADESKILL skillid=1 level=2"))
                yield return command;
            yield return "show " + Trade + "/UITradeBuild";
            yield return "click " + Trade + "/UITradeBuild/UITradeTarget/DegreeReward1";
            foreach (string command in WaitFor("MSGC2S_FAMILY_VITALITYREWARD {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_FAMILY_VITALITYREWARD nScriptIdx=1 state=1"))
                yield return command;
            yield return "show " + Trade + "/UITradeBuild/UITradeTarget/DegreeReward1";
            yield return "click " + Trade + "/Buttons/Btn_TradeWar";
            yield return "click " + Trade + "/UITradeWarInfo/Jobs/Item_TWarJob_1";
            yield return "show " + Trade + "/UITradeWarInfo";
            yield return "click " + Trade + "/UITradeWarInfo/UIAppoint/Item_TWAppM/Btn_Appoint";
            foreach (string command in WaitFor("MSGC2S_NEWFVF_APPOINT {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_NEWFVF_APPOINT data=[{ucPos=2, nRoleID=21, szRoleName=dora}]"))
                yield return command;
            yield return "show " + Trade + "/UITradeWarInfo";
        }

        [Fact]
        public void AGuildFromTheServerShowsItsPageWhoseSkillTargetAndWarSendTheirRequests()
        {
            string output = Game(WithGuild).Play(UseGuild);
            string page = GameRun.Shown(output, "show _UIRoot/UITrade");
            Assert.Equal("UITradeList (hidden)", GameRun.Part(page, "UITradeList"));
            Assert.Equal("LabInfo [UILabel text=\"" + Text(501641) + "  LV.1\"]", GameRun.Part(page, "LabInfo"));
            // The first number is the 500 contribution set by WithGuild.
            Assert.Equal("LabCost [UILabel text=\"500/200\"]", GameRun.Part(page, "LabCost"));
            Assert.Equal("Label_Name [UILabel text=\"" + Text(100441) + "\"]", GameRun.Part(page, "Label_Name"));
            // The closing brace anchors the field to the end of the request, so skillid=10 would
            // not match.
            Assert.True(game.Logged("skillid=1}"));

            string raised = GameRun.Shown(output, "show " + Trade + "/UITradeBuild");
            Assert.Equal("LabInfo [UILabel text=\"" + Text(501641) + "  LV.2\"]", GameRun.Part(raised, "LabInfo"));
            Assert.Equal("LabLv [UILabel text=\"Lv.2\"]", GameRun.Part(raised, "LabLv"));
            Assert.True(game.Logged("nScriptIdx=1, nType=1}"));
            string stage = GameRun.Shown(output, "show " + Trade + "/UITradeBuild/UITradeTarget/DegreeReward1");
            // page is taken before the claim, so the reward is still claimable. stage is taken
            // after the server answers with state=1, which hides sprCanGet.
            Assert.Equal("sprCanGet", GameRun.Part(page, "sprCanGet"));
            Assert.Equal("sprCanGet (hidden)", GameRun.Part(stage, "sprCanGet"));
            Assert.Equal("_lab", GameRun.Part(stage, "_lab"));

            // Splitting on the echoed command makes war[1] the page after the job click and war[2]
            // the page after the appoint answer. war[0] is everything before.
            string[] war = output.Split("> show " + Trade + "/UITradeWarInfo");
            Assert.Equal("LabName [UILabel text=\"dora\"]", GameRun.Part(war[1], "LabName"));
            Assert.Equal("Btn_CX (hidden)", GameRun.Part(war[1], "Btn_CX"));
            Assert.Contains("LabTeam [UILabel text=\"" + Text(102152) + "\"]", war[1]);
            Assert.Contains("LabScore [UILabel text=\"90\"]", war[1]);
            Assert.Equal("Lab_Kill [UILabel text=\"3\"]", GameRun.Part(war[1], "Lab_Kill"));
            Assert.True(game.Logged("nRoleID=21, ucPos=2, ucType=1}"));
            // The trailing space keeps a longer row name that starts with Item_TWarJob_1 from
            // matching. jobs[0] holds the text before that row.
            string[] jobs = war[2].Split("Item_TWarJob_1 ");
            Assert.Equal("Lab_Name [UILabel text=\"" + Text(102110) + "\"]", GameRun.Part(jobs[0], "Lab_Name"));
            Assert.Equal("Lab_Name [UILabel text=\"dora\"]", GameRun.Part(jobs[1], "Lab_Name"));
            Assert.StartsWith("Btn_CX [UIViewButton]", GameRun.Part(war[2], "Btn_CX"));
        }

        IEnumerable<string> GuildRules()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade";
            yield return "frames 3";
            yield return "show " + Trade + "/UITradeBuild";
            yield return "click " + Trade + "/UITradeBuild/UITradeSkill/ObjSkillInfo/Btn_UpSkill";
            yield return "show _UIRoot/UIBottomTip";
            yield return "click " + Trade + "/UITradeBuild/UITradeSkill/PanelSkill/Item_TSkill_2";
            yield return "frames 2";
            yield return "click " + Trade + "/UITradeBuild/UITradeSkill/ObjSkillInfo/Btn_UpSkill";
            yield return "show _UIRoot/UIBottomTip";
            foreach (string command in Send("send MSGS2C_FAMILY_UPGRADESKILL skillid=4 level=1"))
                yield return command;
            yield return "show " + Trade + "/UITradeBuild/UITradeSkill/PanelSkill/Item_TSkill_4";
        }

        [Fact]
        public void ASkillAtItsTopLevelOrPastTheContributionIsNotUpgradedAndAStagePastTheBarIsLeftOut()
        {
            // Contribution drops to 100, and skill 2 is added at level 2. Both upgrade clicks must
            // then stop in the client with a tip and no request.
            Game(s => WithGuild(s).Replace("EML_FAMILYCONT\">500", "EML_FAMILYCONT\">100")
                .Replace("<FamilySkills><int>1</int></FamilySkills><FamilySkillLvs><int>1</int></FamilySkillLvs>", "<FamilySkills><int>1</int><int>2</int></FamilySkills><FamilySkillLvs><int>1</int><int>2</int></FamilySkillLvs>"));
            game.Run.Edit("TradeConfig.xml", "<Stages MaxGoal=\"100\">", "<Stages MaxGoal=\"0\">");
            // Stage 2 is renumbered to 5, which puts it past the bar. Its reward slot
            // DegreeReward2 must then stay hidden.
            game.Run.Edit("TradeConfig.xml", "<Stage Index=\"2\"", "<Stage Index=\"5\"");
            string output = game.Play(GuildRules);
            string page = GameRun.Shown(output, "show " + Trade + "/UITradeBuild");
            Assert.Equal("ProgressDegree [UISlider value=0]", GameRun.Part(page, "ProgressDegree"));
            Assert.StartsWith("DegreeReward1 [Item_TradeVitalityReward]", GameRun.Part(page, "DegreeReward1"));
            Assert.Equal("DegreeReward2 (hidden)", GameRun.Part(page, "DegreeReward2"));
            string[] tips = output.Split("> show _UIRoot/UIBottomTip");
            // tips[1] follows the click on skill 1 with too little contribution. tips[2] follows
            // the click on skill 2.
            Assert.Contains(Text(501630), tips[1]);
            Assert.Contains(Text(501051), tips[2]);
            Assert.Equal("Label_Name [UILabel text=\"" + Text(100441) + "\"]", GameRun.Part(page, "Label_Name"));
            Assert.False(game.Logged("MSGC2S_FAMILY_UPGRADESKILL"));
            Assert.Equal("LabLv [UILabel text=\"Lv.1\"]", GameRun.Part(GameRun.Shown(output, "show " + Trade + "/UITradeBuild/UITradeSkill/PanelSkill/Item_TSkill_4"), "LabLv"));
        }

        IEnumerable<string> GoalWays()
        {
            const string Goals = Trade + "/UITradeBuild/UITradeTarget/PanelAcitve";
            for (int i = 0; i < 2; i++)
            {
                yield return "click _UIRoot/UIBottomLeft/RoleBtn";
                yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade";
                yield return "click " + Goals + "/Item_TradeTarget_3/Btn_Go";
                yield return "frames 2";
                yield return "show _UIRoot/UIActiveUnchard";
                yield return "click _UIRoot/UIActiveUnchard/Btn_Close";
            }
            // After the loop the trade window must already be hidden. Going to a goal's way leaves
            // it closed.
            yield return "show _UIRoot/UITrade";
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade";
            yield return "click " + Goals + "/Item_TradeTarget_1/Btn_Go";
            yield return "click _UIRoot/UIGameCurrency/Btn_Close";
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade";
            yield return "click " + Goals + "/Item_TradeTarget_1/Btn_Go";
            yield return "frames 2";
            yield return "show _UIRoot/UIGameCurrency";
            yield return "click _UIRoot/UIGameCurrency/Panel/Grid/Item_Currency_002/Btn_Go";
            yield return "frames 2";
            yield return "show _UIRoot/UIGameActive";
        }

        [Fact]
        public void TheGuildGoalsWaysOpenTheSecretRealmsAndTheCurrenciesWhoseRowsDoNotPileUp()
        {
            string output = Game(WithGuild).Play(GoalWays);
            string realms = GameRun.Shown(output, "show _UIRoot/UIActiveUnchard");
            // The first line of a shown block is skipped, and the window's root is checked on the
            // next one.
            Assert.StartsWith("UIActiveUnchard [UIActiveUnchar]", realms.Split('\n')[1]);
            Assert.Equal(2, realms.Split("[Item_ActiveUnChar]").Length - 1);
            Assert.Contains("Lab_Name [UILabel text=\"" + Text(541712) + "\"]", realms);
            Assert.Equal("UITrade (hidden)", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UITrade"), "UITrade"));
            string currencies = GameRun.Shown(output, "show _UIRoot/UIGameCurrency");
            Assert.Equal(3, currencies.Split("[Item_GCurrency]").Length - 1);
            Assert.Equal("Lab_Num [UILabel text=\"0\"]", GameRun.Part(currencies, "Lab_Num"));
            Assert.StartsWith("UIGameActive [UIGameActive]", GameRun.Shown(output, "show _UIRoot/UIGameActive").Split('\n')[1]);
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
            yield return "click _UIRoot/UIWelfare/UIInvitation/Btn_Get";
            foreach (string command in WaitFor("MSGC2S_NRELATION_BEINVITEREWARD {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_NRELATION_BEINVITEREWARD"))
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
            // After the bind, the reward hint flashes. After the reward answer, it is hidden
            // again.
            Assert.Equal("shansuo", GameRun.Part(page[2], "shansuo"));
            Assert.Equal("shansuo (hidden)", GameRun.Part(page[3], "shansuo"));

            string[] rewards = output.Split("> show _UIRoot/UIInvitationReward");
            Assert.Equal("sprIsGet (hidden)", GameRun.Part(rewards[1], "sprIsGet"));
            Assert.True(game.Logged("nInviteType=1, nInviteIdx=1}"));
            Assert.Equal("sprIsGet", GameRun.Part(rewards[2], "sprIsGet"));
            Assert.Equal("btn_Get (hidden)", GameRun.Part(rewards[2], "btn_Get"));
        }

        IEnumerable<string> InvitationRefusals()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Welfare";
            yield return "click _UIRoot/UIWelfare/UIInvitation/Btn_Get";
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            yield return "type _UIRoot/UIWelfare/UIInvitation/Input 777";
            yield return "click _UIRoot/UIWelfare/UIInvitation/Btn_Use";
            yield return "show _UIRoot/UIMessageTip";
            foreach (string command in ServerRun.Wait())
                yield return command;
        }

        [Fact]
        public void TheInvitationRefusesTheBindRewardBeforeABindAndTheOwnCode()
        {
            string output = Game(s => s.Replace("<InviteCode>0</InviteCode>", "<InviteCode>777</InviteCode>")).Play(InvitationRefusals);
            string[] tips = output.Split("> show _UIRoot/UIMessageTip");
            Assert.Contains(Text(180279), GameRun.Part(tips[1], "Content"));
            Assert.Contains(Text(180276), GameRun.Part(tips[2], "Content"));
            Assert.False(game.Logged("MSGC2S_NRELATION_BEINVITEREWARD") || game.Logged("MSGC2S_NRELATION_INVITEBIND"));
        }

        IEnumerable<string> WorldWar()
        {
            foreach (string command in Send("send MSGS2C_MISC_ENTERWORLDWAR clanValue=4550 allianceValue=0"))
                yield return command;
            yield return "show _UIRoot/UIWorldWarReport";
            yield return "show _UIRoot/UIWorldWard";
            yield return "click _UIRoot/UIWorldWard/Btn_Join";
            foreach (string command in WaitFor("MSGC2S_MISC_CHUANSONG {"))
                yield return command;
            yield return "show _UIRoot";
        }

        [Fact]
        public void TheWorldWarNoticeShowsTheReportAndTheJoinPrompt()
        {
            string output = Game(s => s.Replace("<Camp>0</Camp>", "<Camp>1</Camp>")).Play(WorldWar);
            string report = GameRun.Shown(output, "show _UIRoot/UIWorldWarReport");
            Assert.StartsWith("UIWorldWarReport [UIWorldWarReport]", report.Split('\n')[1]);
            // clanValue appears to be counted in hundredths of a percent: 4550 gives the label
            // 45.5% and the slider 4550 / 10000 = 0.455.
            Assert.Equal("Lab_Clan [UILabel text=\"45.5%\"]", GameRun.Part(report, "Lab_Clan"));
            Assert.Equal("sliClan [UISlider value=0.455]", GameRun.Part(report, "sliClan"));
            Assert.Equal("Lab [UILabel text=\"" + Text(115404) + "\"]", GameRun.Part(report, "Lab"));
            Assert.Equal("spr_win", GameRun.Part(report, "spr_win"));
            Assert.StartsWith("UIWorldWard [UIWorldWard]", GameRun.Shown(output, "show _UIRoot/UIWorldWard").Split('\n')[1]);
            Assert.True(game.Logged("type=3}"));
            // After the join, UIWorldWard no longer appears under _UIRoot, so Part finds nothing.
            Assert.Null(GameRun.Part(GameRun.Shown(output, "show _UIRoot"), "UIWorldWard"));
        }

        const string Boss = "_UIRoot/UIWorldBOSS/ObjDetail";

        IEnumerable<string> FollowBoss()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_MyBoss";
            foreach (string command in WaitFor("MSGC2S_BOSS_DEATHLOG {"))
                yield return command;
            yield return "show " + Boss + "/BtnGZ";
            yield return "click " + Boss + "/BtnGZ";
            foreach (string command in WaitFor("MSGC2S_SETINTREST {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_SETINTREST ucIndex=1001 bIsinterest=1"))
                yield return command;
            yield return "show " + Boss + "/BtnGZ";
            // The status list reports 1001 as not followed after the answer marked it followed.
            // The later status wins, so Check is hidden again.
            foreach (string command in Send("send MSGS2C_BOSS_STATUS data=[{ucIndex=1001, bIsinterest=0}, {ucIndex=1002, bIsinterest=1}]"))
                yield return command;
            yield return "show " + Boss;
            // The quotes keep the space inside the name "carol x".
            foreach (string command in Send("send MSGS2C_BOSS_DEATHLOG ucIndex=1001 data=[{KillTime=3600, KilledPlayerName=bob}, {KillTime=7200, KilledPlayerName=\"carol x\"}]"))
                yield return command;
            yield return "show " + Boss + "/LabKillLog";
        }

        [Fact]
        public void FollowingABossSendsItAndTheAnswerMarksIt()
        {
            string output = Game().Play(FollowBoss);
            // Opening the boss window must request both the status and the death log of boss 1001.
            Assert.True(game.Logged("MSGC2S_BOSS_STATUS {") && game.Logged("ucIndex=1001}"));
            string[] mark = output.Split("> show " + Boss + "/BtnGZ");
            Assert.Equal("Check (hidden)", GameRun.Part(mark[1], "Check"));
            Assert.Equal("LabGZ [UILabel text=\"" + Text(500064) + "\"]", GameRun.Part(mark[1], "LabGZ"));
            Assert.True(game.Logged("ucIndex=1001, bIsinterest=1}"));
            Assert.Equal("Check", GameRun.Part(mark[2], "Check"));
            Assert.Equal("LabGZ [UILabel text=\"" + Text(500065) + "\"]", GameRun.Part(mark[2], "LabGZ"));

            string status = GameRun.Shown(output, "show " + Boss);
            Assert.Equal("Check (hidden)", GameRun.Part(status, "Check"));
            string[] rows = status.Split("Item_WBoss_2 ");
            Assert.Equal("ObjIsCare (hidden)", GameRun.Part(rows[0], "ObjIsCare"));
            Assert.Equal("ObjIsCare", GameRun.Part(rows[1], "ObjIsCare"));
            string log = GameRun.Part(GameRun.Shown(output, "show " + Boss + "/LabKillLog"), "LabKillLog");
            Assert.Contains(string.Format(Text(500062), "bob"), log);
            Assert.Contains(string.Format(Text(500062), "carol x"), log);
        }

        IEnumerable<string> LeaderWar()
        {
            // The map change to scene type 105 comes before the damage list, because the damage
            // window is tested only in this leader war scene.
            foreach (string command in Send("send MSGS2C_CHANGEMAP mapid=101 mapline=0 scenetype=105"))
                yield return command;
            foreach (string command in Send("send MSGS2C_LEADERWAR_HURTINFO data=[{roleid=5, damageoutput_value=2000}, {roleid=6, damageoutput_value=500}] self_damageoutput_value=1000"))
                yield return command;
            yield return "show _UIRoot/UIBossHurt";
        }

        [Fact]
        public void InALeaderWarSceneTheBossDamageListShows()
        {
            string output = Game().Play(LeaderWar);
            // The newline plus two spaces matches only the rows indented directly under
            // UIBossHurt. hurt[0] is the header and hurt[1] to hurt[3] are the rows in shown
            // order.
            string[] hurt = GameRun.Shown(output, "show _UIRoot/UIBossHurt").Split("\n  Item_BossHurt");
            Assert.StartsWith("UIBossHurt [UIBossHurt]", hurt[0].Split('\n')[1]);
            Assert.Equal("Label_Hurt [UILabel text=\"2000\"]", GameRun.Part(hurt[1], "Label_Hurt"));
            Assert.Equal("Label_Hurt [UILabel text=\"500\"]", GameRun.Part(hurt[2], "Label_Hurt"));
            Assert.Equal("Label_Hurt [UILabel text=\"\"]", GameRun.Part(hurt[3], "Label_Hurt"));
            // The bar is scaled against the top damage in the list: 500 / 2000 = 0.25. The role's
            // own 1000 goes to the header row hurt[0], not to a list row.
            Assert.Equal("SprHurt [UISprite sprite= fill=0.25]", GameRun.Part(hurt[2], "SprHurt"));
            Assert.Equal("Label_Hurt [UILabel text=\"1000\"]", GameRun.Part(hurt[0], "Label_Hurt"));
        }

        const string Bounty = "_UIRoot/UIXuanShang/g0";

        IEnumerable<string> UseBounty()
        {
            yield return "click _UIRoot/UILeft/Quest/Panel_Quest/Grid_Quest/ItemQuest_4_3_40_4001";
            foreach (string command in WaitFor("MSGC2S_QUERYREWARDQUESTDETAIL {"))
                yield return command;
            yield return "show _UIRoot/UIXuanShang";
            foreach (string command in Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4001 nMonsterID=1010121 nDescID=1010122 nStarLv=2 nRewardExp=100 nFullRewardExp=500 nRewardGold=50 nFreeFresh=1 nPayFreshType=53 nPayFreshCost=10"))
                yield return command;
            yield return "show " + Bounty;
            yield return "click " + Bounty + "/btnRefresh";
            foreach (string command in WaitFor("MSGC2S_REFRESHSTARREWARDQUEST {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_REFRESHSTARREWARDQUEST nStarLv=4 nRewardExp=300 nFreeFresh=0 nPayFreshType=53 nPayFreshCost=10"))
                yield return command;
            yield return "show " + Bounty;
            yield return "click " + Bounty + "/btnRefresh";
            foreach (string command in ServerRun.Wait())
                yield return command;
            yield return "show _UIRoot/UINoGoodTIp";
        }

        [Fact]
        public void TheBountyQuestOpensTheBountyWithItsDetailWhoseRefreshChangesTheStarsAndAPaidOneWithoutGemsIsRefused()
        {
            string output = Game().Play(UseBounty);
            // The bounty window must not be shown before the detail answer arrives.
            Assert.Null(GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIXuanShang"), "UIXuanShang"));
            string[] detail = output.Split("> show " + Bounty);
            Assert.Equal("lab1 [UILabel text=\"" + Text(1010121) + "\"]", GameRun.Part(detail[1], "lab1"));
            Assert.Equal("lab3 [UILabel text=\"100\"]", GameRun.Part(detail[1], "lab3"));
            // A free refresh left shows the formatted count. Once nFreeFresh is 0, the label shows
            // the paid cost of 10.
            Assert.Equal("labRefresh [UILabel text=\"" + string.Format(Text(160063), 1) + "\"]", GameRun.Part(detail[1], "labRefresh"));
            Assert.True(game.Logged("MSGC2S_REFRESHSTARREWARDQUEST {") && game.Logged("nType=0}"));
            Assert.Equal("lab3 [UILabel text=\"300\"]", GameRun.Part(detail[2], "lab3"));
            Assert.Equal("labRefresh [UILabel text=\"10\"]", GameRun.Part(detail[2], "labRefresh"));
            Assert.StartsWith("UINoGoodTIp [UINoGoodTIp]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UINoGoodTIp"), "UINoGoodTIp"));
            Assert.Equal(1, game.LoggedCount("MSGC2S_REFRESHSTARREWARDQUEST {"));
        }

        const string Events = "_UIRoot/UIRecActives";

        IEnumerable<string> RechargeEvents()
        {
            foreach (string command in Send("send MSGS2C_PRE_CUMURECHARGE nType=0 nEndTime=4000000000 nTotalRecharge=150 Info=[{nID=1, nNeedRecharge=100, flag=0}, {nID=2, nNeedRecharge=500, flag=0}]"))
                yield return command;
            foreach (string command in Send("send MSGS2C_MC_RECHARGERANK_INFO nMinValue=100 nEndTime=4000000000 showList=[{rank=1, szName=bob, value=900}, {rank=2, szName=\"carol x\", value=400}]"))
                yield return command;
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_RecActive";
            foreach (string command in WaitFor("MSGC2S_PRE_QUESTCUMURECHARGEINFO {"))
                yield return command;
            yield return "show " + Events;
            yield return "click " + Events + "/Toggles/Toggle_RRank";
            yield return "frames 2";
            yield return "show " + Events + "/UIRecRank";
        }

        [Fact]
        public void TheCumulativeRechargeShowsItsTabAndTiersAndTheRankingItsRows()
        {
            string output = Game().Play(RechargeEvents);
            Assert.True(game.Logged("MSGC2S_PRE_QUESTCUMURECHARGEINFO {") && game.Logged("nType=0}"));
            string events = GameRun.Shown(output, "show " + Events);
            Assert.StartsWith("Toggle_TRecharge [UIButton]", GameRun.Part(events, "Toggle_TRecharge"));
            Assert.Equal("Toggle_DayRecharge (hidden)", GameRun.Part(events, "Toggle_DayRecharge"));
            string[] tiers = events.Split("Item_Recharge");
            // The total of 150 reaches the first tier's 100, so its progress stops at 100/100 and
            // Btn_Get shows. The second tier needs 500, shows 150/500 and keeps the button hidden.
            Assert.Equal("Lab_Progress [UILabel text=\"100/100\"]", GameRun.Part(tiers[1], "Lab_Progress"));
            Assert.StartsWith("Btn_Get", GameRun.Part(tiers[1], "Btn_Get"));
            Assert.Equal("Lab_Progress [UILabel text=\"150/500\"]", GameRun.Part(tiers[2], "Lab_Progress"));
            Assert.Equal("Btn_Get (hidden)", GameRun.Part(tiers[2], "Btn_Get"));
            string[] rows = GameRun.Shown(output, "show " + Events + "/UIRecRank").Split("Item_Recharge");
            Assert.Equal("Lab_Name [UILabel text=\"bob\"]", GameRun.Part(rows[1], "Lab_Name"));
            Assert.Equal("Lab_Name [UILabel text=\"carol x\"]", GameRun.Part(rows[2], "Lab_Name"));
        }

        const string Rank = "_UIRoot/UIRank";

        IEnumerable<string> UseRanks()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Rank";
            foreach (string command in WaitFor("RelationUserListCmd {"))
                yield return command;
            foreach (string command in Send("send RelationUserListCmd nType=1 rank=0 num=2 data=[{rank=1, roleid=5, szName=bob, level=30}, {rank=2, roleid=6, szName=dora, level=20}]"))
                yield return command;
            yield return "click " + Rank + "/Panel/Wrap/Item_Player1";
            yield return "show " + Rank + "/FunctionBtn";
            yield return "click " + Rank + "/FunctionBtn/Btn_See";
            yield return "show _UIRoot/UIOtherInfo";
            yield return "click " + Rank + "/ObjTitle/Btn_Title";
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            // Before the titles are sent, the title button only raises a message tip. Once two
            // entries arrive, it opens the title list.
            foreach (string command in Send("send MSGS2C_MISC_RANKTITLEINFO num=2 data=[{}, {}]"))
                yield return command;
            yield return "click " + Rank + "/ObjTitle/Btn_Title";
            yield return "frames 2";
            yield return "show " + Rank + "/UITitle";
        }

        [Fact]
        public void ARankRowsButtonsActOnItsPlayerAndTheRankTitlesShowOnceSent()
        {
            string output = Game().Play(UseRanks);
            Assert.StartsWith("FunctionBtn", GameRun.Part(GameRun.Shown(output, "show " + Rank + "/FunctionBtn"), "FunctionBtn"));
            // The row's function buttons must be fully visible, with no hidden part.
            Assert.DoesNotContain("(hidden)", GameRun.Part(GameRun.Shown(output, "show " + Rank + "/FunctionBtn"), "FunctionBtn"));
            Assert.StartsWith("UIOtherInfo [UIOtherInfo]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIOtherInfo"), "UIOtherInfo"));
            Assert.Contains(Text(150825), GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIMessageTip"), "Content"));
            string titles = GameRun.Shown(output, "show " + Rank + "/UITitle");
            Assert.Equal("Lab_Name [UILabel text=\"" + Text(150826) + "\"]", GameRun.Part(titles.Split("Item_Title1")[0], "Lab_Name"));
            Assert.Equal("Lab_Name [UILabel text=\"" + Text(150828) + "\"]", GameRun.Part(titles.Split("Item_Title1")[1], "Lab_Name"));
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
            // The packet window and the hidden grab button are only checked after these 80 frames
            // have passed.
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
        /// A role with 1000 gold.
        /// </summary>
        static string WithGold(string servers)
        {
            // The 1000 gold lets the buy-back pass with a cost of 20 or 30.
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
            // The server offers 3 at 10 gold each, so the window first shows 3 × 10 = 30. One
            // Btn_Sub brings it to 2 × 10 = 20, and the request carries count=2 with nBackDateID 5
            // as seqid.
            Assert.Equal("Lab_Cost [UILabel text=\"Cost: 30 gold (10 each)\"]", GameRun.Part(window[1], "Lab_Cost"));
            Assert.Equal("Lab_Cost [UILabel text=\"Cost: 20 gold (10 each)\"]", GameRun.Part(window[2], "Lab_Cost"));
            Assert.True(game.Logged("seqid=5, type=1, count=2}"));
        }

        public void Dispose()
        {
            // game stays null when a test never calls Game.
            game?.Dispose();
        }
    }
}
