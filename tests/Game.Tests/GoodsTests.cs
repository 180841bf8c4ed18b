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
        const string Role = "<Money><Amount Type=\"EML_GOLD\">5000</Amount></Money>"
            + "<Bag><Item Pos=\"0\" ID=\"1\" OrgName=\"hp_potion\" Amount=\"5\" />"
            + "<Item Pos=\"1\" ID=\"2\" OrgName=\"sword_02\" Amount=\"1\" />"
            + "<Item Pos=\"2\" ID=\"3\" OrgName=\"scheme_sword_01\" Amount=\"2\" />"
            + "<Item Pos=\"3\" ID=\"4\" OrgName=\"suit_stone_01\" Amount=\"5\" /></Bag>"
            + "<Storage><Item Pos=\"0\" ID=\"20\" OrgName=\"medal_stone_01\" Amount=\"3\" /></Storage>"
            + "<Equipment><Item Pos=\"1\" ID=\"10\" OrgName=\"sword_suit_01\" Amount=\"1\" /></Equipment>";

        readonly ServerRun game = new ServerRun(xml => xml
            .Replace("<Money>", "<!--").Replace("</Money>", "-->")
            .Replace("<Bag />", "").Replace("<Storage />", "").Replace("<Equipment />", "")
            .Replace("</NewRole>", Role + "</NewRole>"));

        const string Equipment = "_UIRoot/UIEquipment";

        string Text(int id) => game.Text(id);

        static IEnumerable<string> RoleMenu(string button)
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 20";
            yield return "click _UIRoot/UIBottom/RoleBtnList/" + button;
            yield return "frames 2";
        }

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
            yield return "show " + Equipment + "/UISuit";
            yield return "click " + Equipment + "/UISuit/Btn_Make";
            foreach (string command in game.WaitFor("MSGC2S_SUIT_RECAST"))
                yield return command;
            foreach (string command in game.Send("send MSGS2C_SUIT_RECAST nGoodID=10 nSuitID=1"))
                yield return command;
            yield return "show " + Equipment + "/UISuit";
        }

        [Fact]
        public void TheEquipmentWindowListsTheWornEquipmentAndTheSuitTabRecastsThePickedOne()
        {
            string output = game.Play(Suit);
            string reopened = GameRun.Shown(output, "show " + Equipment);
            Assert.StartsWith("UIUpgrade [", GameRun.Part(reopened, "UIUpgrade"));
            Assert.Equal("UIEquipHelp (hidden)", GameRun.Part(reopened, "UIEquipHelp"));
            Assert.StartsWith("Item_EQList1 [Item_EQList]", GameRun.Part(reopened, "Item_EQList1"));
            Assert.Contains(Text(300171), GameRun.Part(reopened, "Labe_Name"));

            string[] suit = output.Split("> show " + Equipment + "/UISuit");
            Assert.Contains(Text(300171), GameRun.Part(suit[1], "Lab_GoodsName"));
            Assert.Equal("LabNum [UILabel text=\"5/5\"]", GameRun.Part(suit[1].Substring(suit[1].IndexOf("Item_Cost1")), "LabNum"));
            Assert.True(game.Logged("MSGC2S_SUIT_RECAST {cmd=1062, msgtype=0, nGoodID=10, nType=1}"));
            Assert.Equal("ObjSucess", GameRun.Part(suit[2], "ObjSucess"));
            Assert.StartsWith(Text(501760), GameRun.Part(suit[2], "Lab_GoodsName").Split('"')[1]);
            Assert.Equal("Btn_Make (hidden)", GameRun.Part(suit[2], "Btn_Make"));
        }

        const string Enchant = Equipment + "/UIEnchant";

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
            Assert.Equal("Lab_Gold [UILabel text=\"[00ff00]1000[-]\"]", GameRun.Part(shown[1], "Lab_Gold"));
            Assert.Equal("Lab_Percent [UILabel text=\"50%\"]", GameRun.Part(shown[1], "Lab_Percent"));
            Assert.True(game.Logged("MSGC2S_ENCHANT_OPT {cmd=1012, msgtype=0, nSchemeID=3, nEquipID=10, nIsSenior=0}"));
            Assert.Equal("LabTip [UILabel text=\"" + Text(150346) + "\"]", GameRun.Part(shown[2].Substring(shown[2].IndexOf("Addon3")), "LabTip"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
