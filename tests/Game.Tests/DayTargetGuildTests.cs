using System;
using System.Collections.Generic;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The day targets, the guild's goals and its members, through the host against the server
    /// stand-in: the day's vitality as the server pushes it or the enter-game data holds it.
    /// </summary>
    public class DayTargetGuildTests : IDisposable
    {
        /// <summary>
        /// Each test sets this first. It stays null if the ServerRun constructor throws, which is
        /// why Dispose uses ?.
        /// </summary>
        ServerRun game;

        const string Day = "_UIRoot/UIGameActive/UIDayTarget";
        const string Trade = "_UIRoot/UITrade/UITradeManage";

        /// <summary>
        /// A role in guild 7 as its leader with the members given (WithGuild's way, in
        /// ActivityGuildTests) and the day's goals given.
        /// </summary>
        static Func<string, string> Guild(string members, string goals = "")
        {
            // FamilyJob 3 makes the role the leader. The goals go just after the Vitality tag,
            // which keeps its 0. Both patterns must match servers.xml exactly, since Replace
            // leaves the text unchanged otherwise.
            return s => s.Replace("<FamilyId>0</FamilyId>", "<FamilyId>7</FamilyId><FamilyJob>3</FamilyJob><FamilyMembers>" + members + "</FamilyMembers>")
                .Replace("<Vitality>0</Vitality>", "<Vitality>0</Vitality><VitalityGoals>" + goals + "</VitalityGoals>");
        }

        [Fact]
        public void TheOpenDayTargetsShowTwoReachedGoalsAndAReachedStageIsTakenAndMarked()
        {
            game = new ServerRun();
            string output = game.Play(() => Steps(
                "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_DayTarget",
                "frames 3",
                "show " + Day,
                game.Send("send MSGS2C_MISC_VITALITY_REACH nVitalityID=1 isRealReach=0 doNum=3 nCurPoint=10"),
                game.Send("send MSGS2C_MISC_VITALITY_REACH nVitalityID=2 isRealReach=1 doNum=1 nCurPoint=60"),
                game.Send("send MSGS2C_MISC_VITALITY_STAGE_REACH nStageID=1"),
                "show " + Day,
                "click " + Day + "/Stages/Item_Stage_1/Btn_Get",
                game.WaitFor("MSGC2S_MISC_VITALITY_REWARD {"),
                game.Send("send MSGS2C_MISC_VITALITY_REWARD nType=1 nVitalityID=1"),
                "show " + Day + "/Stages"));
            // The newline in the separator keeps the later show of Day/Stages from splitting the
            // output. shown[1] is the look before any push and shown[2] the look after.
            string[] shown = output.Split("> show " + Day + "\n");
            Assert.Equal("Lab_Vitality [UILabel text=\"0/100\"]", GameRun.Part(shown[1], "Lab_Vitality"));
            // Each row is read from the text after its name, so Part finds that row's label and
            // not an earlier row's.
            Assert.Equal("Label_Num [UILabel text=\"0/5\"]", GameRun.Part(shown[1].Split("Item_Vitality_1")[1], "Label_Num"));
            Assert.Equal("Btn_Get (hidden)", GameRun.Part(shown[1].Split("Item_Stage_1")[1], "Btn_Get"));
            // An activity above the role's level (50, level 30) tells the level, not its start.
            Assert.Equal("Label_Time [UILabel text=\"" + string.Format(game.Text(920101), 30) + "\"]", GameRun.Part(shown[1].Split("Item_Active_50")[1], "Label_Time"));

            string pushed = shown[2];
            // The total is the last nCurPoint pushed, 60, not the sum 10 + 60 = 70.
            Assert.Equal("Lab_Vitality [UILabel text=\"60/100\"]", GameRun.Part(pushed, "Lab_Vitality"));
            string goal1 = pushed.Split("Item_Vitality_1")[1], goal2 = pushed.Split("Item_Vitality_2")[1];
            // doNum gives the count. isRealReach=0 leaves goal 1 undone with its go button, and
            // isRealReach=1 marks goal 2 done.
            Assert.Equal("Label_Num [UILabel text=\"3/5\"]", GameRun.Part(goal1, "Label_Num"));
            Assert.Equal("IsOver (hidden)", GameRun.Part(goal1, "IsOver"));
            Assert.StartsWith("Btn_Go [", GameRun.Part(goal1, "Btn_Go"));
            Assert.Equal("Label_Num [UILabel text=\"1/1\"]", GameRun.Part(goal2, "Label_Num"));
            Assert.Equal("IsOver", GameRun.Part(goal2, "IsOver"));
            // Only stage 1 was pushed as reached, so only its get button shows.
            Assert.StartsWith("Btn_Get [", GameRun.Part(pushed.Split("Item_Stage_1")[1], "Btn_Get"));
            Assert.Equal("Btn_Get (hidden)", GameRun.Part(pushed.Split("Item_Stage_2")[1], "Btn_Get"));

            Assert.True(game.Logged("MSGC2S_MISC_VITALITY_REWARD {cmd=2310, msgtype=0, nType=1, nVitalityID=1}"));
            string taken = GameRun.Shown(output, "show " + Day + "/Stages").Split("Item_Stage_1")[1];
            Assert.Equal("Btn_Get (hidden)", GameRun.Part(taken, "Btn_Get"));
            Assert.Equal("IsGet", GameRun.Part(taken, "IsGet"));
        }

        [Fact]
        public void TheGuildGoalsShowTheDaysCountsWithTheGoButtonAndTheDoneMarkOnlyOnTheDoneGoal()
        {
            // Goal 1003 has only one done but State 1, and its row gets the done mark, so the mark
            // follows State, not the count. The middle row has no entry in the data and shows 0/5.
            game = new ServerRun(Guild("", "<Goal ID=\"1001\" Done=\"2\" State=\"0\" /><Goal ID=\"1003\" Done=\"1\" State=\"1\" />"));
            string output = game.Play(() => Steps(
                "click _UIRoot/UIBottomLeft/RoleBtn",
                "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade",
                "frames 3",
                "show " + Trade + "/UITradeBuild/UITradeTarget/PanelAcitve"));
            // rows[0] is the text before the first row.
            string[] rows = GameRun.Shown(output, "show " + Trade + "/UITradeBuild/UITradeTarget/PanelAcitve").Split("Item_TradeTarget_");
            Assert.Equal("Label_JoinTime [UILabel text=\"2/5\"]", GameRun.Part(rows[1], "Label_JoinTime"));
            Assert.Equal("Btn_Go [UIButton]", GameRun.Part(rows[1], "Btn_Go"));
            Assert.Equal("IsOver (hidden)", GameRun.Part(rows[1], "IsOver"));
            Assert.Equal("Label_JoinTime [UILabel text=\"0/5\"]", GameRun.Part(rows[2], "Label_JoinTime"));
            Assert.Equal("IsOver (hidden)", GameRun.Part(rows[2], "IsOver"));
            Assert.Equal("IsOver", GameRun.Part(rows[3], "IsOver"));
            Assert.Equal("Btn_Go (hidden)", GameRun.Part(rows[3], "Btn_Go"));
        }

        [Fact]
        public void TheMembersTabListsTheGuildsTwoMembers()
        {
            // eve has no vipLevel or contribution, and only her name is checked.
            game = new ServerRun(Guild("<Member><roleid>21</roleid><szRoleName>dora</szRoleName><level>12</level><vipLevel>2</vipLevel><laskWeekContribute>40</laskWeekContribute></Member>"
                + "<Member><roleid>22</roleid><szRoleName>eve</szRoleName><level>9</level></Member>"));
            string output = game.Play(() => Steps(
                "click _UIRoot/UIBottomLeft/RoleBtn",
                "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade",
                "click " + Trade + "/Buttons/Btn_TradeInfo",
                "frames 2",
                "show " + Trade + "/objTradeInfo"));
            string tab = GameRun.Shown(output, "show " + Trade + "/objTradeInfo");
            string[] rows = tab.Split("Item_TradeMember");
            // The text before the first row, plus one part for each member.
            Assert.Equal(3, rows.Length);
            Assert.Equal("LabName [UILabel text=\"dora\"]", GameRun.Part(rows[1], "LabName"));
            Assert.Equal("LabLv [UILabel text=\"12\"]", GameRun.Part(rows[1], "LabLv"));
            Assert.Equal("SprVip [UISprite sprite=V02]", GameRun.Part(rows[1], "SprVip"));
            Assert.Equal("LabGX [UILabel text=\"40\"]", GameRun.Part(rows[1], "LabGX"));
            Assert.Equal("LabName [UILabel text=\"eve\"]", GameRun.Part(rows[2], "LabName"));
            // LabJob is looked for over the whole tab, so the first one in it is checked.
            Assert.Equal("LabJob [UILabel text=\"" + game.Text(541734) + "\"]", GameRun.Part(tab, "LabJob"));
        }

        [Fact]
        public void TheGuildWindowClosesWithItsCloseButtonAndOpensAgain()
        {
            game = new ServerRun();
            string output = game.Play(() => Steps(
                "click _UIRoot/UIBottomLeft/RoleBtn",
                "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade",
                "click _UIRoot/UITrade/Btn_Close",
                "frames 2",
                "show _UIRoot/UITrade",
                "click _UIRoot/UIBottomLeft/RoleBtn",
                "click _UIRoot/UIBottom/RoleBtnList/Btn_Trade",
                "show _UIRoot/UITrade"));
            // shown[1] follows the close and shown[2] the reopen. The closed guild window stays in
            // the dump as hidden.
            string[] shown = output.Split("> show _UIRoot/UITrade\n");
            Assert.StartsWith("UITrade (hidden)", shown[1]);
            Assert.StartsWith("UITrade [UITrade]", shown[2]);
        }

        public void Dispose()
        {
            game?.Dispose();
        }
    }
}
