using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The parts many windows share: the no-goods tip, the help window, go-ways, goods slots,
    /// plain windows and the bottom tip, played from the main screen.
    /// </summary>
    public class CommonUiTests : IDisposable
    {
        const string Compose = "_UIRoot/UIHeCheng";

        // The new role holds two enchant schemes.
        readonly ServerRun game = new ServerRun(xml => xml.Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"3\" OrgName=\"scheme_sword_01\" Amount=\"2\" /></Bag>"));

        string Text(int id) => game.Text(id);

        static string Part(string output, string show, string name) => GameRun.Part(GameRun.Shown(output, "show " + show), name);

        /// <summary>
        /// Opens the compose window from the role buttons; with pick, picks its one recipe.
        /// </summary>
        static IEnumerable<string> OpenCompose(bool pick)
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_HeCheng";
            if (!pick)
                yield break;
            yield return "click " + Compose + "/BtnList/Tabel/Item0";
            yield return "click " + Compose + "/PanelGoods/Tabel/Item0";
            yield return "click " + Compose + "/PanelGoods/Tabel/Item0/Tween/Item0";
        }

        /// <summary>
        /// The role holds no medal_stone_01, so the compose opens the no-goods tip. The root is
        /// dumped while the tip is open, and the tip is closed before the help button is pressed.
        /// </summary>
        IEnumerable<string> ComposeWithoutMaterials()
        {
            foreach (string command in OpenCompose(true))
                yield return command;
            yield return "click " + Compose + "/i1";
            yield return "click " + Compose + "/btnHC";
            yield return "show _UIRoot";
            yield return "click _UIRoot/UINoGoodTIp/Btn_Close";
            yield return "click " + Compose + "/btnHelp";
            yield return "show _UIRoot/UIHelp";
        }

        [Fact]
        public void ComposeWithoutMaterialsNamesTheMaterialAndItsHelpShowsTheText()
        {
            string output = game.Play(ComposeWithoutMaterials);
            string shown = GameRun.Shown(output, "show _UIRoot");
            // The compose window's material slots show no tip.
            Assert.Null(GameRun.Part(shown, "UIGoodTip"));
            // Reading from the tip onward keeps LabName and SprIcon from matching another window's
            // labels. If the tip is not open, IndexOf gives -1 and Substring throws.
            shown = shown.Substring(shown.IndexOf("UINoGoodTIp ["));
            Assert.Equal("LabName [UILabel text=\"[00ff00]" + Text(300011) + "[-]\"]", GameRun.Part(shown, "LabName"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_medal_stone_01]", GameRun.Part(shown, "SprIcon"));
            Assert.Equal("Btn_Go (hidden)", GameRun.Part(shown, "Btn_Go"));

            Assert.Equal("LabTitle [UILabel text=\"" + Text(100242) + "\"]", Part(output, "_UIRoot/UIHelp", "LabTitle"));
            Assert.Equal("LabContent [UILabel text=\"" + Text(90099) + "\"]", Part(output, "_UIRoot/UIHelp", "LabContent"));
        }

        static IEnumerable<string> LackGems()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Lottery";
            // The default role has no gems: servers.xml holds the 0 that Game in CommonStateTests
            // replaces. So the ten-draw opens the no-goods tip for gems.
            yield return "click _UIRoot/UILottery/ObjNormal/Item_Lottery2/Btn_Ten";
            yield return "show _UIRoot/UINoGoodTIp";
            yield return "click _UIRoot/UINoGoodTIp/Btn_Go";
            yield return "show _UIRoot";
        }

        [Fact]
        public void TheLackingCurrencysWayOpensItsWindowOnThePageItNames()
        {
            string output = game.Play(LackGems);
            Assert.Equal("LabName [UILabel text=\"[ffffff]" + Text(171012) + "[-]\"]", Part(output, "_UIRoot/UINoGoodTIp", "LabName"));
            string shown = GameRun.Shown(output, "show _UIRoot");
            Assert.Equal("UINoGoodTIp (hidden)", GameRun.Part(shown, "UINoGoodTIp"));
            // The gems' way names the activity window's timed page (2), not its first.
            int timed = shown.IndexOf("btn_TimeActive");
            // btn_Back must come after btn_TimeActive in the dump, or the length turns negative
            // and Substring throws.
            Assert.Contains("sprCheck", shown.Substring(timed, shown.IndexOf("btn_Back") - timed));
        }

        static IEnumerable<string> TapReward()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_MyBoss";
            yield return "click _UIRoot/UIWorldBOSS/ObjDetail/Rewards/Item_Reward_1";
            yield return "show _UIRoot/UIGoodTip";
        }

        [Fact]
        public void TappingAGoodsSlotThatShowsTipsOpensTheGoodsTip()
        {
            string shown = GameRun.Shown(game.Play(TapReward), "show _UIRoot/UIGoodTip");
            Assert.StartsWith("UIGoodTip [UIGoodsTips]", shown.Split('\n')[1]);
            Assert.Contains(Text(300002), shown);
            Assert.Contains("sprite=Icon_sword_02", shown);
        }

        static IEnumerable<string> TapOwnedGoods()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Forging";
            yield return "click _UIRoot/UIEquipment/BtnList/Btn_Enchant";
            yield return "click _UIRoot/UIEquipment/UIEnchant/SchemeGoods/Panel/Grid/Item_Scheme3/Item_Goods";
            yield return "show _UIRoot/UIGoodTip";
        }

        [Fact]
        public void ASlotOfThePlayersGoodsOpensTheTipForThoseGoods()
        {
            string shown = GameRun.Shown(game.Play(TapOwnedGoods), "show _UIRoot/UIGoodTip");
            Assert.Contains(Text(300172), shown);
            // The tip of the goods held shows how many there are.
            Assert.Equal("LabNum [UILabel text=\"2\"]", GameRun.Part(shown.Substring(shown.IndexOf("ItemMyGoods")), "LabNum"));
        }

        static IEnumerable<string> PlainWindow()
        {
            yield return "click _UIRoot/UITopLeft/Btns/Btn_PK";
            yield return "show _UIRoot/UIPKState";
            yield return "click _UIRoot/UIPKState/Btn_Close";
            yield return "show _UIRoot";
        }

        [Fact]
        public void ThePkButtonOpensAPlainWindowThatItsCloseButtonCloses()
        {
            string output = game.Play(PlainWindow);
            // The dump is matched whole, so any further child of the window fails the test.
            Assert.Contains("> show _UIRoot/UIPKState\nUIPKState [UIWindow]\n  Btn_Close [UIButton]\n", output);
            // A closed plain window is gone from the dump entirely, while the bottom tip and the
            // guild window stay in it as hidden.
            Assert.Null(GameRun.Part(GameRun.Shown(output, "show _UIRoot"), "UIPKState"));
        }

        static IEnumerable<string> BottomTip()
        {
            // With no recipe picked, the compose button gives the bottom tip of Text(160046).
            foreach (string command in OpenCompose(false))
                yield return command;
            yield return "click " + Compose + "/btnHC";
            // The two waits bound the tip's time: it still shows after 80 frames and is hidden 10
            // frames later.
            yield return "frames 80";
            yield return "show _UIRoot/UIBottomTip";
            yield return "frames 10";
            yield return "show _UIRoot";
        }

        [Fact]
        public void ABottomTipGoesAwayAfterItsTime()
        {
            string output = game.Play(BottomTip);
            Assert.Equal("Label [UILabel text=\"" + Text(160046) + "\"]", Part(output, "_UIRoot/UIBottomTip", "Label"));
            Assert.Equal("UIBottomTip (hidden)", Part(output, "_UIRoot", "UIBottomTip"));
        }

        public void Dispose()
        {
            // xUnit makes a new instance for each test, so each test gets its own ServerRun from
            // the field and disposes it.
            game.Dispose();
        }
    }
}
