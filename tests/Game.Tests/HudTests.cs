using System;
using System.Collections.Generic;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The main screen (HUD) in the game: quests, map, skills, VIP, team, room, joystick, gifts,
    /// overlays, daily targets, the activity schedule and the next feature, through the host
    /// against the server stand-in.
    /// </summary>
    public class HudTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a server run of its own,
        /// and Dispose ends it.
        /// </summary>
        readonly ServerRun game = new ServerRun();

        const string Quests = "_UIRoot/UILeft/Quest/Panel_Quest/Grid_Quest";

        IEnumerable<string> Send(string command) => game.Send(command);

        [Fact]
        public void TrackerShowsTheRolesQuestsTakesUpdatesAndABountyTapOpensItsWindow()
        {
            // The bounty's detail reply is pushed only after WaitFor sees the client's query, so
            // the reply comes after the request.
            string output = game.Play(() => Steps(
                "show " + Quests,
                "show _UIRoot/UILeft/Quest/PlotInfo",
                Send("send MSGS2C_QUEST_UPDATE groupID=10 questID=1001 state=4 vars=5"),
                "show " + Quests,
                Send("send MSGS2C_QUEST_UPDATE groupID=10 questID=1001 state=1"),
                "show " + Quests,
                "click " + Quests + "/ItemQuest_4_3_40_4001",
                game.WaitFor("MSGC2S_QUERYREWARDQUESTDETAIL {"),
                Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4001"),
                "show _UIRoot/UIXuanShang",
                "click " + Quests + "/ItemQuest_2_2_50_5001",
                "frames 2",
                "show _UIRoot/UIAwakeSystem",
                "click _UIRoot/UILeft/Quest/PlotInfo",
                "frames 2",
                "show _UIRoot/UIElderScrolls"));
            // Three shows of the quest grid split the output into four pieces: the text before the
            // first show, then what follows each show up to the next one. The last piece runs to
            // the end of the output, so it also takes in the later window shows.
            string[] lists = output.Split("> show " + Quests + "\n");
            Assert.Equal(4, lists.Length);

            // The new role's quests: the main quest and the bounty taken, with their goals, then
            // the quests it can take; the main quest's chapter shows above them.
            string first = lists[1];
            // The row name ends with the group and quest IDs. The number before them follows the
            // state: it turns from 3 to 4 once state=4 is sent.
            Assert.Contains("ItemQuest_0_3_10_1001 [Item_questLeft]", first);
            Assert.Equal("Label_Type [UILabel text=\"[Main] " + game.Text(1010101) + "\"]", GameRun.Part(first, "Label_Type"));
            // This is read before any quest update is sent.
            Assert.Equal("Label_Num [UILabel text=\"(2/5)\"]", GameRun.Part(first, "Label_Num"));
            Assert.Contains("ItemQuest_4_3_40_4001 [Item_questLeft]", first);
            Assert.Contains("ItemQuest_1_2_20_2001 [Item_questLeft]", first);
            Assert.Contains("ItemQuest_2_2_50_5001 [Item_questLeft]", first);
            // Rows are counted by their component tag. Split yields one more piece than there are
            // matches, hence the minus one. A hidden row shows no tag, so it is not counted.
            Assert.Equal(4, first.Split("[Item_questLeft]").Length - 1);
            string plot = GameRun.Shown(output, "show _UIRoot/UILeft/Quest/PlotInfo");
            Assert.Equal("Reduced_value [UILabel text=\"20%\"]", GameRun.Part(plot, "Reduced_value"));
            Assert.Equal("Label_Name [UILabel text=\"" + string.Format(game.Text(530510), game.Text(530202)) + "\"]", GameRun.Part(plot, "Label_Name"));

            // Its goal reached, the main quest's row can be handed in.
            Assert.StartsWith("ItemQuest_0_4_10_1001 [Item_questLeft]", GameRun.Part(lists[2], "ItemQuest_0_4_10_1001"));
            Assert.Equal("Complete", GameRun.Part(lists[2], "Complete"));

            // Handed in, the next quest of its group (whose previous quest it is) can be taken,
            // with the level it needs.
            Assert.Null(GameRun.Part(lists[3], "ItemQuest_0_4_10_1001"));
            Assert.Contains("ItemQuest_0_2_10_1002 [Item_questLeft]", lists[3]);
            // Text 90065 takes the level the next quest needs, which is 2 here.
            Assert.Equal("Label_Des [UILabel text=\"" + string.Format(game.Text(90065), 2) + "\"]", GameRun.Part(lists[3], "Label_Des"));

            Assert.StartsWith("UIXuanShang [UIXuanShang]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIXuanShang"), "UIXuanShang"));
            // The job quest opens the awakening, the chapter its elder.
            Assert.StartsWith("UIAwakeSystem [UIAwakeSystem]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIAwakeSystem"), "UIAwakeSystem"));
            Assert.StartsWith("UIElderScrolls [UIElderScrolls]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIElderScrolls"), "UIElderScrolls"));
        }

        [Fact]
        public void MinimapShowsTheMapEnteredAndTheMapChangedTo()
        {
            const string Name = "_UIRoot/UITopRight/Map/LabelName";
            string output = game.Play(() => Steps(
                "show " + Name,
                Send("send MSGS2C_CHANGEMAP mapid=2 mapline=0 scenetype=0"),
                "show " + Name,
                "click _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale",
                "show _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale/bg",
                "click _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale",
                "show _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale/bg"));
            string[] names = output.Split("> show " + Name + "\n");
            // On the first map the name carries a line suffix formatted with 1. The map changed to
            // with mapline=0 shows the bare name.
            Assert.Equal("LabelName [UILabel text=\"" + game.Text(1010201) + string.Format(game.Text(100577), 1) + "\"]", GameRun.Part(names[1], "LabelName"));
            Assert.Equal("LabelName [UILabel text=\"" + game.Text(1010202) + "\"]", GameRun.Part(names[2], "LabelName"));

            // The fold button's arrow turns when the minimap folds away and back when it returns.
            string[] arrows = output.Split("> show _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale/bg\n");
            Assert.Contains("flip=", GameRun.Part(arrows[1], "bg"));
            Assert.DoesNotContain("flip=", GameRun.Part(arrows[2], "bg"));
        }

        [Fact]
        public void AutoFightShowsItsMarkAndTheSkillBarAndASetKeyMovesASkill()
        {
            const string Skills = "_UIRoot/UIBottomRight/Fight/SkillList";
            string output = game.Play(() => Steps(
                "show _UIRoot/UIBottomRight",
                "click _UIRoot/UIBottomRight/Btn_AutoFight",
                "show " + Skills,
                "show _UIRoot/UIEffect",
                Send("send MSGS2C_SETKEY key=3 value=1002"),
                Send("send MSGS2C_SETKEY key=1 value=0"),
                "show " + Skills));
            // This is read before the auto-fight tap.
            Assert.Equal("Fight (hidden)", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomRight"), "Fight"));
            string[] bars = output.Split("> show " + Skills + "\n");
            // Splitting at Item_Skill1 puts the icons before that slot in one piece and the rest
            // in the other, so each Part reaches that slot's icon first.
            Assert.Equal("Icon [UISprite sprite=Skill_Slash]", GameRun.Part(bars[1].Split("Item_Skill1")[0], "Icon"));
            Assert.Equal("Icon [UISprite sprite=Skill_Whirl]", GameRun.Part(bars[1].Split("Item_Skill1")[1], "Icon"));
            Assert.Equal("Item_Skill3 (hidden)", GameRun.Part(bars[1], "Item_Skill3"));
            Assert.Equal("SprAutoFight", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIEffect"), "SprAutoFight"));

            // The set keys move the whirl skill. Key 3 gets skill 1002, shown as Skill_Whirl, and
            // key 1 is set to 0 and hidden.
            Assert.Equal("Item_Skill1 (hidden)", GameRun.Part(bars[2], "Item_Skill1"));
            Assert.Equal("Icon [UISprite sprite=Skill_Whirl]", GameRun.Part(bars[2].Split("Item_Skill3")[1], "Icon"));
        }

        [Fact]
        public void VipValueShowsTheLevelItReachesInTheVipTable()
        {
            string output = game.Play(() => Steps(
                Send("send MSGS2C_VIP_UPDATEDUETIME nPlayerID=10001 nDueTime=2000000000"),
                Send("send MSGS2C_UPDATEVIPVALUE nPlayerID=10001 nValue=499"),
                "show _UIRoot/UITopLeft/Btns/Btn_VIP",
                Send("send MSGS2C_UPDATEVIPVALUE nPlayerID=10001 nValue=500"),
                "show _UIRoot/UITopLeft/Btns/Btn_VIP"));
            string[] vip = output.Split("> show _UIRoot/UITopLeft/Btns/Btn_VIP\n");
            // 499 and 500 sit either side of a step in the VIP table: 499 still shows level 1, and
            // 500 itself reaches level 2.
            Assert.Equal("LvL [UILabel text=\"1\"]", GameRun.Part(vip[1], "LvL"));
            Assert.Equal("LvL [UILabel text=\"2\"]", GameRun.Part(vip[2], "LvL"));
        }

        [Fact]
        public void DragOnTheTouchAreaSetsTheJoystickDirection()
        {
            string output = game.Play(() => Steps(
                "show _UIRoot/UIBottomLeft/Touch",
                "drag _UIRoot/UIBottomLeft/Touch 30 40",
                "show _UIRoot/UIBottomLeft/Touch"));
            string[] touch = output.Split("> show _UIRoot/UIBottomLeft/Touch\n");
            // At rest the touch background is fully transparent. After the drag it is at half
            // alpha and bg1 is shown.
            Assert.Equal("bg [UISprite sprite= alpha=0] [TweenAlpha]", GameRun.Part(touch[1], "bg"));
            Assert.Equal("bg [UISprite sprite= alpha=0.5] [TweenAlpha]", GameRun.Part(touch[2], "bg"));
            Assert.Equal("bg1 [UISprite sprite=] [TweenAlpha]", GameRun.Part(touch[2], "bg1"));
        }

        [Fact]
        public void GiftMessagesShowThePreGiftAndTheNewPlayerGiftCountdown()
        {
            const string Gift = "_UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_NewPlayerGift/Lab_CountDown";
            string output = game.Play(() => Steps(
                "show _UIRoot/UITopLeft/Btn_PreGift",
                Send("send MSGS2C_PRE_PRIVILEGEGOODS nID=1 nStartTime=1 nEndTime=2000000000"),
                Send("send MSGS2C_MISC_NEWPLAYERREWARD nRemainTime=100"),
                "show _UIRoot/UITopLeft/Btn_PreGift",
                "frames 30",
                "show " + Gift,
                "frames 60",
                "show " + Gift));
            string[] pre = output.Split("> show _UIRoot/UITopLeft/Btn_PreGift\n");
            Assert.Equal("Btn_PreGift (hidden)", GameRun.Part(pre[1], "Btn_PreGift"));
            Assert.Equal("Btn_PreGift [UIButton]", GameRun.Part(pre[2], "Btn_PreGift"));
            string[] left = output.Split("> show " + Gift + "\n");
            string first = GameRun.Part(left[1], "Lab_CountDown"), later = GameRun.Part(left[2], "Lab_CountDown");
            // nRemainTime=100 is 00:01:40. Both reads keep the 00:01: prefix only while fewer than
            // 40 seconds pass between the message and the second read.
            Assert.StartsWith("Lab_CountDown [UILabel text=\"00:01:", first);
            Assert.StartsWith("Lab_CountDown [UILabel text=\"00:01:", later);
            // Both labels share the same fixed-width time text, so an ordinal compare orders them
            // by time. The later read must show less time left.
            Assert.True(string.CompareOrdinal(later, first) < 0, first + " then " + later);
        }

        [Fact]
        public void DayTargetOpensTheActivityWindowWithItsVitalityAndAReachedStageShowsTheRedDot()
        {
            const string DayTarget = "_UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_DayTarget";
            string output = game.Play(() => Steps(
                "show " + DayTarget,
                "click " + DayTarget,
                "frames 3",
                "show _UIRoot/UIGameActive/UIDayTarget",
                Send("send MSGS2C_MISC_VITALITY_STAGE_REACH nStageID=1"),
                "show " + DayTarget));
            string[] dots = output.Split("> show " + DayTarget + "\n");
            // The dot is hidden before the stage message and shows after nStageID=1.
            Assert.Equal("Icon_red (hidden)", GameRun.Part(dots[1], "Icon_red"));
            Assert.Equal("Icon_red", GameRun.Part(dots[2], "Icon_red"));
            string panel = GameRun.Shown(output, "show _UIRoot/UIGameActive/UIDayTarget");
            // Splitting at each vitality row makes Part read that row's name rather than the first
            // name in the panel.
            Assert.Equal("Label_Name [UILabel text=\"" + game.Text(300101) + "\"]", GameRun.Part(panel.Split("Item_Vitality_1")[1], "Label_Name"));
            Assert.Equal("Label_Name [UILabel text=\"" + game.Text(300102) + "\"]", GameRun.Part(panel.Split("Item_Vitality_2")[1], "Label_Name"));
            Assert.Equal("Lab_Vitality [UILabel text=\"0/100\"]", GameRun.Part(panel, "Lab_Vitality"));
        }

        [Fact]
        public void TeamDataListsTheMembersAndLeaveAsksTheServer()
        {
            string output = game.Play(() => Steps(
                Send("send MSGS2C_TEAM_INFO leaderID=10001 members=[{dwUserID=10001, szName=carol3, nLevel=1}, {dwUserID=7, szName=bob, nLevel=5}]"),
                "click _UIRoot/UILeft/Btn_team",
                "show _UIRoot/UILeft/Panel_Team",
                "click _UIRoot/UILeft/Panel_Team/Btn_LikiDuiwu",
                game.WaitFor("MSGC2S_LEAVETEAM"),
                Send("send MSGS2C_TEAM_INFO leaderID=0 members=[]"),
                "show _UIRoot/UILeft/Panel_Team"));
            string[] team = output.Split("> show _UIRoot/UILeft/Panel_Team\n");
            // The trailing space keeps the split on the row for user 7 and off any longer ID that
            // starts with 7.
            Assert.Equal("Label_Name [UILabel text=\"bob\"]", GameRun.Part(team[1].Split("Item_Team7 ")[1], "Label_Name"));
            Assert.Equal("Label_ExAdd [UILabel text=\"" + game.Text(530626) + "\"]", GameRun.Part(team[1], "Label_ExAdd"));
            Assert.Equal("Item_No (hidden)", GameRun.Part(team[1], "Item_No"));
            // Once the empty team info arrives (leaderID=0, no members), the no-team item shows
            // and the leave button hides.
            Assert.Equal("Item_No [UIButton]", GameRun.Part(team[2], "Item_No"));
            Assert.Equal("Btn_LikiDuiwu (hidden)", GameRun.Part(team[2], "Btn_LikiDuiwu"));
        }

        [Fact]
        public void NextFeatureMessageOpensThePreviewAndItsButtonReportsTheFeature()
        {
            string output = game.Play(() => Steps(
                Send("send MSGS2C_MISC_NEWFUNC_ACHIEVE nID=1"),
                "show _UIRoot/UINewFunction",
                Send("send MSGS2C_MISC_NEWFUNC_ACHIEVE nID=2"),
                "show _UIRoot/UINewFunction",
                "click _UIRoot/UINewFunction/Btn_Get",
                game.WaitFor("MSGC2S_MISC_NEWFUNC_ACHIEVE {cmd=1027, msgtype=0, nID=2}"),
                "show _UIRoot/UINewFunction"));
            string[] shown = output.Split("> show _UIRoot/UINewFunction\n");
            // Feature 1 is not reached: its not-reached mark shows and there is nothing to take.
            Assert.Equal("Lab_Name [UILabel text=\"" + game.Text(541721) + "\"]", GameRun.Part(shown[1], "Lab_Name"));
            Assert.Equal("ObjNoReach", GameRun.Part(shown[1], "ObjNoReach"));
            Assert.Equal("Btn_Get (hidden)", GameRun.Part(shown[1], "Btn_Get"));
            // The second feature is reached by its quest state and has a reward to take.
            Assert.Equal("Lab_Name [UILabel text=\"" + game.Text(541724) + "\"]", GameRun.Part(shown[2], "Lab_Name"));
            Assert.Equal("Btn_Get [UIButton]", GameRun.Part(shown[2], "Btn_Get"));
            // After the reward is taken, the preview window hides.
            Assert.Equal("UINewFunction (hidden)", GameRun.Part(shown[3], "UINewFunction"));
        }

        [Fact]
        public void ScheduleShowsActivitiesUnderWayOrWhenTheyStartAndTheVipExtraTimes()
        {
            // Activity 3 runs all day from 00:00 and has a later slot in five minutes; activity 4
            // runs all day tomorrow only (a whole-day slot has no start time to show).
            DateTime now = DateTime.UtcNow, soon = now.AddMinutes(5);
            // Edit swaps exact text, so the old ActiveItem line must match the file as it stands,
            // full-width commas included. The new list adds activities 3 and 4.
            // ((int)now.DayOfWeek + 1) % 7 is tomorrow with Sunday as 0; on a Saturday (6) it
            // wraps to 0.
            game.Run.Edit("PC/b.config.unity3d/active.xml", "<ActiveItem Index=\"1\" ActiveSList=\"1，2，50\" />",
                "<Active ID=\"3\" LevelLimit=\"1\" LastTime=\"86400\" MaxCount=\"1\" ShowInDay=\"1\"><time><timeinfo Week=\"-1\" Hour=\"0\" Min=\"0\" /><timeinfo Week=\"-1\" Hour=\"" + soon.Hour + "\" Min=\"" + soon.Minute + "\" /></time></Active>"
                + "<Active ID=\"4\" LevelLimit=\"1\" LastTime=\"600\" MaxCount=\"1\" ShowInDay=\"1\"><time><timeinfo Week=\"" + ((int)now.DayOfWeek + 1) % 7 + "\" Hour=\"-1\" Min=\"-1\" /></time></Active>"
                + "<ActiveItem Index=\"1\" ActiveSList=\"1，2，3，4，50\" />");
            // Activity 50 opens at the role's level here, so it shows when it starts.
            game.Run.Edit("PC/b.config.unity3d/active.xml", "LevelLimit=\"30\"", "LevelLimit=\"1\"");
            const string List = "_UIRoot/UIGameActive/UIDayTarget/ActiveList";
            string output = game.Play(() => Steps(
                Send("send MSGS2C_VIP_UPDATEDUETIME nPlayerID=10001 nDueTime=2000000000"),
                Send("send MSGS2C_UPDATEVIPVALUE nPlayerID=10001 nValue=500"),
                "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_DayTarget",
                "frames 3",
                "show " + List));
            string list = GameRun.Shown(output, "show " + List);
            // The newline after the ID stops an ID from matching a longer one that starts with it,
            // such as 5 and 50. The piece after the split holds this row and every row below it,
            // so Part finds this row's labels first.
            string Row(int id) => list.Split("Item_Active_" + id + "\n")[1];
            string underWay = "Label_Time [UILabel text=\"" + game.Text(1010401) + "\"]";
            Assert.Equal(underWay, GameRun.Part(Row(1), "Label_Time"));
            Assert.Equal(underWay, GameRun.Part(Row(2), "Label_Time"));
            Assert.Equal(underWay, GameRun.Part(Row(3), "Label_Time"));
            // Activity 4's only slot is tomorrow's whole day, so no time text is shown.
            Assert.Equal("Label_Time [UILabel text=\"\"]", GameRun.Part(Row(4), "Label_Time"));
            // Which text wraps 20:00 depends on whether the current UTC hour is before 20.
            string at = string.Format(game.Text(now.Hour < 20 ? 100379 : 100380), "20:00");
            Assert.Equal("Label_Time [UILabel text=\"" + at + "\"]", GameRun.Part(Row(50), "Label_Time"));
            // With the VIP value of 500 sent above, row 1 shows 0/3 runs and a VIP part of 0/2.
            Assert.Equal("Label_Count [UILabel text=\"[00ff00]0/3[-]\"]", GameRun.Part(Row(1), "Label_Count"));
            Assert.Equal("Label_Vip [UILabel text=\"[00ff00]" + game.Text(199003) + "0/2[-]\"]", GameRun.Part(Row(1), "Label_Vip"));
        }

        [Fact]
        public void RoomInfoShowsTheTargetTheGradeAndTheCountdownAndReEnteringAsksForTheRoom()
        {
            // These are Unix seconds: the room ends 600 s from now and its stage ends 300 s from
            // now.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // Confirming the re-entry tip asks to enter room 101, the roomindex sent earlier.
            string output = game.Play(() => Steps(
                Send("send MSGS2C_CHANGEMAP mapid=101 mapline=0 scenetype=101"),
                Send("send MSGS2C_COPYROOM_INFO roomindex=101 isfirst=1 endtime=" + (now + 600) + " stage=4 stagetime=" + (now + 300) + " batch=1 batchsum=3 targetstrid=1010501 targetdes=10_0，10"),
                "frames 30",
                "show _UIRoot/UILeft",
                "show _UIRoot/UITopRight/Btn/RoomBtnList",
                Send("send MSGS2C_COPYROOM_REENTER remaincount=2"),
                "click _UIRoot/UIMessageTip/BtnOK",
                game.WaitFor("MSGC2S_COPYROOM_ENTER {cmd=1007, msgtype=0, index=101}")));
            string left = GameRun.Shown(output, "show _UIRoot/UILeft");
            Assert.Equal("Quest (hidden)", GameRun.Part(left, "Quest"));
            Assert.Equal("Panel_Room [UIButton]", GameRun.Part(left, "Panel_Room"));
            // Lab_Top is the targetstrid text formatted with 0 and 10.
            Assert.Equal("Lab_Top [UILabel text=\"" + string.Format(game.Text(1010501), 0, 10) + "\"]", GameRun.Part(left, "Lab_Top"));
            Assert.Equal("Score [UISprite sprite=jiesuan_a]", GameRun.Part(left.Split("evaluate")[1], "Score"));
            // batch=1 shows as wave 1.
            Assert.Contains("(wave 1)", GameRun.Part(left.Split("evaluate")[1], "Lab_CultDown"));
            string buttons = GameRun.Shown(output, "show _UIRoot/UITopRight/Btn/RoomBtnList");
            Assert.StartsWith("RoomBtnList [", GameRun.Part(buttons, "RoomBtnList"));
            // endtime is now+600 and the pattern accepts only 580 to 599 seconds left. So the
            // steps up to the show must take under 20 seconds, and a reading of 600 fails.
            Assert.Matches("Time \\[UILabel text=\"Leaving in 5[89][0-9]s\"\\]", GameRun.Part(buttons, "Time"));
        }

        [Fact]
        public void TeamInvitationsKeepTheQuestTabAndChooseTheNewFirstRowOnASecondOpening()
        {
            const string Open = "click _UIRoot/UIBottom/UIChat/BtnList/BtnTeam";
            string output = game.Play(() => Steps(
                Send("send MSGS2C_QUESTIFAGREED2JOINTEAM dwTeamID=5 dwReqUserID=7"),
                Open,
                "frames 2",
                "show _UIRoot/UILeft/Btn_quest",
                "click _UIRoot/UITeamTip/Btn_Close",
                "frames 2",
                Send("send MSGS2C_QUESTIFAGREED2JOINTEAM dwTeamID=6 dwReqUserID=8"),
                Open,
                "frames 2",
                "show _UIRoot/UITeamTip/PanelInvite/Grid",
                "click _UIRoot/UITeamTip/Btn_Yes",
                game.WaitFor("MSGC2S_ANSWERINVITE2TEAM")));
            // The quest tab's toggle is still on after the team tip has opened and closed.
            Assert.Equal("Btn_quest [UIButton] [UIToggle value=True group=1]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UILeft/Btn_quest"), "Btn_quest"));
            string rows = GameRun.Shown(output, "show _UIRoot/UITeamTip/PanelInvite/Grid");
            // The second opening selects the first row. The answer it sends names team 6 and
            // requester 8, which is the invitation received second.
            Assert.StartsWith("ID_0 [Item_TeamApplyTip] [UIToggle value=True", GameRun.Part(rows, "ID_0"));
            Assert.True(game.Logged("dwTeamID=6, dwReqUserID=8"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
