/*
 * Each test drives one run made from a new role that has gold, four bag goods, one stored good, a
 * worn piece and storage cut to two slots. A play method yields the commands, interleaving clicks
 * with replies sent into the run and waits on logged requests, so every reply follows the request
 * it answers. The fact then plays it and checks the shown node lines and the logged messages.
 * xUnit creates a new instance for each fact, so each fact gets its own run from the field
 * initializer, released by Dispose.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Goods and equipment: the bag and its goods tips, their actions and replies, storage, the
    /// equipment window's list, suit and enchant tabs, and compose's tips; each through the host
    /// against the server stand-in, the new role holding the goods below.
    /// </summary>
    public class GoodsTests : IDisposable
    {
        /// <summary>
        /// Bag positions 0–3 hold the potion ×5, sword_02, two schemes and five suit stones, which
        /// the grid shows as Item_Good1–4. Storage holds three medal stones, and the suit sword is
        /// worn in slot 1. IDs 1–4, 10 and 20 are the ones the replies and logged messages name.
        /// </summary>
        const string Role = "<Money><Amount Type=\"EML_GOLD\">5000</Amount></Money>"
            + "<Bag><Item Pos=\"0\" ID=\"1\" OrgName=\"hp_potion\" Amount=\"5\" />"
            + "<Item Pos=\"1\" ID=\"2\" OrgName=\"sword_02\" Amount=\"1\" />"
            + "<Item Pos=\"2\" ID=\"3\" OrgName=\"scheme_sword_01\" Amount=\"2\" />"
            + "<Item Pos=\"3\" ID=\"4\" OrgName=\"suit_stone_01\" Amount=\"5\" /></Bag>"
            + "<Storage><Item Pos=\"0\" ID=\"20\" OrgName=\"medal_stone_01\" Amount=\"3\" /></Storage>"
            + "<Equipment><Item Pos=\"1\" ID=\"10\" OrgName=\"sword_suit_01\" Amount=\"1\" /></Equipment>";

        /// <summary>
        /// The default Money block is turned into an XML comment, and the empty Bag, Storage and
        /// Equipment tags are dropped. The Role block appended before &lt;/NewRole&gt; is therefore
        /// the only one of each. Two storage slots let the depot test fill storage.
        /// </summary>
        readonly ServerRun game = new ServerRun(xml => xml
            .Replace("<Money>", "<!--").Replace("</Money>", "-->")
            .Replace("<Bag />", "").Replace("<Storage />", "").Replace("<Equipment />", "")
            .Replace("<StorageSize>40</StorageSize>", "<StorageSize>2</StorageSize>")
            .Replace("</NewRole>", Role + "</NewRole>"));

        const string Equipment = "_UIRoot/UIEquipment";

        string Text(int id) => game.Text(id);

        /// <summary>
        /// This method is static because it needs no run. The frame waits separate opening the role
        /// menu from clicking the chosen button.
        /// </summary>
        static IEnumerable<string> RoleMenu(string button)
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 20";
            yield return "click _UIRoot/UIBottom/RoleBtnList/" + button;
            yield return "frames 2";
        }

        /// <summary>
        /// This opens forging, visits help, closes, and reopens, so the `show` at the top reads the
        /// second opening. On the suit tab it picks the worn piece, then switches tabs and back
        /// before pressing Make.
        /// </summary>
        IEnumerable<string> Suit()
        {
            foreach (string command in RoleMenu("Btn_Forging"))
                yield return command;
            yield return "click " + Equipment + "/Btn_Help";
            yield return "click " + Equipment + "/Btn_Close";
            foreach (string command in RoleMenu("Btn_Forging"))
                yield return command;
            yield return "show " + Equipment;
            yield return "click " + Equipment + "/BtnList/Btn_TaoZhuang";
            yield return "click " + Equipment + "/UIEquipList/Grid/Item_EQList1";
            yield return "frames 3";
            // Back on the suit tab no piece is shown: its make sends nothing until one is picked.
            yield return "click " + Equipment + "/BtnList/Btn_Upgrade";
            yield return "click " + Equipment + "/BtnList/Btn_TaoZhuang";
            yield return "click " + Equipment + "/UISuit/Btn_Make";
            yield return "click " + Equipment + "/UIEquipList/Grid/Item_EQList1";
            yield return "frames 3";
            yield return "show " + Equipment + "/UISuit";
            // This Make is the only one that may send, because the test asserts exactly one
            // MSGC2S_SUIT_RECAST.
            yield return "click " + Equipment + "/UISuit/Btn_Make";
            foreach (string command in game.WaitFor("MSGC2S_SUIT_RECAST"))
                yield return command;
            // The reply names good 10 and suit 1. The following show is the second UISuit piece,
            // which is checked for the success view.
            foreach (string command in game.Send("send MSGS2C_SUIT_RECAST nGoodID=10 nSuitID=1"))
                yield return command;
            yield return "show " + Equipment + "/UISuit";
            // This is sent after the last show. The test then checks that the output holds no
            // "command 2027".
            foreach (string command in game.Send("send MSGS2C_UPGRADEINFO"))
                yield return command;
        }

        [Fact]
        public void TheEquipmentWindowListsTheWornEquipmentAndTheSuitTabRecastsThePickedOne()
        {
            string output = game.Play(Suit);
            // GameRun.Shown reads the reopened window. The upgrade tab is open, help is hidden
            // after being closed, and the worn piece is listed.
            string reopened = GameRun.Shown(output, "show " + Equipment);
            Assert.StartsWith("UIUpgrade [", GameRun.Part(reopened, "UIUpgrade"));
            Assert.Equal("UIEquipHelp (hidden)", GameRun.Part(reopened, "UIEquipHelp"));
            Assert.StartsWith("Item_EQList1 [Item_EQList]", GameRun.Part(reopened, "Item_EQList1"));
            Assert.Contains(Text(300171), GameRun.Part(reopened, "Labe_Name"));

            string[] suit = output.Split("> show " + Equipment + "/UISuit");
            Assert.Contains(Text(300171), GameRun.Part(suit[1], "Lab_GoodsName"));
            // The first cost row reads 5/5, matching the five suit stones in the bag.
            Assert.Equal("LabNum [UILabel text=\"5/5\"]", GameRun.Part(suit[1].Substring(suit[1].IndexOf("Item_Cost1")), "LabNum"));
            Assert.True(game.Logged("MSGC2S_SUIT_RECAST {cmd=1062, msgtype=0, nGoodID=10, nType=1}"));
            Assert.Equal(1, game.LoggedCount("MSGC2S_SUIT_RECAST"));
            Assert.Equal("ObjSucess", GameRun.Part(suit[2], "ObjSucess"));
            // After the reply, the name starts with text 501760 and Make is hidden, so the recast
            // cannot be sent twice.
            Assert.StartsWith(Text(501760), GameRun.Part(suit[2], "Lab_GoodsName").Split('"')[1]);
            Assert.Equal("Btn_Make (hidden)", GameRun.Part(suit[2], "Btn_Make"));
            Assert.DoesNotContain("command 2027", output);
        }

        const string Bag = "_UIRoot/UIRolePackage";
        const string Tip = "_UIRoot/UIGoodTip";

        /// <summary>
        /// This uses the potion in bag position 0 from its tip. The count changes only on the
        /// GOODS_CHANGE reply, which sets id 1 to 4.
        /// </summary>
        IEnumerable<string> UsePlay()
        {
            foreach (string command in RoleMenu("Btn_Package"))
                yield return command;
            yield return "show " + Bag + "/Grid";
            yield return "click " + Bag + "/Grid/Item_Good1";
            yield return "frames 2";
            yield return "show " + Tip;
            yield return "click " + Tip + "/Bottons/Btn_Use";
            foreach (string command in game.WaitFor("MSGC2S_USEGOOD"))
                yield return command;
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=1, num=4}]"))
                yield return command;
            yield return "show " + Bag + "/Grid/Item_Good1";
        }

        [Fact]
        public void TheBagShowsTheGoodsAndAGoodsUsedFromItsTipCountsLessOnTheReply()
        {
            string output = game.Play(UsePlay);
            string grid = GameRun.Shown(output, "show " + Bag + "/Grid");
            // Slot 1 shows the potion with 5, slot 4 the suit stone, and slot 5 has an empty
            // sprite, because only positions 0–3 are filled.
            Assert.Equal("SprIcon [UISprite sprite=Icon_hp_potion]", GameRun.Part(grid, "SprIcon"));
            Assert.Equal("LabNum [UILabel text=\"5\"]", GameRun.Part(grid, "LabNum"));
            Assert.Contains("sprite=Icon_suit_stone_01", grid.Substring(grid.IndexOf("Item_Good4")));
            Assert.Equal("SprIcon [UISprite sprite=]", GameRun.Part(grid.Substring(grid.IndexOf("Item_Good5")), "SprIcon"));

            string tip = GameRun.Shown(output, "show " + Tip);
            Assert.Contains(Text(300004), GameRun.Part(tip, "Lab_Name"));
            Assert.Equal("Btn_Use [UIButton]", GameRun.Part(tip, "Btn_Use"));
            Assert.Equal("Btn_Equip (hidden)", GameRun.Part(tip, "Btn_Equip"));
            // The use request carries position 0, good 1, container 0 and one unit.
            Assert.True(game.Logged("MSGC2S_USEGOOD {cmd=1065, msgtype=0, ucGoodPos=0, nGoodID=1, nContainerType=0, num=1}"));
            Assert.Equal("LabNum [UILabel text=\"4\"]", GameRun.Part(GameRun.Shown(output, "show " + Bag + "/Grid/Item_Good1"), "LabNum"));
        }

        /// <summary>
        /// This equips sword_02 from bag slot 2, then opens the worn slot's tip and presses the
        /// same Btn_Equip to take it off. Each reply is followed by a show of the bag and of the
        /// power label.
        /// </summary>
        IEnumerable<string> EquipPlay()
        {
            foreach (string command in RoleMenu("Btn_Package"))
                yield return command;
            yield return "click " + Bag + "/Grid/Item_Good2";
            yield return "frames 2";
            yield return "show " + Tip + "/Bottons";
            yield return "click " + Tip + "/Bottons/Btn_Equip";
            foreach (string command in game.WaitFor("MSGC2S_EQUIP"))
                yield return command;
            // nFightPower 300 here, and 200 in the unequip reply, are what LabelPower must show
            // after each.
            foreach (string command in game.Send("send MSGS2C_EQUIP nStatus=1 nEquipID=2 nEquipPosType=1 nAddBackPackPosIndex=1 nFightPower=300"))
                yield return command;
            yield return "show " + Bag;
            yield return "show _UIRoot/UITopLeft/Fuction/LabelPower";
            // Clicking the worn slot opens the tip in its take-off form. Its LabT changes from
            // text 100079 to 100080.
            yield return "click " + Bag + "/Equip/Item_Equip1";
            yield return "frames 2";
            yield return "show " + Tip + "/Bottons";
            yield return "click " + Tip + "/Bottons/Btn_Equip";
            foreach (string command in game.WaitFor("MSGC2S_UNEQUIP"))
                yield return command;
            foreach (string command in game.Send("send MSGS2C_UNEQUIP nGoodID=2 nPos=1 nBackPackPosIndex=4 nFightPower=200"))
                yield return command;
            yield return "show " + Bag;
            yield return "show _UIRoot/UITopLeft/Fuction/LabelPower";
        }

        [Fact]
        public void EquipmentPutOnFromTheBagSwapsWithTheWornPieceAndTakenOffGoesBack()
        {
            string output = game.Play(EquipPlay);
            // In each split, [0] is the text before the first show, so [1] is after equipping and
            // [2] after taking off.
            string[] bag = output.Split("> show " + Bag + "\n");
            string[] power = output.Split("> show _UIRoot/UITopLeft/Fuction/LabelPower\n");
            string[] buttons = output.Split("> show " + Tip + "/Bottons\n");
            Assert.Equal("LabT [UILabel text=\"" + Text(100079) + "\"]", GameRun.Part(buttons[1], "LabT"));
            Assert.True(game.Logged("MSGC2S_EQUIP {cmd=1013, msgtype=0, nGoodID=2, nBackPackPosIndex=1}"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_sword_02]", Icon(bag[1], "Item_Equip1"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_sword_suit_01]", Icon(bag[1], "Item_Good4"));
            Assert.StartsWith("LabelPower [UILabel text=\"300\"]", power[1]);

            Assert.Equal("LabT [UILabel text=\"" + Text(100080) + "\"]", GameRun.Part(buttons[2], "LabT"));
            Assert.True(game.Logged("MSGC2S_UNEQUIP {cmd=1064, msgtype=0, nGoodID=2, nPos=1}"));
            Assert.Equal("SprIcon [UISprite sprite=]", Icon(bag[2], "Item_Equip1"));
            // The sword returns to Item_Good5, matching nBackPackPosIndex=4 in the reply, since
            // position 0 is Item_Good1.
            Assert.Equal("SprIcon [UISprite sprite=Icon_sword_02]", Icon(bag[2], "Item_Good5"));
            Assert.StartsWith("LabelPower [UILabel text=\"200\"]", power[2]);
        }

        /// <summary>
        /// The icon line of the slot of that name.
        /// </summary>
        static string Icon(string shown, string slot)
        {
            // Matching the slot name followed by " [" stops Item_Good1 from matching a longer name
            // such as Item_Good10. Part then takes the first SprIcon after it. A slot missing from
            // the text makes IndexOf return −1, and Substring throws.
            return GameRun.Part(shown.Substring(shown.IndexOf(slot + " [")), "SprIcon");
        }

        IEnumerable<string> SplitAndSellPlay()
        {
            foreach (string command in RoleMenu("Btn_Package"))
                yield return command;
            yield return "click " + Bag + "/Grid/Item_Good1";
            yield return "click " + Tip + "/Bottons/Btn_CF";
            // Typing 5, the whole stack, must send nothing and leave the batch window shown. Only
            // the following 2 produces the single logged split.
            yield return "type _UIRoot/UIBatchGoods/iNum 5";
            yield return "click _UIRoot/UIBatchGoods/Btn_OK";
            yield return "show _UIRoot/UIBatchGoods";
            yield return "type _UIRoot/UIBatchGoods/iNum 2";
            yield return "click _UIRoot/UIBatchGoods/Btn_OK";
            foreach (string command in game.WaitFor("MSGC2S_SPLITGOOD"))
                yield return command;
            // The reply leaves 3 in id 1 and adds id 5 at position 4, which is Item_Good5.
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=1, num=3}, {type=P_Normal, id=5, name=hp_potion, num=2, pos=4}]"))
                yield return command;
            yield return "show " + Bag + "/Grid";
            yield return "click " + Bag + "/Grid/Item_Good3";
            // Item_Good3 holds the two schemes (id 3). Selling first asks in UIMessageTip, whose
            // content names the good with text 300172.
            yield return "click " + Tip + "/Bottons/Btn_Sale";
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            foreach (string command in game.WaitFor("MSGC2S_SHOPSELL"))
                yield return command;
            // num=0 empties id 3. The test then finds the suit stone moved up to Item_Good3 and
            // Item_Good5 empty, so the grid lists goods without gaps.
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=3, num=0}]"))
                yield return command;
            yield return "show " + Bag + "/Grid";
        }

        [Fact]
        public void AStackSplitFromTheBatchWindowAndAGoodsSoldFromItsTipChangeTheBagOnTheReply()
        {
            string output = game.Play(SplitAndSellPlay);
            // Element 1 of the shown piece split by lines must be the batch window's own node, so
            // it is still open after the refused split of 5.
            Assert.StartsWith("UIBatchGoods [UIBatchGoods]", GameRun.Shown(output, "show _UIRoot/UIBatchGoods").Split('\n')[1]);
            Assert.Equal(1, game.LoggedCount("MSGC2S_SPLITGOOD {"));
            Assert.True(game.Logged("MSGC2S_SPLITGOOD {cmd=1061, msgtype=0, ucGoodPos=0, nGoodID=1, nContainerType=0, nCount=2}"));
            string[] grid = output.Split("> show " + Bag + "/Grid\n");
            Assert.Equal("LabNum [UILabel text=\"3\"]", GameRun.Part(grid[1], "LabNum"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_hp_potion]", Icon(grid[1], "Item_Good5"));

            Assert.Contains(Text(300172), GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIMessageTip"), "Content"));
            Assert.True(game.Logged("MSGC2S_SHOPSELL {cmd=1060, msgtype=0, nGoodsID=3, nGoodsNum=2}"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_suit_stone_01]", Icon(grid[2], "Item_Good3"));
            Assert.Equal("SprIcon [UISprite sprite=]", Icon(grid[2], "Item_Good5"));
        }

        IEnumerable<string> DepotPlay()
        {
            foreach (string command in RoleMenu("Btn_Package"))
                yield return command;
            // Btn_Depot opens storage beside the bag, and the bag tip then offers Btn_Put.
            yield return "click " + Bag + "/Btn_Depot";
            yield return "click " + Bag + "/Grid/Item_Good1";
            yield return "show " + Tip + "/Bottons";
            yield return "click " + Tip + "/Bottons/Btn_Put";
            foreach (string command in game.WaitFor("MSGC2S_DEPOT_IN"))
                yield return command;
            // The potion moves from the bag to depot position 1, filling both storage slots, and
            // sword_02 moves up to the bag's first slot.
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=1, num=0}, {type=P_Depot, id=1, name=hp_potion, num=5, pos=1}]"))
                yield return command;
            yield return "show " + Bag;
            // With storage full, this tip must hide Btn_Put (buttons[2]). The storage slot's tip
            // after it offers Btn_Out (buttons[3]).
            yield return "click " + Bag + "/Grid/Item_Good1";
            yield return "show " + Tip + "/Bottons";
            yield return "click " + Bag + "/UIDepot/Grid/Item_Good1";
            yield return "show " + Tip + "/Bottons";
            yield return "click " + Tip + "/Bottons/Btn_Out";
            foreach (string command in game.WaitFor("MSGC2S_DEPOT_OUT"))
                yield return command;
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Depot, id=20, num=0}, {type=P_Normal, id=20, name=medal_stone_01, num=3, pos=0}]"))
                yield return command;
            yield return "show " + Bag;
        }

        [Fact]
        public void GoodsGoToStorageAndBackOnTheRepliesAndAFullStorageTakesNone()
        {
            string output = game.Play(DepotPlay);
            string[] buttons = output.Split("> show " + Tip + "/Bottons\n");
            string[] bag = output.Split("> show " + Bag + "\n");
            Assert.Equal("Btn_Put [UIButton]", GameRun.Part(buttons[1], "Btn_Put"));
            // ucAutoFind=1 with position 0 and all 5 units is the put request.
            Assert.True(game.Logged("MSGC2S_DEPOT_IN {cmd=1008, msgtype=0, nGoodID=1, ucAutoFind=1, nDepotPosIndex=0, nNum=5}"));
            string depot = bag[1].Substring(bag[1].IndexOf("UIDepot ["));
            Assert.Equal("SprIcon [UISprite sprite=Icon_hp_potion]", Icon(depot, "Item_Good2"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_sword_02]", Icon(bag[1], "Item_Good1"));

            Assert.Equal("Btn_Put (hidden)", GameRun.Part(buttons[2], "Btn_Put"));
            Assert.Equal("Btn_Out [UIButton]", GameRun.Part(buttons[3], "Btn_Out"));
            Assert.True(game.Logged("MSGC2S_DEPOT_OUT {cmd=1009, msgtype=0, nGoodID=20, ucAutoFind=1, nBackPackPosIndex=0, bNum=3}"));
            // Storage lists without gaps too: after the medal stones leave, the potion moves up to
            // Item_Good1 and Item_Good2 is empty.
            depot = bag[2].Substring(bag[2].IndexOf("UIDepot ["));
            Assert.Equal("SprIcon [UISprite sprite=Icon_hp_potion]", Icon(depot, "Item_Good1"));
            Assert.Equal("SprIcon [UISprite sprite=]", Icon(depot, "Item_Good2"));
            Assert.Equal("SprIcon [UISprite sprite=Icon_medal_stone_01]", Icon(bag[2], "Item_Good1"));
        }

        /// <summary>
        /// The scheme's tip opens the enchant tab, then compose, each closed after being shown.
        /// Finally sword_02's forging button opens the equipment window, which is read from the
        /// whole root show.
        /// </summary>
        IEnumerable<string> SchemeTipPlay()
        {
            foreach (string command in RoleMenu("Btn_Package"))
                yield return command;
            yield return "click " + Bag + "/Grid/Item_Good3";
            yield return "show " + Tip + "/Bottons";
            yield return "click " + Tip + "/Bottons/Btn_Enchant";
            yield return "frames 2";
            yield return "show " + Equipment;
            yield return "click " + Equipment + "/Btn_Close";
            yield return "click " + Bag + "/Grid/Item_Good3";
            yield return "click " + Tip + "/Bottons/Btn_Compose";
            yield return "frames 2";
            yield return "show _UIRoot/UIHeCheng";
            yield return "click _UIRoot/UIHeCheng/Btn_Close";
            yield return "click " + Bag + "/Grid/Item_Good2";
            yield return "click " + Tip + "/Bottons/Btn_Forging";
            yield return "frames 2";
            yield return "show _UIRoot";
        }

        [Fact]
        public void ASchemesTipOpensTheEnchantTabAndComposeAndAForgedPiecesTipTheEquipmentWindow()
        {
            string output = game.Play(SchemeTipPlay);
            string buttons = GameRun.Shown(output, "show " + Tip + "/Bottons");
            Assert.Equal("Btn_Enchant [UIButton]", GameRun.Part(buttons, "Btn_Enchant"));
            Assert.Equal("Btn_Compose [UIButton]", GameRun.Part(buttons, "Btn_Compose"));
            string equipment = GameRun.Shown(output, "show " + Equipment);
            Assert.StartsWith("UIEnchant [UIEnchant]", GameRun.Part(equipment, "UIEnchant"));
            // The enchant tab lists the scheme in Item_Scheme3, the slot for bag position 2.
            Assert.StartsWith("Item_Scheme3 [", GameRun.Part(equipment, "Item_Scheme3"));
            Assert.StartsWith("UIHeCheng [UIHeCheng]", GameRun.Shown(output, "show _UIRoot/UIHeCheng").Split('\n')[1]);
            Assert.Equal("UIEquipment [UIEquipment]", GameRun.Part(GameRun.Shown(output, "show _UIRoot"), "UIEquipment"));
        }

        const string Compose = "_UIRoot/UIHeCheng";

        /// <summary>
        /// The first tip comes from a boss reward; BtnSGo shows its ways. Compose without material
        /// raises the no-goods tip, and its good's tip is the second show. After three medal stones
        /// arrive, btnHC is pressed again and must send a free compose.
        /// </summary>
        IEnumerable<string> TableTipsPlay()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_All/Btn_MyBoss";
            yield return "click _UIRoot/UIWorldBOSS/ObjDetail/Rewards/Item_Reward_2";
            yield return "click " + Tip + "/objNormal/Bottom/BtnSGo";
            yield return "show " + Tip;
            yield return "click " + Tip + "/CloseTip";
            yield return "click _UIRoot/UIWorldBOSS/Btn_Close";
            foreach (string command in RoleMenu("Btn_HeCheng"))
                yield return command;
            yield return "click " + Compose + "/BtnList/Tabel/Item0";
            yield return "click " + Compose + "/PanelGoods/Tabel/Item0";
            yield return "click " + Compose + "/PanelGoods/Tabel/Item0/Tween/Item0";
            yield return "click " + Compose + "/btnHC";
            yield return "click _UIRoot/UINoGoodTIp/Item_Goods";
            yield return "show " + Tip;
            yield return "click " + Tip + "/CloseTip";
            yield return "click _UIRoot/UINoGoodTIp/Btn_Close";
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=30, name=medal_stone_01, num=3, pos=4}]"))
                yield return command;
            yield return "click " + Compose + "/btnHC";
            foreach (string command in game.WaitFor("MSGC2S_GOODSFREECOMPOSE"))
                yield return command;
        }

        [Fact]
        public void ATableGoodsTipShowsItsWaysAndNoActionsAndARecipeWithoutCostComposes()
        {
            // The recipe's second cost, type 51 value 100, becomes type 52 value 0.
            game.Run.Edit("PC/b.config.unity3d/compose.xml", "cost_type2=\"51\" cost_value2=\"100\"", "cost_type2=\"52\" cost_value2=\"0\"");
            string output = game.Play(TableTipsPlay);
            string[] tips = output.Split("> show " + Tip + "\n");
            Assert.Contains(Text(300005), GameRun.Part(tips[1], "Lab_Name"));
            Assert.StartsWith("ObjShowGetWay [UIGoodsWay]", GameRun.Part(tips[1], "ObjShowGetWay"));
            // The first way row in the reward's tip is named with text 509001.
            Assert.Equal("LabName [UILabel text=\"" + Text(509001) + "\"]", GameRun.Part(tips[1].Substring(tips[1].IndexOf("Item_GoWay1")), "LabName"));

            Assert.Contains(Text(300011), GameRun.Part(tips[2], "Lab_Name"));
            // The tip is cut between Bottons and AtlasGood so only the action buttons are checked.
            // None of them may appear as a visible UIButton.
            string buttons = tips[2].Substring(tips[2].IndexOf("Bottons"), tips[2].IndexOf("AtlasGood") - tips[2].IndexOf("Bottons"));
            Assert.Equal("Btn_Sale (hidden)", GameRun.Part(buttons, "Btn_Sale"));
            Assert.DoesNotContain("[UIButton]", buttons);
            Assert.True(game.Logged("MSGC2S_GOODSFREECOMPOSE {"));
        }

        const string Enchant = Equipment + "/UIEnchant";

        /// <summary>
        /// This picks the scheme in slot 3 and the worn piece, enchants, and after nResult=1 and 40
        /// frames shows the result. Once the scheme is removed (num=0) and the tab reopened, the
        /// no-goods button opens a tip naming text 300017.
        /// </summary>
        IEnumerable<string> EnchantPlay()
        {
            foreach (string command in RoleMenu("Btn_Forging"))
                yield return command;
            yield return "click " + Equipment + "/BtnList/Btn_Enchant";
            yield return "click " + Enchant + "/SchemeGoods/Panel/Grid/Item_Scheme3";
            yield return "click " + Equipment + "/UIEquipList/Grid/Item_EQList1";
            yield return "frames 2";
            yield return "show " + Enchant;
            yield return "click " + Enchant + "/Btn_Enchant";
            foreach (string command in game.WaitFor("MSGC2S_ENCHANT_OPT"))
                yield return command;
            foreach (string command in game.Send("send MSGS2C_ENCHANT_OPT nResult=1"))
                yield return command;
            yield return "frames 40";
            yield return "show " + Enchant;
            foreach (string command in game.Send("send MSGS2C_GOODS_CHANGE data=[{type=P_Normal, id=3, num=0}]"))
                yield return command;
            yield return "click " + Equipment + "/BtnList/Btn_Upgrade";
            yield return "click " + Equipment + "/BtnList/Btn_Enchant";
            yield return "click " + Enchant + "/SchemeGoods/Panel/Btn_NoGoodsTip";
            yield return "frames 2";
            yield return "show _UIRoot";
        }

        [Fact]
        public void TheEnchantTabTakesASchemeAndAPieceSendsTheEnchantAndShowsItsResult()
        {
            string output = game.Play(EnchantPlay);
            string[] shown = output.Split("> show " + Enchant + "\n");
            Assert.Contains(Text(300172), GameRun.Part(shown[1], "Lab_GoodsName"));
            Assert.Contains(Text(300171), GameRun.Part(shown[1], "Lab_EquipName"));
            // The gold cost reads 1000 inside NGUI colour markup, [00ff00]…[-], and the odds read
            // 50%.
            Assert.Equal("Lab_Gold [UILabel text=\"[00ff00]1000[-]\"]", GameRun.Part(shown[1], "Lab_Gold"));
            Assert.Equal("Lab_Percent [UILabel text=\"50%\"]", GameRun.Part(shown[1], "Lab_Percent"));
            // nSchemeID=3 is the scheme and nEquipID=10 the worn suit sword.
            Assert.True(game.Logged("MSGC2S_ENCHANT_OPT {cmd=1012, msgtype=0, nSchemeID=3, nEquipID=10, nIsSenior=0}"));
            // The result tip is read under Addon3 in the second enchant show.
            Assert.Equal("LabTip [UILabel text=\"" + Text(150346) + "\"]", GameRun.Part(shown[2].Substring(shown[2].IndexOf("Addon3")), "LabTip"));
            string noGoods = GameRun.Shown(output, "show _UIRoot");
            Assert.Contains(Text(300017), GameRun.Part(noGoods.Substring(noGoods.IndexOf("UINoGoodTIp [")), "LabName"));
        }

        IEnumerable<string> DeletedSchemePlay()
        {
            foreach (string command in RoleMenu("Btn_Forging"))
                yield return command;
            yield return "click " + Equipment + "/BtnList/Btn_Enchant";
            yield return "click " + Enchant + "/SchemeGoods/Panel/Grid/Item_Scheme3";
            // Btn_delet clears the picked scheme. Enchant must then show text 150492 and send
            // nothing, and the wait gives any wrong send time to be logged.
            yield return "click " + Enchant + "/Btn_delet";
            yield return "click " + Enchant + "/Btn_Enchant";
            foreach (string command in ServerRun.Wait())
                yield return command;
            yield return "show _UIRoot";
        }

        [Fact]
        public void AfterTheSchemeIsTakenOutTheEnchantAsksForASchemeNotForThePiece()
        {
            string shown = GameRun.Shown(game.Play(DeletedSchemePlay), "show _UIRoot");
            Assert.Contains(Text(150492), shown);
            Assert.False(game.Logged("MSGC2S_ENCHANT_OPT"));
        }

        public void Dispose()
        {
            // This releases the run made by the field initializer. xUnit calls it after each fact,
            // on that fact's own instance.
            game.Dispose();
        }
    }
}
