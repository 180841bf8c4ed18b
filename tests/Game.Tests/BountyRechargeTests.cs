using System;
using System.Collections.Generic;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The bounty's finish and hand-in, and the recharge events' tiers, through the host against
    /// the server stand-in: the requests their buttons send and the replies typed on its console.
    /// </summary>
    public class BountyRechargeTests : IDisposable
    {
        /// <summary>
        /// Only a test sets this field, so Dispose allows it to be unset.
        /// </summary>
        ServerRun game;

        /// <summary>
        /// Unlike the other test classes, each call here gives the whole console line, "send"
        /// included.
        /// </summary>
        IEnumerable<string> Send(string command) => game.Send(command);

        IEnumerable<string> WaitFor(string text) => game.WaitFor(text);

        const string Window = "_UIRoot/UIXuanShang";
        const string Bounty = Window + "/g0";

        /// <summary>
        /// The tracker's bounty row (quest 40/4001 at that state) tapped: its detail is asked for and
        /// answered, and the bounty window opens.
        /// </summary>
        IEnumerable<string> OpenBounty(int state)
        {
            // The row's name carries the quest's state, so callers pass the state the quest is in
            // at that point.
            yield return "click _UIRoot/UILeft/Quest/Panel_Quest/Grid_Quest/ItemQuest_4_" + state + "_40_4001";
            foreach (string command in WaitFor("MSGC2S_QUERYREWARDQUESTDETAIL {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4001 nMonsterID=1010121 nDescID=1010122 nRewardGold=50 nQfinshType=52 nQfinshCost=20"))
                yield return command;
        }

        /// <summary>
        /// The bounty quest done: it is handed in (btnGet) and answered, the next comes; that one
        /// is finished with gems and answered, and the one after comes.
        /// </summary>
        IEnumerable<string> FinishAndHandIn()
        {
            foreach (string command in Send("send MSGS2C_QUEST_UPDATE groupID=40 questID=4001 state=4 vars=10"))
                yield return command;
            foreach (string command in OpenBounty(4))
                yield return command;
            yield return "click " + Bounty + "/btnGet";
            foreach (string command in WaitFor("MSGC2S_ACHIEVEREWARDQUEST {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_ACHIEVEREWARDQUEST nRewardGold=50"))
                yield return command;
            yield return "frames 90";
            yield return "show " + Window + "/UIGoods";
            foreach (string command in Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4002 nMonsterID=1010121 nDescID=1010122 nRewardGold=70 nQfinshType=52 nQfinshCost=20"))
                yield return command;
            yield return "show " + Bounty;
            yield return "click " + Bounty + "/btnFinish";
            // The gem finish asks for a confirm, and its request is sent only after OK.
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            foreach (string command in WaitFor("MSGC2S_QSHELLOUTREWARDQUEST {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_QSHELLOUTREWARDQUEST nRewardGold=70"))
                yield return command;
            // After the finish answer and before the next detail, the finish button is hidden and
            // the hand-in button shown.
            yield return "show " + Bounty;
            yield return "frames 90";
            yield return "show " + Window + "/UIGoods";
            foreach (string command in Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4003 nMonsterID=1010121 nDescID=1010122 nRewardGold=90 nQfinshType=52 nQfinshCost=20"))
                yield return command;
            yield return "show " + Bounty;
        }

        [Fact]
        public void ABountyHandedInOrFinishedWithGemsShowsItsRewardAndTheNextBounty()
        {
            // The role starts with 100 gems instead of none, for the gem finish.
            game = new ServerRun(s => s.Replace("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">100</Amount>"));
            string output = game.Play(FinishAndHandIn);
            // Piece 0 is the output before the first reward show. Piece 1 follows the hand-in and
            // piece 2 the gem finish.
            string[] rewards = output.Split("> show " + Window + "/UIGoods");
            Assert.Equal("LabNum [UILabel text=\"50\"]", GameRun.Part(rewards[1], "LabNum"));
            Assert.Equal("SprIcon [UISprite sprite=Gold]", GameRun.Part(rewards[1], "SprIcon"));
            Assert.Equal("LabNum [UILabel text=\"70\"]", GameRun.Part(rewards[2], "LabNum"));

            // Pieces 1 to 3 follow the bounty shows before the gem finish, after its answer, and
            // after the third detail.
            string[] bounties = output.Split("> show " + Bounty);
            Assert.Equal("lab5 [UILabel text=\"70\"]", GameRun.Part(bounties[1], "lab5"));
            Assert.Equal("btnGet (hidden)", GameRun.Part(bounties[1], "btnGet"));
            Assert.Equal("btnFinish (hidden)", GameRun.Part(bounties[2], "btnFinish"));
            Assert.StartsWith("btnGet [UIButton]", GameRun.Part(bounties[2], "btnGet"));
            Assert.Equal("lab5 [UILabel text=\"90\"]", GameRun.Part(bounties[3], "lab5"));
            Assert.StartsWith("btnFinish [UIButton]", GameRun.Part(bounties[3], "btnFinish"));
            // There are three asks: one from the tap and one after each of the two answers. The
            // test still types each next detail without waiting for its ask.
            Assert.Equal(3, game.LoggedCount("MSGC2S_QUERYREWARDQUESTDETAIL {"));
        }

        /// <summary>
        /// A role with 25 gems and 8 of the day's bounties handed in.
        /// </summary>
        static string EightDone(string s) => s.Replace("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">25</Amount>")
            .Replace("<ThousandOverLayer>0</ThousandOverLayer>", "<ThousandOverLayer>0</ThousandOverLayer><ScriptData><Value Name=\"RewardQ_Day\" Value=\"8\" /></ScriptData>");

        [Fact]
        public void TheOpenBountyWindowShowsTheNewGemCount()
        {
            game = new ServerRun(EightDone);
            const string Gems = "show " + Bounty + "/_bg_coupon/lab_coupon";
            // The money change carries the new total: the label goes from 25 to 65, not to 90.
            string output = game.Play(() => Steps(OpenBounty(3), Gems, Send("send MSGS2C_MONEY_CHANGE type=EML_GEM value=65"), Gems));
            // The split keeps the newline so only the label's own show is matched.
            string[] shown = output.Split("> " + Gems + "\n");
            Assert.StartsWith("lab_coupon [UILabel text=\"25\"]", shown[1]);
            Assert.StartsWith("lab_coupon [UILabel text=\"65\"]", shown[2]);
        }

        [Fact]
        public void TheDaysNinthHandInLeadsToTheLastBountyAndTheTenthToTheEndPage()
        {
            game = new ServerRun(EightDone);
            string output = game.Play(() => Steps(
                Send("send MSGS2C_QUEST_UPDATE groupID=40 questID=4001 state=4 vars=10"),
                OpenBounty(4),
                "show " + Bounty + "/lab2",
                Send("send MSGS2C_ACHIEVEREWARDQUEST nRewardGold=50"),
                Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4002 nMonsterID=1010121 nDescID=1010122 nRewardGold=70"),
                "show " + Bounty + "/lab2",
                Send("send MSGS2C_ACHIEVEREWARDQUEST nRewardGold=70"),
                "show " + Window));
            string[] counts = output.Split("> show " + Bounty + "/lab2\n");
            // With 8 done, the open bounty reads 9/10. After one hand-in the next reads 10/10, and
            // the hand-in after that leaves g0 hidden and the end page g1 shown.
            Assert.StartsWith("lab2 [UILabel text=\"Bounty 9/10\"]", counts[1]);
            Assert.StartsWith("lab2 [UILabel text=\"Bounty 10/10\"]", counts[2]);
            string end = GameRun.Shown(output, "show " + Window);
            Assert.Equal("g0 (hidden)", GameRun.Part(end, "g0"));
            Assert.Equal("g1", GameRun.Part(end, "g1"));
        }

        const string Events = "_UIRoot/UIRecActives/UIRecAcitves/Panel";
        const string Dot = "_UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_RecActive";

        IEnumerable<string> TakeTier()
        {
            // The total of 150 reaches tier 1 (100) but not tier 2 (500). Neither is taken, so the
            // main screen's dot shows.
            foreach (string command in Send("send MSGS2C_PRE_CUMURECHARGE nType=0 nEndTime=4000000000 nTotalRecharge=150 Info=[{nID=1, nNeedRecharge=100, flag=0}, {nID=2, nNeedRecharge=500, flag=0}]"))
                yield return command;
            yield return "show " + Dot;
            yield return "click " + Dot;
            foreach (string command in WaitFor("MSGC2S_PRE_QUESTCUMURECHARGEINFO {"))
                yield return command;
            yield return "click " + Events + "/Item_Recharge1/Btn_Get";
            foreach (string command in WaitFor("MSGC2S_PRE_GETCUMUREWARD {"))
                yield return command;
            foreach (string command in Send("send MSGS2C_PRE_GETCUMUREWARD nType=2 nID=1"))
                yield return command;
            yield return "show " + Events;
            yield return "show " + Dot;
        }

        [Fact]
        public void ATierReachedIsTakenByItsButtonAndTheMainScreensDotGoes()
        {
            game = new ServerRun();
            string output = game.Play(TakeTier);
            string[] dots = output.Split("> show " + Dot);
            Assert.Equal("Icon_red", GameRun.Part(dots[1], "Icon_red"));
            // The request must name nType=2 and nID=1, as the answer does.
            Assert.True(game.Logged("MSGC2S_PRE_GETCUMUREWARD {cmd=2300, msgtype=0, nType=2, nID=1}"));
            // Piece 1 is tier 1 and piece 2 is tier 2.
            string[] tiers = GameRun.Shown(output, "show " + Events).Split("Item_Recharge");
            Assert.Equal("sprGet", GameRun.Part(tiers[1], "sprGet"));
            Assert.Equal("Btn_Get (hidden)", GameRun.Part(tiers[1], "Btn_Get"));
            Assert.Equal("sprGet (hidden)", GameRun.Part(tiers[2], "sprGet"));
            // With tier 1 taken and tier 2 out of reach, nothing is left to take and the dot goes.
            Assert.Equal("Icon_red (hidden)", GameRun.Part(dots[2], "Icon_red"));
        }

        public void Dispose()
        {
            game?.Dispose();
        }
    }
}
