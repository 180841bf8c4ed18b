using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shared joins of the game's state: the server console's lists, a new role's state from
    /// servers.xml, and the goods, money and experience changes during play.
    /// </summary>
    public class CommonStateTests
    {
        const string Compose = "_UIRoot/UIHeCheng";

        /// <summary>
        /// A server whose new role has that level, gold, gems and count of compose material
        /// (medal_stone_01, three make one medal_stone_02 for 100 gold) in slot 0 of its bag.
        /// </summary>
        static ServerRun Game(int level, int gold, int gems, int stones)
        {
            // string.Replace leaves the text as it is when its pattern is absent, so each pattern
            // must match the default servers.xml exactly, or the role silently keeps the default.
            // Item ID 7 is the id that the goods changes below name.
            return new ServerRun(xml => xml
                .Replace("<Level>1</Level>", "<Level>" + level + "</Level>")
                .Replace("<Amount Type=\"EML_GOLD\">0</Amount>", "<Amount Type=\"EML_GOLD\">" + gold + "</Amount>")
                .Replace("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">" + gems + "</Amount>")
                .Replace("<Bag />", "<Bag><Item Pos=\"0\" ID=\"7\" OrgName=\"medal_stone_01\" Amount=\"" + stones + "\" /></Bag>"));
        }

        /// <summary>
        /// Opens the compose window from the role buttons and picks its one recipe.
        /// </summary>
        static IEnumerable<string> OpenCompose()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 30";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_HeCheng";
            yield return "frames 3";
            // Item0 at each step takes the first tab, then the first recipe group, then its first
            // recipe. The test relies on there being only one recipe.
            yield return "click " + Compose + "/BtnList/Tabel/Item0";
            yield return "frames 3";
            yield return "click " + Compose + "/PanelGoods/Tabel/Item0";
            yield return "frames 3";
            yield return "click " + Compose + "/PanelGoods/Tabel/Item0/Tween/Item0";
            yield return "frames 3";
        }

        /// <summary>
        /// The material count and the gold cost the compose window shows, as printed.
        /// </summary>
        static string[] ComposeShows(string shown)
        {
            // Each Shown looks for its show command in the text given. The count is read from i1
            // and the cost from info, in the order ShowCompose prints them.
            return new[] { GameRun.Part(GameRun.Shown(shown, "show " + Compose + "/i1"), "LabNum"), GameRun.Part(GameRun.Shown(shown, "show " + Compose + "/info"), "lab2") };
        }

        static IEnumerable<string> ShowCompose()
        {
            yield return "show " + Compose + "/i1";
            yield return "show " + Compose + "/info";
        }

        /// <summary>
        /// Joins the command sequences in the order given, one after another.
        /// </summary>
        static IEnumerable<string> Then(params IEnumerable<string>[] parts)
        {
            foreach (IEnumerable<string> part in parts)
                foreach (string command in part)
                    yield return command;
        }

        [Fact]
        public void ARankListSentWithTwoRowsShowsTwoRankRows()
        {
            using (ServerRun game = new ServerRun())
            {
                // A local iterator, so Send and WaitFor run only when Play enumerates it, each
                // after the commands before it.
                IEnumerable<string> InGame()
                {
                    yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Rank";
                    foreach (string command in game.WaitFor("RelationUserListCmd"))
                        yield return command;
                    // num=2 with two rows leaves the third row slot hidden. The quotes keep the
                    // space as part of the name carol x.
                    foreach (string command in game.Send("send RelationUserListCmd nType=1 szName=alice1 rank=3 num=2 data=[{rank=1, roleid=5, szName=bob, level=30}, {rank=2, roleid=6, szName=\"carol x\", level=20}]"))
                        yield return command;
                    yield return "show _UIRoot/UIRank/Panel";
                }
                string shown = GameRun.Shown(game.Play(InGame), "show _UIRoot/UIRank/Panel");
                Assert.Contains("Item_Player0 [Item_Rank]", shown);
                Assert.Contains("Item_Player1 [Item_Rank]", shown);
                Assert.Equal("Item_Player2 (hidden)", GameRun.Part(shown, "Item_Player2"));
                Assert.Contains("Lab_Name [UILabel text=\"bob\"]", shown);
                Assert.Contains("Lab_Name [UILabel text=\"carol x\"]", shown);
            }
        }

        [Fact]
        public void ANewRoleEntersWithTheConfiguredLevelMoneyAndBag()
        {
            using (ServerRun game = Game(12, 50, 150, 2))
            {
                IEnumerable<string> InGame()
                {
                    yield return "show _UIRoot/UITopLeft";
                    yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_Lottery";
                    yield return "frames 3";
                    yield return "click _UIRoot/UILottery/ObjNormal/Item_Lottery1/Btn_Ten";
                    foreach (string command in game.WaitFor("MSGC2S_MISC_LOTTERY"))
                        yield return command;
                    yield return "click _UIRoot/UILottery/Btn_Close";
                    foreach (string command in Then(OpenCompose(), ShowCompose()))
                        yield return command;
                }
                string output = game.Play(InGame);
                Assert.Equal("LabelLV [UILabel text=\"12\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UITopLeft"), "LabelLV"));
                // Two of the three stones, and 50 gold of the 100 the compose costs: both short.
                Assert.Equal(new[] { "LabNum [UILabel text=\"[ff0000]2/3[-]\"]", "lab2 [UILabel text=\"[ff0000]100[-]\"]" }, ComposeShows(output));
                // 150 gems pay the 100-gem draw: the lottery asks the server.
                Assert.True(game.Logged("MSGC2S_MISC_LOTTERY {cmd=1025, msgtype=0, type=4, consflag=0}"));
            }
        }

        [Fact]
        public void AComposeAnsweredWithGoodsAndMoneyChangesShowsTheNewCountsAndGold()
        {
            // Exactly three stones and more than the 100 gold the compose costs, so the first look
            // at the window shows nothing in red.
            using (ServerRun game = Game(1, 150, 0, 3))
            {
                IEnumerable<string> InGame()
                {
                    foreach (string command in Then(OpenCompose(), ShowCompose()))
                        yield return command;
                    yield return "click " + Compose + "/btnHC";
                    foreach (string command in game.WaitFor("MSGC2S_GOODSFREECOMPOSE"))
                        yield return command;
                    // num=0 empties item 7, the stones Game put in slot 0. Item 8 is the composed
                    // medal_stone_02 in slot 1.
                    foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=7, num=0}, {type=P_Normal, id=8, name=medal_stone_02, num=1, pos=1}]"))
                        yield return command;
                    foreach (string command in ShowCompose())
                        yield return command;
                    // value is the new total, not a change. Added to 150 it would make 200 and
                    // still cover the 100 cost, yet the last look shows the cost in red.
                    foreach (string command in game.Send("send MSGS2C_MONEY_CHANGE type=EML_GOLD value=50"))
                        yield return command;
                    foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=8, num=4}, {type=P_Depot, id=9, name=medal_stone_01, num=5}]"))
                        yield return command;
                    foreach (string command in ShowCompose())
                        yield return command;
                }
                string output = game.Play(InGame);
                // Split drops the separator, so it is put back before ComposeShows, whose Shown
                // looks for that command. The four parts are the text before the first look and
                // one part for each of the three looks.
                string[] parts = output.Split("> show " + Compose + "/i1");
                Assert.Equal(4, parts.Length);
                Assert.Equal(new[] { "LabNum [UILabel text=\"3/3\"]", "lab2 [UILabel text=\"100\"]" }, ComposeShows("> show " + Compose + "/i1" + parts[1]));
                // Logged takes a piece of a logged line, so the command and its list and target
                // numbers are looked for as two pieces.
                Assert.True(game.Logged("MSGC2S_GOODSFREECOMPOSE {cmd=1") && game.Logged("listid=1, targetnum=1"));
                // The stones went into the compose and the gold stays: the count alone turns red.
                Assert.Equal(new[] { "LabNum [UILabel text=\"[ff0000]0/3[-]\"]", "lab2 [UILabel text=\"100\"]" }, ComposeShows("> show " + Compose + "/i1" + parts[2]));
                // 50 gold is short of the cost; stones put in the storage are not in the bag.
                Assert.Equal(new[] { "LabNum [UILabel text=\"[ff0000]0/3[-]\"]", "lab2 [UILabel text=\"[ff0000]100[-]\"]" }, ComposeShows("> show " + Compose + "/i1" + parts[3]));
            }
        }

        [Fact]
        public void ALevelAndExperienceChangeShowsOnTheHudLevelAndTheExperienceBar()
        {
            using (ServerRun game = new ServerRun())
            {
                IEnumerable<string> InGame()
                {
                    // Sets level 2 directly on the default role. The HUD label and the experience
                    // bar below are both read after this one message.
                    foreach (string command in game.Send("send MSGS2C_EXP_CHANGE level=2 exp=125"))
                        yield return command;
                    yield return "show _UIRoot/UITopLeft/Fuction";
                    yield return "show _UIRoot/UIBottom/Slider_Exp";
                }
                string output = game.Play(InGame);
                Assert.Equal("LabelLV [UILabel text=\"2\"]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UITopLeft/Fuction"), "LabelLV"));
                // Level 3 takes 250: 125 of it fills half the bar.
                Assert.StartsWith("Slider_Exp [UISlider value=0.5", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottom/Slider_Exp"), "Slider_Exp"));
            }
        }
    }
}
