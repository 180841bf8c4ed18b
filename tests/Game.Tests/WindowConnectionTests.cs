using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// Windows that can be closed, the return to login, the room's exit countdown and the first
    /// recharge's state, through the host against the server stand-in.
    /// </summary>
    public class WindowConnectionTests : IDisposable
    {
        readonly ServerRun game = new ServerRun();

        /// <summary>
        /// This push shows a tip in the game and reaches nothing at the login window, which tells
        /// the two states apart.
        /// </summary>
        const string Vitality = "send MSGS2C_MISC_VITALITY_REACH nVitalityID=1 isRealReach=1 doNum=1 nCurPoint=10";
        const string RoomTime = "show _UIRoot/UITopRight/Btn/RoomBtnList/Time";
        const string Grade = "show _UIRoot/UILeft/evaluate/Lab_CultDown";
        const string Base = "_UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base";

        IEnumerable<string> Send(string command) => game.Send(command);

        [Fact]
        public void SocialWindowFromTheRoleMenuAndTheBuffListCloseWithTheirCloseButtons()
        {
            string output = game.Play(() => Steps(
                "click _UIRoot/UIBottomLeft/RoleBtn",
                "click _UIRoot/UIBottom/RoleBtnList/Btn_Social",
                "show _UIRoot/UISocialMail",
                "click _UIRoot/UISocialMail/Btn_Close",
                "click _UIRoot/UITopLeft/Btns/Btn_Buff",
                "show _UIRoot/UITopLeft/UIBuffs",
                "click _UIRoot/UITopLeft/UIBuffs/Btn_Close",
                "show _UIRoot"));
            // Exact output: "\n" line ends and two spaces of indent per level.
            Assert.Contains("> show _UIRoot/UISocialMail\nUISocialMail [UISocialMail]\n  Btn_Close [UIButton]\n", output);
            Assert.Contains("> show _UIRoot/UITopLeft/UIBuffs\nUIBuffs [UIBuffShow]\n  Btn_Close [UIButton]\n", output);
            string shown = GameRun.Shown(output, "show _UIRoot");
            Assert.Null(GameRun.Part(shown, "UISocialMail"));
            // The buff list is hidden, while the social window is gone from the tree.
            Assert.Equal("UIBuffs (hidden)", GameRun.Part(shown, "UIBuffs"));
            Assert.Equal("UITopLeft [UITopLeft_New]", GameRun.Part(shown, "UITopLeft"));
        }

        [Fact]
        public void ReturningToLoginClosesTheGameConnectionAndLoggingInAgainEntersTheGame()
        {
            string output = game.Play(() => Steps(
                Send(Vitality),
                "show _UIRoot/UIBottomTip",
                "click _UIRoot/UIBottomLeft/RoleBtn",
                "click _UIRoot/UIBottom/RoleBtnList/Btn_System",
                "click _UIRoot/UISystemSetting/Toggles/Btn_System",
                "click _UIRoot/UISystemSetting/UISystem/Btn_Exit",
                "click _UIRoot/UIMessageTip/BtnOK",
                Send(Vitality),
                "show _UIRoot",
                "type " + ServerRun.Login + "/iAccount carol3",
                "type " + ServerRun.Login + "/iPassword pw",
                "click " + ServerRun.Login + "/BtnLogin",
                game.Settle(),
                "click " + ServerRun.Servers + "/Panel_MaxServer/Grid/MaxServer1",
                "click " + ServerRun.Servers + "/Panel_MinServer/Grid/MinServer1",
                "click " + ServerRun.Servers + "/BtnEnter",
                game.Settle(),
                "show _UIRoot/UITopLeft"));
            // In the game the push shows its tip; at the login window it reaches nothing.
            Assert.Contains(game.Text(100299).Split('{')[0], GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomTip"), "Label"));
            string login = GameRun.Shown(output, "show _UIRoot");
            // After the exit the login window is the first child of the root.
            Assert.StartsWith("> show _UIRoot\n_UIRoot [UIManager]\n  UILogin [UILogin]\n", login);
            // Splitting at "\n> " keeps only this show's output.
            Assert.Null(GameRun.Part(login.Split("\n> ")[0], "UIBottomTip"));
            // One enter at the start and one after logging in again.
            Assert.Equal(2, game.LoggedCount("EnterGameCmd {"));
            Assert.Equal("UITopLeft [UITopLeft_New]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UITopLeft"), "UITopLeft"));
        }

        [Fact]
        public void TheRoomsExitCountdownShowsAndCountsDown()
        {
            // Taken once, so the room's end and stage times are relative to the same instant.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string output = game.Play(() => Steps(
                Send("send MSGS2C_CHANGEMAP mapid=101 mapline=0 scenetype=101"),
                Send("send MSGS2C_COPYROOM_INFO roomindex=101 isfirst=1 endtime=" + (now + 600) + " stage=4 stagetime=" + (now + 300) + " batch=1 batchsum=3 targetstrid=1010501 targetdes=10_0，10"),
                "frames 30",
                Send("send MSGS2C_MISC_FBENDCOUTDOWN nSec=30"),
                "frames 30",
                RoomTime,
                Grade,
                "frames 90",
                RoomTime,
                Grade));
            string[] shown = output.Split("> " + RoomTime + "\n");
            int first = Seconds(shown[1]), second = Seconds(shown[2]);
            // The 30 s countdown arrives before 30 frames, so it shows 27 to 29.
            Assert.InRange(first, 27, 29);
            // The test rests on the next 90 frames counting as exactly 3 seconds.
            Assert.Equal(first - 3, second);
            // The left panel's grade countdown stops at "Time is up".
            string[] grade = output.Split("> " + Grade + "\n");
            Assert.StartsWith("Lab_CultDown [UILabel text=\"" + game.Text(531076) + "\"]", grade[1]);
            Assert.StartsWith("Lab_CultDown [UILabel text=\"" + game.Text(531076) + "\"]", grade[2]);
        }

        static int Seconds(string shown)
        {
            // Anchored at both ends, so the whole label must be the countdown text.
            Match match = Regex.Match(GameRun.Part(shown, "Time"), "^Time \\[UILabel text=\"Leaving in (\\d+)s\"\\]$");
            Assert.True(match.Success, shown);
            return int.Parse(match.Groups[1].Value);
        }

        [Fact]
        public void TheFirstRechargeQueryAnsweredWithState1ShowsTheRedDotAndWithState2GivesWayToTheRechargeButton()
        {
            string output = game.Play(() => Steps(
                "frames 30",
                "show " + Base + "/Btn_FirstRecharge",
                "click " + Base + "/Btn_FirstRecharge",
                game.WaitFor("MSGC2S_MC_FSTCHARGE_QUERY"),
                "click _UIRoot/UIFirstRecharge/Btn_Close",
                Send("send MSGS2C_MC_FSTCHARGE_QUERY nState=1"),
                "frames 30",
                "show " + Base + "/Btn_FirstRecharge",
                Send("send MSGS2C_MC_FSTCHARGE_QUERY nState=2"),
                "frames 30",
                "show " + Base));
            string[] button = output.Split("> show " + Base + "/Btn_FirstRecharge\n");
            // Hidden before any reply; state 1 shows the red dot.
            Assert.Equal("Icon_red (hidden)", GameRun.Part(button[1], "Icon_red"));
            Assert.Equal("Icon_red", GameRun.Part(button[2], "Icon_red"));
            string buttons = GameRun.Shown(output, "show " + Base);
            // State 2 hides the first-recharge button and shows the recharge button in its place.
            Assert.Equal("Btn_FirstRecharge (hidden)", GameRun.Part(buttons, "Btn_FirstRecharge"));
            Assert.StartsWith("Btn_Recharge [UIButton]", GameRun.Part(buttons, "Btn_Recharge"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
