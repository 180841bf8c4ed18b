using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The awakening's step and skill, the world war's notice without a camp, the rank titles and
    /// the offline settings, through the host against the server stand-in.
    /// </summary>
    public class AwakeRankOfflineTests : IDisposable
    {
        /// <summary>
        /// Each test builds its own run, some with the role's state edited, so the field is set at
        /// the start of each test.
        /// </summary>
        ServerRun game;

        public void Dispose()
        {
            game.Dispose();
        }

        /// <summary>
        /// Commands here are server console lines, so "send" is put in front.
        /// </summary>
        IEnumerable<string> Send(string command) => game.Send("send " + command);

        const string Awake = "_UIRoot/UIAwakeSystem";

        IEnumerable<string> AwakeningStep()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_Awake";
            yield return "frames 3";
            yield return "click " + Awake + "/Btn_GetQuest";
            // The answer is typed only once the client's request is logged, so it replies to that
            // request instead of arriving unasked.
            foreach (string command in game.WaitFor("MSGC2S_MISC_OCCSTAGE_STEP"))
                yield return command;
            foreach (string command in Send("MSGS2C_MISC_OCCSTAGE_STEP nStep=2"))
                yield return command;
            foreach (string command in Send("MSGS2C_QUEST_UPDATE groupID=50 questID=5001 state=3 vars=0"))
                yield return command;
            // The window is opened again so it is drawn from step 2 and the finished quest 5001.
            // The step label and the hidden quest button are read from this show.
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_Awake";
            yield return "frames 3";
            yield return "show " + Awake;
            foreach (string command in Send("MSGS2C_MISC_OCCSTAGEUP nOccStage=1"))
                yield return command;
            // Closing the success window is what brings up the awakened skill window read below.
            yield return "click _UIRoot/UIOccSuccess/Btn_Close";
            yield return "frames 3";
            yield return "show _UIRoot/UISkillAwakeUp";
        }

        [Fact]
        public void TheAwakeningStepReplyShowsStepTwoAndTheSuccessCloseShowsTheAwakenedSkill()
        {
            game = new ServerRun(s => s.Replace("<Level>1</Level>", "<Level>40</Level>"));
            string output = game.Play(AwakeningStep);
            string window = GameRun.Shown(output, "show " + Awake);
            Assert.Equal("LabStage [UILabel text=\"Step 2: " + game.Text(530831) + "\"]", GameRun.Part(window, "LabStage"));
            Assert.Equal("Btn_GetQuest (hidden)", GameRun.Part(window, "Btn_GetQuest"));
            Assert.Equal("LabName [UILabel text=\"" + game.Text(920301) + "\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UISkillAwakeUp"), "LabName"));
        }

        IEnumerable<string> WorldWar()
        {
            foreach (string command in Send("MSGS2C_MISC_ENTERWORLDWAR clanValue=4550 allianceValue=0"))
                yield return command;
            yield return "show _UIRoot";
            // The join button is clicked though no window should be open, and the click must send
            // nothing.
            yield return "click _UIRoot/UIWorldWard/Btn_Join";
            // Settle runs frames until the client is idle, so a late teleport request would be
            // logged before the check.
            foreach (string command in game.Settle())
                yield return command;
        }

        [Fact]
        public void TheWorldWarNoticeToARoleWithNoCampOpensNeitherWindowAndSendsNothing()
        {
            game = new ServerRun();
            string shown = GameRun.Shown(game.Play(WorldWar), "show _UIRoot");
            Assert.Null(GameRun.Part(shown, "UIWorldWarReport"));
            Assert.Null(GameRun.Part(shown, "UIWorldWard"));
            Assert.False(game.Logged("MSGC2S_MISC_CHUANSONG"));
        }

        IEnumerable<string> RankTitles()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Rank";
            foreach (string command in game.WaitFor("RelationUserListCmd {"))
                yield return command;
            foreach (string command in Send("MSGS2C_MISC_RANKTITLEINFO num=2 data=[{}, {}]"))
                yield return command;
            yield return "click _UIRoot/UIRank/ObjTitle/Btn_Title";
            yield return "frames 2";
            yield return "show _UIRoot/UIRank/UITitle/Panel/Wrap";
        }

        [Fact]
        public void TwoRankTitlesShowTwoRows()
        {
            game = new ServerRun();
            string rows = GameRun.Shown(game.Play(RankTitles), "show _UIRoot/UIRank/UITitle/Panel/Wrap");
            Assert.Equal("Item_Title1 [Item_RankTitle]", GameRun.Part(rows, "Item_Title1"));
            Assert.Equal("Item_Title2 (hidden)", GameRun.Part(rows, "Item_Title2"));
        }

        const string Setting = "_UIRoot/UISystemSetting";

        IEnumerable<string> OfflineSettings()
        {
            foreach (string command in Send("MSGS2C_SETOFFLINEAF _autohp_prop=35 _automp_prop=60 _autobuy=1"))
                yield return command;
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 10";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_System";
            yield return "frames 3";
            // On the first visit the page is left with nothing changed. Settle lets any request
            // that visit would send reach the log before the second visit.
            yield return "click " + Setting + "/Toggles/Btn_OffLine";
            yield return "frames 3";
            yield return "click " + Setting + "/Toggles/Btn_System";
            foreach (string command in game.Settle())
                yield return command;
            yield return "click " + Setting + "/Toggles/Btn_OffLine";
            yield return "frames 3";
            yield return "click " + Setting + "/UIOffLine/Panels/ObjTipBuyDrag/Toggle_B";
            yield return "click " + Setting + "/Btn_Close";
            foreach (string command in game.WaitFor("MSGC2S_SETOFFLINEAF"))
                yield return command;
        }

        [Fact]
        public void TheOfflinePageLeftUnchangedSendsNothingAndWithOneToggleChangedSendsOnce()
        {
            game = new ServerRun();
            game.Play(OfflineSettings);
            // There is one request in all, because the unchanged first visit sent none.
            Assert.Equal(1, game.LoggedCount("MSGC2S_SETOFFLINEAF {"));
            // The server's 35 and 60 come back as they were sent; only the buy toggle, sent as 1,
            // is flipped to 0.
            Assert.True(game.Logged("_autohp_prop=35, _automp_prop=60, _autobuy=0"));
        }
    }
}
