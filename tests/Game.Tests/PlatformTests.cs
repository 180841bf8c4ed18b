using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The platform parts: the recharge window and payment, the back key, the GM page,
    /// notifications, the screen effect and the pushes that change data, through the host against
    /// the server stand-in.
    /// </summary>
    public class PlatformTests : IDisposable
    {
        // The new role has a healing potion in the bag.
        readonly ServerRun game = new ServerRun(xml => xml.Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"7\" OrgName=\"hp_potion\" Amount=\"1\" /></Bag>"));

        /// <summary>
        /// Shorthand for the host run, used to edit data files and to reach the Assets folder.
        /// </summary>
        GameRun run => game.Run;

        IEnumerable<string> Recharge()
        {
            // The window is shown right after Btn_VIP and before the Recharge toggle, so the test
            // can check its first state: the VIP page showing and the recharge page hidden.
            yield return "click _UIRoot/UITopLeft/Btns/Btn_VIP";
            yield return "show _UIRoot/UIRechargeSystem";
            yield return "click _UIRoot/UIRechargeSystem/Toggles/Toggle_Recharge";
            // The test expects this row to read 300 Gems and expects the click to log the unpaid
            // gem_300 payment.
            yield return "click _UIRoot/UIRechargeSystem/UIRecharge/Grid/Item_Recharge_2";
            yield return "frames 5";
            yield return "show _UIRoot/UIRechargeSystem/UIRecharge";
            // This is read before the push, when the test expects there to be no tip object yet.
            yield return "show _UIRoot/UIMessageTip";
            // The push carries the recharged 300 gems and the new sum of 330, and the sum is one
            // of the values the tip text is formatted with.
            foreach (string command in game.Send("send MSGS2C_MISC_VIPRECHARGE_INTERFACE nRechargeGem=300 nSumGem=330"))
                yield return command;
            yield return "show _UIRoot/UIMessageTip/Content";
            // After Btn_Close, the window stays in the tree but is hidden.
            yield return "click _UIRoot/UIRechargeSystem/Btn_Close";
            yield return "show _UIRoot";
        }

        [Fact]
        public void BtnVipOpensTheRechargeWindowWhoseRowPaysUnpaidAndItsCloseButtonClosesIt()
        {
            string output = game.Play(Recharge);
            string window = GameRun.Shown(output, "show _UIRoot/UIRechargeSystem");
            Assert.StartsWith("UIVipSystem [UIVipSystem]", GameRun.Part(window, "UIVipSystem"));
            Assert.Equal("UIRecharge (hidden)", GameRun.Part(window, "UIRecharge"));
            string page = GameRun.Shown(output, "show _UIRoot/UIRechargeSystem/UIRecharge");
            // The search is narrowed to the text from Item_Recharge_2 onward, so no earlier row's
            // Lab_Name comes first.
            Assert.Equal("Lab_Name [UILabel text=\"300 Gems\"]", GameRun.Part(page.Substring(page.IndexOf("Item_Recharge_2")), "Lab_Name"));
            Assert.Contains("pay gem_300 (300 gems, price 30): unpaid", output);
            Assert.StartsWith("> show _UIRoot/UIMessageTip\nno object", GameRun.Shown(output, "show _UIRoot/UIMessageTip"));
            // The server's word of a recharge shows its box.
            Assert.Equal("Content [UILabel text=\"" + string.Format(game.Text(502206), 330, 30) + "\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIMessageTip/Content"), "Content"));
            Assert.Equal("UIRechargeSystem (hidden)", GameRun.Part(GameRun.Shown(output, "show _UIRoot"), "UIRechargeSystem"));
        }

        const string RechargeWindow = "_UIRoot/UIRechargeSystem";

        /// <summary>
        /// The month-card day is pushed before the window opens, so the Month tab already holds day
        /// 3 at its first show.
        /// </summary>
        IEnumerable<string> MonthCard()
        {
            foreach (string command in game.Send("send MSGS2C_MISC_MCARD_STATUS curday=3"))
                yield return command;
            yield return "click _UIRoot/UITopLeft/Btns/Btn_VIP";
            yield return "click " + RechargeWindow + "/Toggles/Toggle_Month";
            yield return "show " + RechargeWindow;
            // Today's reward taken (MSGS2C_MISC_REWARD_SUCCEED).
            foreach (string command in game.Send("send MSGS2C_MISC msgtype=79"))
                yield return command;
            // This is the same window after the reward push, read for the red dot again.
            yield return "show " + RechargeWindow;
        }

        [Fact]
        public void TheMonthCardShowsItsDayAndItsRedDotUntilTodaysRewardIsTaken()
        {
            // Two shows give three pieces: [0] is before the first, [1] is the Month tab before
            // the reward push, and [2] is after it.
            string[] shown = game.Play(MonthCard).Split("> show " + RechargeWindow + "\n");
            Assert.Equal(3, shown.Length);
            Assert.Equal("sprRedTip", GameRun.Part(shown[1], "sprRedTip"));
            Assert.Equal("Lab_Day [UILabel text=\"3\"]", GameRun.Part(shown[1], "Lab_Day"));
            Assert.Equal("UIRecharge (hidden)", GameRun.Part(shown[1], "UIRecharge"));
            Assert.Equal("sprRedTip (hidden)", GameRun.Part(shown[2], "sprRedTip"));
            Assert.Equal("Lab_Day [UILabel text=\"3\"]", GameRun.Part(shown[2], "Lab_Day"));
            // Part checks only one match, so this also rules out any visible red-dot line anywhere
            // in the second tree.
            Assert.DoesNotContain("sprRedTip\n", shown[2]);
        }

        const string NotificationPage = "_UIRoot/UISystemSetting/UIPersonalTailor";

        IEnumerable<string> Notifications()
        {
            // The first listing is taken before the settings page is touched, and it holds the
            // notifications registered at start.
            yield return "show AndroidNotification";
            foreach (string command in OpenSettings())
                yield return command;
            yield return "click _UIRoot/UISystemSetting/Toggles/Btn_Social";
            yield return "show " + NotificationPage;
            // This turns off the first row, the notification named by text 590001.
            yield return "click " + NotificationPage + "/Grid/Item_Notification_1";
            yield return "show " + NotificationPage + "/Grid";
            yield return "show AndroidNotification";
        }

        [Fact]
        public void TheTableNotificationsAreRegisteredListedOnTheSettingsPageAndOneTurnedOffIsUnregistered()
        {
            string output = game.Play(Notifications);
            // Two listings give three pieces: kept[1] runs from the first listing to the second,
            // and kept[2] is the final listing after the toggle.
            string[] kept = output.Split("> show AndroidNotification");
            Assert.Equal(3, kept.Length);
            // The world boss daily at 20:00, the trade battle on Saturday at 21:30, once.
            Assert.Matches("1: 1 \\| Game \\| " + game.Text(590001) + " \\| [0-9-]+ 20:00 daily", kept[1]);
            Assert.Matches("2: 2 \\| Game \\| " + game.Text(590002) + " \\| [0-9-]+ 21:30\\n", kept[1]);
            string page = GameRun.Shown(output, "show " + NotificationPage);
            Assert.Equal("Lab_Name [UILabel text=\"" + game.Text(590001) + "\"]", GameRun.Part(page, "Lab_Name"));
            Assert.Equal("Toggle [UIToggle value=True]", GameRun.Part(page, "Toggle"));
            Assert.Equal("Toggle [UIToggle value=False]", GameRun.Part(GameRun.Shown(output, "show " + NotificationPage + "/Grid"), "Toggle"));
            // After the toggle, only notification 2 is still registered.
            Assert.DoesNotContain("1: 1 |", kept[2]);
            Assert.Contains("2: 2 |", kept[2]);
        }

        [Fact]
        public void EachTimeOfANotificationIsRegisteredOfItsOwnAndTurnedOffWithTheOthers()
        {
            // Adds a second daily time, 12:30, beside the 20:00 time of notification 1.
            run.Edit("PC/b.config.unity3d/notification.xml", "<Time WeekDay=\"-1\" Hour=\"20\" Minite=\"0\" />",
                "<Time WeekDay=\"-1\" Hour=\"20\" Minite=\"0\" /><Time WeekDay=\"-1\" Hour=\"12\" Minite=\"30\" />");
            string[] kept = game.Play(Notifications).Split("> show AndroidNotification");
            Assert.Matches("\\n  1: 1 \\| Game \\| " + game.Text(590001) + " \\| [0-9-]+ 20:00 daily", kept[1]);
            // The extra time is registered under its own id, 10001, next to id 1, and turning the
            // row off drops both ids.
            Assert.Matches("\\n  10001: 10001 \\| Game \\| " + game.Text(590001) + " \\| [0-9-]+ 12:30 daily", kept[1]);
            Assert.DoesNotContain("1: 1 |", kept[2]);
            Assert.DoesNotContain("10001: 10001 |", kept[2]);
        }

        /// <summary>
        /// Opens the role menu, runs 15 frames, then picks System; both the notification and GM
        /// scenarios share this.
        /// </summary>
        IEnumerable<string> OpenSettings()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 15";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_System";
        }

        IEnumerable<string> GmPage()
        {
            foreach (string command in OpenSettings())
                yield return command;
            yield return "click _UIRoot/UISystemSetting/UISystem/Btn_Feed";
            yield return "show _UIRoot/UISystemSetting/UIFeedBack";
        }

        [Fact]
        public void WithAChannelTheFeedbackButtonOpensTheConfiguredGmPage()
        {
            // Channel 3 replaces channel 0, and with it the feedback button opens a URL while the
            // feedback panel stays hidden.
            run.Edit("BaseConfig.unity3d", "<ChannelID>0</ChannelID>", "<ChannelID>3</ChannelID>");
            string output = game.Play(GmPage);
            // The port, sign, time, uid and openid are matched only by their form, such as 32 hex
            // digits for the sign.
            Assert.Matches("OpenURL: http://127.0.0.1:[0-9]+/mobile_client.index.php\\?uname=carol3&sign=[0-9a-f]{32}&sid=1&time=[0-9]+&uid=[0-9]+&openid=[0-9]+&ac=1&cid=0&pay=0\\n", output);
            Assert.Equal("UIFeedBack (hidden)", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UISystemSetting/UIFeedBack"), "UIFeedBack"));
        }

        IEnumerable<string> UseGoodsLimited()
        {
            // The limit is pushed before the bag is opened, so it is already in force when Use is
            // clicked on the bag's one potion, which the field's edit adds.
            foreach (string command in game.Send("send MSGS2C_LIMITSTATE nFlag=3 nValue=1"))
                yield return command;
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 15";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Package";
            yield return "click _UIRoot/UIRolePackage/Grid/Item_Good1";
            yield return "click _UIRoot/UIGoodTip/Bottons/Btn_Use";
            yield return "show _UIRoot/UIBottomTip";
        }

        [Fact]
        public void TheServersLimitStateForbidsUsingGoods()
        {
            string output = game.Play(UseGoodsLimited);
            // The refusal shows as text 100124 in the bottom tip.
            Assert.Equal("Label [UILabel text=\"" + game.Text(100124) + "\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomTip"), "Label"));
        }

        IEnumerable<string> MiniMap()
        {
            // Runs 30 frames after start before the top-right UI is read.
            yield return "frames 30";
            yield return "show _UIRoot/UITopRight";
        }

        [Fact]
        public void ABundleTheDataDoesNotHoldLoadsAsABlankPlaceholder()
        {
            // The first map's minimap texture bundle, left out of this run's data.
            System.IO.Directory.Delete(System.IO.Path.Combine(run.Assets, "PC", "map_village.unity3d"), true);
            string output = game.Play(MiniMap);
            // The texture still carries the bundle's name, map_village, even though its data is
            // gone.
            Assert.Equal("texMap [UIButton] [UITexture texture=map_village]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UITopRight"), "texMap"));
        }

        IEnumerable<string> BackKey()
        {
            yield return "key Escape";
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            yield return "frames 5";
            yield return "show _UIRoot";
        }

        [Fact]
        public void TheBackKeyAsksToLeaveAndOkReturnsToLogin()
        {
            // The Local sign-in type, whose SDK the back key reaches too.
            run.Edit("BaseConfig.unity3d", "<SDKType>1</SDKType>", "<SDKType>0</SDKType>");
            // Escape raises the leave prompt, OK confirms it, and 5 frames pass before the root is
            // read.
            string output = game.Play(BackKey);
            string tip = GameRun.Shown(output, "show _UIRoot/UIMessageTip");
            Assert.Equal("Content [UILabel text=\"" + game.Text(100056) + "\"]", GameRun.Part(tip, "Content"));
            string after = GameRun.Shown(output, "show _UIRoot");
            Assert.StartsWith("UILogin [UILogin]", GameRun.Part(after, "UILogin"));
            // Part gives null for a node that is not in the tree, so the game UI is gone once
            // login is back.
            Assert.Null(GameRun.Part(after, "UITopLeft"));
        }

        IEnumerable<string> ShakeScreen()
        {
            // The message arrives within the 9 frames Send runs; 2.5 s is 75 frames.
            foreach (string command in game.Send("send MSGS2C_WINDOWSEFFECT nType=1 nTime=2500"))
                yield return command;
            // Counting from the push's arrival, 50 to 59 frames have run at this show, 60 to 69 at
            // the next and 75 to 84 at the last. Only the last is past the 75-frame shake.
            yield return "frames 50";
            yield return "show _UIRoot/UIEffect/SHAKE_SCREEN";
            yield return "frames 10";
            yield return "show _UIRoot/UIEffect/SHAKE_SCREEN";
            yield return "frames 15";
            yield return "show _UIRoot/UIEffect/SHAKE_SCREEN";
        }

        [Fact]
        public void TheScreenShakesForTwoAndAHalfSeconds()
        {
            string[] shown = game.Play(ShakeScreen).Split("> show _UIRoot/UIEffect/SHAKE_SCREEN");
            // Three shows give four pieces; the effect is visible at the first two and hidden at
            // the third.
            Assert.Equal(4, shown.Length);
            Assert.Equal("SHAKE_SCREEN", GameRun.Part(shown[1], "SHAKE_SCREEN"));
            Assert.Equal("SHAKE_SCREEN", GameRun.Part(shown[2], "SHAKE_SCREEN"));
            Assert.Equal("SHAKE_SCREEN (hidden)", GameRun.Part(shown[3], "SHAKE_SCREEN"));
        }

        public void Dispose()
        {
            // Ends this test's server run.
            game.Dispose();
        }
    }
}
