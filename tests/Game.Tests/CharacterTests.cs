using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The character windows: the role window's tabs and property page, titles, wardrobe, medals,
    /// mount, wings, awakening, revive, rename and the social settings, through the host against
    /// the server stand-in.
    /// </summary>
    public class CharacterTests : IDisposable
    {
        ServerRun game = new ServerRun();

        const string Role = "_UIRoot/UIRoleMain";

        public void Dispose()
        {
            game.Dispose();
        }

        /// <summary>
        /// The server's answer typed on its console, then frames until the client has taken it.
        /// </summary>
        IEnumerable<string> Send(string command) => game.Send("send " + command);

        /// <summary>
        /// Starts the run again with the new role's state in servers.xml changed.
        /// </summary>
        void Configure(string from, string to)
        {
            game.Dispose();
            game = new ServerRun(text =>
            {
                Assert.Contains(from, text);
                return text.Replace(from, to);
            });
        }

        /// <summary>
        /// The new role starts with these goods in its bag: table name, amount, in turn.
        /// </summary>
        void Bag(params object[] goods)
        {
            string items = string.Empty;
            for (int i = 0; i < goods.Length; i += 2)
                items += "<Item><Pos>" + i / 2 + "</Pos><ID>" + (i / 2 + 1) + "</ID><OrgName>" + goods[i] + "</OrgName><Amount>" + goods[i + 1] + "</Amount></Item>";
            Configure("<BagSize>40</BagSize>", "<BagSize>40</BagSize><Bag>" + items + "</Bag>");
        }

        IEnumerable<string> OpenTab(string toggle)
        {
            yield return "click _UIRoot/UITopLeft/Btns/Btn_Role";
            yield return "frames 3";
            yield return "click " + Role + "/Toggles/" + toggle;
            yield return "frames 3";
        }

        static string Part(string output, string command, string name) => GameRun.Part(GameRun.Shown(output, command), name);

        IEnumerable<string> RoleTabs()
        {
            yield return "click _UIRoot/UITopLeft/Btns/Btn_Role";
            yield return "frames 3";
            yield return "show _UIRoot/UIRoleProperty";
            foreach (string command in Send("MSGS2C_MISC_WORLDLEVEL nWorldLevel=30 nFactor=1.5"))
                yield return command;
            yield return "show _UIRoot/UIRoleProperty/Lab_WorldLv";
            yield return "show " + Role;
            yield return "click " + Role + "/Toggles/ToggleWardrobe";
            yield return "frames 3";
            yield return "show _UIRoot";
            yield return "click " + Role + "/Toggles/ToggleMedal";
            yield return "frames 3";
            yield return "show _UIRoot/UIMedal";
            yield return "show _UIRoot/UIFashion";
            yield return "click " + Role + "/Toggles/ToggleProperty";
            yield return "frames 3";
            yield return "click _UIRoot/UIRoleProperty/Btn_Title";
            yield return "frames 3";
            yield return "show _UIRoot/UITitleSystem";
            yield return "click _UIRoot/UITitleSystem/UITitleDetails/Btn_UseTitle";
            foreach (string command in game.WaitFor("MSGC2S_TITLE_SETDEFAULT"))
                yield return command;
            foreach (string command in Send("MSGS2C_TITLE_SETDEFAULT nTitleID=1"))
                yield return command;
            yield return "show _UIRoot/UITitleSystem";
        }

        [Fact]
        public void RoleTabsShowThePropertyRowsAndTheTitleSetAsDefaultIsMarked()
        {
            string output = game.Play(RoleTabs);
            string page = GameRun.Shown(output, "show _UIRoot/UIRoleProperty");
            Assert.Equal("LabelPro [UILabel text=\"100\"]", GameRun.Part(page.Substring(page.IndexOf("Item_Pro_1 ")), "LabelPro"));
            Assert.Equal("LabelPro [UILabel text=\"12-18\"]", GameRun.Part(page.Substring(page.IndexOf("Item_Pro_4 ")), "LabelPro"));
            Assert.Equal("Lab_WorldLv [UILabel text=\"World level 30 (experience x1.5)\"]", Part(output, "show _UIRoot/UIRoleProperty/Lab_WorldLv", "Lab_WorldLv"));
            string role = GameRun.Shown(output, "show " + Role);
            Assert.Equal("sprRedTip", GameRun.Part(role.Substring(role.IndexOf("ToggleProperty")), "sprRedTip"));

            string wardrobe = GameRun.Shown(output, "show _UIRoot");
            Assert.StartsWith("UIFashion [UIRoleFashion]", GameRun.Part(wardrobe, "UIFashion"));
            Assert.Null(GameRun.Part(wardrobe, "UIRoleProperty"));
            Assert.StartsWith("UIMedal [UIMedal]", Part(output, "show _UIRoot/UIMedal", "UIMedal"));
            Assert.Null(Part(output, "show _UIRoot/UIFashion", "UIFashion"));

            string titles = GameRun.Shown(output, "show _UIRoot/UITitleSystem");
            Assert.True(game.Logged("MSGC2S_TITLE_SETDEFAULT {") && game.Logged("nTitleID=1"));
            Assert.Equal("Btn_UseTitle (hidden)", GameRun.Part(titles, "Btn_UseTitle"));
            Assert.Equal("Btn_UnloadTitle [UIButton]", GameRun.Part(titles, "Btn_UnloadTitle"));
            Assert.StartsWith("objGou", GameRun.Part(titles, "objGou"));
            Assert.DoesNotContain("hidden", GameRun.Part(titles, "objGou"));
        }
    
        const string Medal = "_UIRoot/UIMedal";

        IEnumerable<string> MedalLevelUp()
        {
            foreach (string command in OpenTab("ToggleMedal"))
                yield return command;
            yield return "show " + Medal;
            yield return "click " + Medal + "/Btn_UseMedal";
            foreach (string command in game.WaitFor("MSGC2S_MEDAL_LEVELUP"))
                yield return command;
            foreach (string command in Send("MSGS2C_MEDAL_LEVELUP nMedalID=1 nLevel=1 nExp=20"))
                yield return command;
            yield return "show " + Medal + "/Panel_Info";
            yield return "show " + Medal + "/Slider";
            yield return "click " + Medal + "/UpList/UpGood2/UpBg";
            yield return "frames 3";
            yield return "click " + Medal + "/Btn_UseMedal";
            yield return "frames 3";
            yield return "show _UIRoot";
        }

        [Fact]
        public void MedalLevelUpWithAStoneRaisesTheMedalAndWithoutOneSendsNothing()
        {
            Bag("medal_stone_01", 5);
            string output = game.Play(MedalLevelUp);
            Assert.Equal("Lab_MeLv [UILabel text=\"[808080]" + game.Text(150212) + "[-]\"]", Part(output, "show " + Medal, "Lab_MeLv"));
            Assert.Equal("Item_Medal3 (hidden)", Part(output, "show " + Medal, "Item_Medal3"));
            Assert.True(game.Logged("nMedalID=1, nStuffID=50001"));
            Assert.Equal("Lab_MeLv [UILabel text=\"[00ff00]Lv.1[-]\"]", Part(output, "show " + Medal + "/Panel_Info", "Lab_MeLv"));
            Assert.Equal("Reduced_value [UILabel text=\"20/50\"]", Part(output, "show " + Medal + "/Slider", "Reduced_value"));
            Assert.Equal(1, game.LoggedCount("MSGC2S_MEDAL_LEVELUP"));
        }

        const string Ride = "_UIRoot/UIRideSystem";

        IEnumerable<string> RideLevelUp()
        {
            foreach (string command in OpenTab("ToggleRide"))
                yield return command;
            yield return "show " + Ride + "/Label_LV";
            yield return "click " + Ride + "/RideUp/Btn_Up";
            foreach (string command in game.WaitFor("MSGC2S_RIDES_LEVELUP"))
                yield return command;
            foreach (string command in Send("MSGS2C_RIDES_LEVELUP nLevel=2 nExp=30"))
                yield return command;
            yield return "show " + Ride;
            yield return "click " + Ride + "/RideUp/Btn_AutoRide";
            for (int exp = 60; exp <= 90; exp += 30)
            {
                foreach (string command in Send("MSGS2C_RIDES_LEVELUP nLevel=2 nExp=" + exp))
                    yield return command;
            }
            yield return "click " + Ride + "/RideUp/Btn_StopAuto";
            foreach (string command in Send("MSGS2C_RIDES_LEVELUP nLevel=2 nExp=120"))
                yield return command;
            yield return "show " + Ride + "/RideUp";
        }

        [Fact]
        public void MountLevelUpAnswerRaisesLevelAndExpAndAutoLevelUpSendsAgainUntilStopped()
        {
            Bag("mount_feed", 10);
            string output = game.Play(RideLevelUp);
            Assert.Equal("Label_LV [UILabel text=\"LV.1\"]", Part(output, "show " + Ride + "/Label_LV", "Label_LV"));
            string up = GameRun.Shown(output, "show " + Ride);
            Assert.Equal("Label_LV [UILabel text=\"LV.2\"]", GameRun.Part(up, "Label_LV"));
            Assert.Equal("LabUpExp [UILabel text=\"30/200\"]", GameRun.Part(up, "LabUpExp"));
            Assert.Equal("Label_CostNum [UILabel text=\"10/2\"]", GameRun.Part(up, "Label_CostNum"));
            // One by hand, one when the automatic level-up starts, one after each of its two
            // answers; none after it stops.
            Assert.Equal(4, game.LoggedCount("MSGC2S_RIDES_LEVELUP"));
            Assert.Equal("Btn_AutoRide [UIButton]", Part(output, "show " + Ride + "/RideUp", "Btn_AutoRide"));
        }
    }
}
