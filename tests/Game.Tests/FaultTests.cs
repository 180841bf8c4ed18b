/*
 * Each test builds a fresh game run, sometimes with the new role's XML or a config file rewritten
 * first, and feeds it scripted commands: clicks, frame waits, shows, messages sent in, and waits.
 * It then reads the text printed for each show and the logged messages. The `game` field holds the
 * run made by Game or ElderRedDot, and Send and Dispose work through it. Assertions split the
 * output on the show markers, pick one node's line with GameRun.Part, and count logged messages
 * with Logged and LoggedCount. ElderRedDot disposes and clears its own run, so one test can call
 * it twice.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Faults in the rules that the jobs rest on, one test a class mended, through the host
    /// against the server stand-in.
    /// </summary>
    public class FaultTests : IDisposable
    {
        /// <summary>
        /// The current run, shared by Send, the step methods and Dispose. It stays null until Game
        /// or ElderRedDot assigns it.
        /// </summary>
        ServerRun game;

        /// <summary>
        /// Starts the server stand-in with the new role's state changed by config.
        /// </summary>
        ServerRun Game(Func<string, string> config = null)
        {
            // This assigns the field as well as returning the run, so a test can chain Play on the
            // result and still use `game` afterwards. A null config leaves the role unchanged.
            return game = new ServerRun(config);
        }

        /// <summary>
        /// This needs Game to have run first. The step methods that call it are iterators, so the
        /// call happens while Play enumerates them, not when they are created.
        /// </summary>
        IEnumerable<string> Send(string command) => game.Send(command);

        const string Reborn = "_UIRoot/UIReborn";

        /// <summary>
        /// The role dies three times in turn. The first death costs 1000 gems to revive on the
        /// spot. The second is on map 101 with no cost or flags in the message. The third costs 10
        /// gems. The test gives the role 100 gems.
        /// </summary>
        IEnumerable<string> DieAndRevive()
        {
            // The player revives by itself (the social settings' auto revive).
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 15";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_System";
            yield return "click _UIRoot/UISystemSetting/Toggles/Btn_Social";
            // Auto revive is switched on once here, and all three deaths below rely on it.
            yield return "click _UIRoot/UISystemSetting/UIPersonalTailor/Check_AutoRelive";
            // Unaffordable in the field: the on-the-spot revive is neither sent by itself nor on
            // a click; the peaceful one is sent.
            foreach (string c in Send("send MSGS2C_RELIVE_INFO nKillerType=1 szKillerName=bob ucCanCurPosRelive=1 reliveGem=1000 ucGoHomeRelive=1 ucCanNowRelive=1"))
                yield return c;
            // These 180 frames give the automatic revive time to act if it wrongly would. Both
            // buttons are then clicked, so only the peaceful revive (type=2) may be logged from
            // this death.
            yield return "frames 180";
            yield return "click " + Reborn + "/Function/Btn_Place";
            yield return "click " + Reborn + "/Function/Btn_Peace";
            // In a copy whose map revives on the spot: sent after 5 s.
            foreach (string c in Send("send MSGS2C_CHANGEMAP mapid=101 mapline=1 scenetype=101"))
                yield return c;
            // This RELIVE_INFO carries no gem cost or revive flags, so the revive sent after it
            // comes from the map alone. It is the first of the two type=1 messages the test
            // counts.
            foreach (string c in Send("send MSGS2C_RELIVE_INFO nKillerType=1 szKillerName=bob"))
                yield return c;
            // This is the first of the two Reborn shows. The test checks its piece for the FreeReb
            // node.
            yield return "show " + Reborn;
            yield return "frames 160";
            // The next death does not start until the logged text ends with type=1}, the close of
            // this death's revive message.
            foreach (string c in game.WaitFor("type=1}"))
                yield return c;
            // Affordable in the field: sent by itself after 5 s.
            foreach (string c in Send("send MSGS2C_CHANGEMAP mapid=1 mapline=1 scenetype=0"))
                yield return c;
            // reliveGem=10 is within the 100 gems the test gives, unlike 1000 in the first death,
            // so this death is affordable.
            foreach (string c in Send("send MSGS2C_RELIVE_INFO nKillerType=1 szKillerName=bob ucCanCurPosRelive=1 reliveGem=10 ucGoHomeRelive=1 ucCanNowRelive=1"))
                yield return c;
            yield return "frames 90";
            foreach (string c in ServerRun.Wait())
                yield return c;
            // This show follows the 90 frames above. It is the point the test's "some three
            // seconds" check reads, while the window still shows its countdown.
            yield return "show " + Reborn;
            // The further 60 frames and the wait let the countdown finish, so the automatic revive
            // sends the second type=1 message.
            yield return "frames 60";
            foreach (string c in ServerRun.Wait())
                yield return c;
        }

        [Fact]
        public void TheOnTheSpotReviveIsSentOnlyWhereOfferedAndAffordableAndByItselfAfterFiveSeconds()
        {
            // The role's gems are raised from 0 to 100, so the 10-gem revive is affordable and the
            // 1000-gem one is not.
            string output = Game(xml => xml.Replace("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">100</Amount>")).Play(DieAndRevive);
            // There are two Reborn shows, so the output splits into three pieces: [0] before any
            // show, [1] the copy death and [2] the affordable death.
            string[] shown = output.Split("> show " + Reborn + "\n");
            Assert.Equal(3, shown.Length);
            Assert.Equal("FreeReb", GameRun.Part(shown[1], "FreeReb"));
            // Some three seconds into the affordable death, still counting down.
            Assert.StartsWith("UIReborn [UIReborn]", shown[2]);
            // One type=2 comes from the first death's peaceful click. Two type=1 come from the
            // copy and affordable deaths. A send from Btn_Place or an automatic send in the first
            // death would change these counts.
            Assert.Equal(1, game.LoggedCount("MSGC2S_RELIVE_SELECT {cmd=1049, msgtype=0, type=2}"));
            Assert.Equal(2, game.LoggedCount("MSGC2S_RELIVE_SELECT {cmd=1049, msgtype=0, type=1}"));
        }

        const string Boss = "_UIRoot/UIWorldBOSS";

        /// <summary>
        /// This picks the third boss tab and confirms the entry in both dialogs, then shows the
        /// entry-count tip and the bottom tip.
        /// </summary>
        IEnumerable<string> EnterXW()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_MyBoss";
            yield return "click " + Boss + "/ItemTog2/btn_Boss_3";
            yield return "click " + Boss + "/ObjDetail/Btn_Enter";
            yield return "click " + Boss + "/UIEnterXW/Btn_Enter";
            yield return "show " + Boss + "/ObjDetail/LabPLTip";
            yield return "show _UIRoot/UIBottomTip";
            foreach (string c in ServerRun.Wait())
                yield return c;
        }

        [Fact]
        public void XWEntriesLeftBelowZeroRefuseTheEntry()
        {
            // Three entries a day and no VIP bonus; four used (the VIP that gave one has lapsed).
            string output = Game(xml => xml.Replace("<ThousandOverLayer>0</ThousandOverLayer>",
                "<ThousandOverLayer>0</ThousandOverLayer><ScriptData><Value Name=\"day_entercount_room_904\" Value=\"4\" /></ScriptData>")).Play(EnterXW);
            // With three entries allowed and four used, the count left is 3 − 4 = −1. Text 500054
            // is formatted with that −1, tip 503000 must show, and no MSGC2S_MISC_CHUANSONG may be
            // logged.
            Assert.Equal("LabPLTip [UILabel text=\"" + string.Format(game.Text(500054), -1) + "\"]", GameRun.Part(GameRun.Shown(output, "show " + Boss + "/ObjDetail/LabPLTip"), "LabPLTip"));
            Assert.Equal("Label [UILabel text=\"" + game.Text(503000) + "\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomTip"), "Label"));
            Assert.False(game.Logged("MSGC2S_MISC_CHUANSONG"));
        }

        IEnumerable<string> GoToGems()
        {
            // A king boss below its VIP level costs gems the role lacks: the no-goods tip's way.
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_MyBoss";
            yield return "click " + Boss + "/ItemTog2/btn_Boss_2";
            yield return "click " + Boss + "/ObjDetail/Btn_Enter";
            // Btn_Go follows the no-goods tip's way. The test rewrites that way in
            // CurrencyConfig.xml before playing.
            yield return "click _UIRoot/UINoGoodTIp/Btn_Go";
            yield return "frames 3";
            yield return "show _UIRoot/UIRecActives";
        }

        [Fact]
        public void AWayToTheRechargeRankTabBeforeItsEventShowsNoRows()
        {
            // The way changes from OpenType 62 / SpecialType 2 to 206 / 5. Game() is called with
            // no config, so only this file edit differs from the default run.
            Game().Run.Edit("CurrencyConfig.xml", "<GoWay OpenType=\"62\" SpecialType=\"2\" />", "<GoWay OpenType=\"206\" SpecialType=\"5\" />");
            string shown = GameRun.Shown(game.Play(GoToGems), "show _UIRoot/UIRecActives");
            // The rank tab itself must open, but its first row and its tab toggle both stay
            // hidden.
            Assert.Equal("UIRecRank [UIRecARank]", GameRun.Part(shown, "UIRecRank"));
            Assert.Equal("Item_Recharge1 (hidden)", GameRun.Part(shown, "Item_Recharge1"));
            Assert.Equal("Toggle_RRank (hidden)", GameRun.Part(shown, "Toggle_RRank"));
        }

        const string SkillUp = "_UIRoot/UIElderScrolls/UIElderSkillUP";

        IEnumerable<string> OpenElderSkills()
        {
            yield return "click _UIRoot/UILeft/Quest/PlotInfo";
            yield return "click _UIRoot/UIElderScrolls/UIElderBaseSkill/Btn_UpSkill";
            yield return "show " + SkillUp + "/Item_Enchant1";
        }

        /// <summary>
        /// The red dot of the elder's first enchant, whose next level takes one material (the
        /// role has it, the level and the experience), at that level's base odds.
        /// </summary>
        string ElderRedDot(string ratio)
        {
            // Level 20, 300 LiLian and two elder_page items meet the next level's other needs, so
            // BaseRatio alone decides the red dot.
            Game(xml => xml.Replace("<Level>1</Level>", "<Level>20</Level>").Replace("<Amount Type=\"EML_LILIAN\">100</Amount>", "<Amount Type=\"EML_LILIAN\">300</Amount>")
                .Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"7\" OrgName=\"elder_page\" Amount=\"2\" /></Bag>"));
            // This changes the BaseRatio of the level that needs 300 LiLian. The callers probe
            // 8000 from both sides.
            game.Run.Edit("PC/b.config.unity3d/elder.xml", "NeedLiLian=\"300\" BaseRatio=\"8000\"", "NeedLiLian=\"300\" BaseRatio=\"" + ratio + "\"");
            string dot = GameRun.Part(GameRun.Shown(game.Play(OpenElderSkills), "show " + SkillUp + "/Item_Enchant1"), "RedTip");
            // Each call builds its own run, so it releases the run and clears the field before
            // returning. The next call then starts fresh, and Dispose finds nothing left.
            game.Dispose();
            game = null;
            return dot;
        }

        [Fact]
        public void TheElderEnchantsRedDotWantsEightyPercentOddsWithASingleMaterialToo()
        {
            // 8000 shows the dot and 7999 hides it, which is the eighty-percent boundary in the
            // test name.
            Assert.Equal("RedTip", ElderRedDot("8000"));
            Assert.Equal("RedTip (hidden)", ElderRedDot("7999"));
        }

        const string Awake = "_UIRoot/UIAwakeSystem";

        IEnumerable<string> OpenAwakening()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_Awake";
            yield return "frames 3";
            yield return "show " + Awake;
        }

        [Fact]
        public void AnAwakeningGoalWhoseTextHoldsASingleAtSignShowsTheWindowAndTheGoal()
        {
            // The job quest in progress, its goal's text holding one '@' that is not last.
            Game(xml => xml.Replace("<Level>1</Level>", "<Level>40</Level>").Replace("</Quests>",
                "<Quest><groupID>50</groupID><questID>5001</questID><state>3</state><vars><unsignedInt>0</unsignedInt></vars></Quest></Quests>"));
            // The goal's text in String_cn.xml is replaced with one holding a single '@'
            // mid-string. The expected label keeps that text unchanged and appends the (0 / 1 )
            // progress.
            game.Run.Edit("String_cn.xml", "<S ID=\"1010133\">Pass the trial</S>", "<S ID=\"1010133\">Meet the master @ the hall</S>");
            string shown = GameRun.Shown(game.Play(OpenAwakening), "show " + Awake);
            Assert.Equal("UIAwakeSystem [UIAwakeSystem]", GameRun.Part(shown, "UIAwakeSystem"));
            Assert.Equal("Label_Dist1010133 [UILabel text=\"Meet the master @ the hall(0 / 1 )\"]", GameRun.Part(shown, "Label_Dist1010133"));
        }

        [Fact]
        public void TheAwakeningOpenedAgainShowsItsGoalAsItNowStands()
        {
            Game(xml => xml.Replace("<Level>1</Level>", "<Level>40</Level>").Replace("</Quests>",
                "<Quest><groupID>50</groupID><questID>5001</questID><state>3</state><vars><unsignedInt>0</unsignedInt></vars></Quest></Quests>"));
            // GameRun.Steps chains the first opening, a close, the update that raises vars to 1,
            // and a second opening into one play. The two shows can then be compared.
            string output = game.Play(() => GameRun.Steps(OpenAwakening(), "click " + Awake + "/Btn_Close",
                Send("send MSGS2C_QUEST_UPDATE groupID=50 questID=5001 state=3 vars=1"), OpenAwakening()));
            string[] shown = output.Split("> show " + Awake);
            Assert.Equal("Label_Dist1010133 [UILabel text=\"Pass the trial(0 / 1 )\"]", GameRun.Part(shown[1], "Label_Dist1010133"));
            // After reopening, the label must read 1 / 1. A label kept from the first opening
            // would still read 0 / 1.
            Assert.Equal("Label_Dist1010133 [UILabel text=\"Pass the trial(1 / 1 )\"]", GameRun.Part(shown[2], "Label_Dist1010133"));
        }

        [Fact]
        public void AMainQuestToTakeBesideAChapterInNoScrollKeepsItsOwnText()
        {
            // The main quest handed in, so the next can be taken; a chapter quest whose group no
            // elder scroll holds.
            Game(xml => xml.Replace("<state>3</state>\n        <vars>\n          <unsignedInt>2</unsignedInt>",
                "<state>1</state>\n        <vars>\n          <unsignedInt>5</unsignedInt>").Replace("<groupID>40</groupID>\n        <questID>4001</questID>",
                "<groupID>30</groupID>\n        <questID>3001</questID>"));
            // Deleting Group 30 from quest.xml leaves chapter quest 3001 in no elder scroll. The
            // role XML above marks the main quest state 1 with vars 5 and swaps chapter quest 4001
            // for 3001.
            game.Run.Edit("PC/b.config.unity3d/quest.xml", "<Group>30</Group>", string.Empty);
            // The play is a single show, so the quest panel is read as it stands on entry.
            string shown = GameRun.Shown(game.Play(() => new[] { "show _UIRoot/UILeft/Quest" }), "show _UIRoot/UILeft/Quest");
            Assert.StartsWith("ItemQuest_0_2_10_1002 [Item_questLeft]", GameRun.Part(shown, "ItemQuest_0_2_10_1002"));
            // The main quest row must keep its own description: text 90065 formatted with 2.
            // PlotInfo stays hidden.
            Assert.Equal("Label_Des [UILabel text=\"" + string.Format(game.Text(90065), 2) + "\"]", GameRun.Part(shown, "Label_Des"));
            Assert.Equal("PlotInfo (hidden)", GameRun.Part(shown, "PlotInfo"));
        }

        public void Dispose()
        {
            // `game` is null if no run was made or if ElderRedDot already released it.
            game?.Dispose();
        }
    }
}
