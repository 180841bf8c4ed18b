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
    }
}
