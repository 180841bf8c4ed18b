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
        /// <summary>
        /// The run starts with the role's state as it is. Configure and Bag replace it with an
        /// edited run.
        /// </summary>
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
        /// This holds every edit so far, in order. Each restart applies them all, not only the
        /// newest.
        /// </summary>
        readonly List<KeyValuePair<string, string>> edits = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Starts the run again with the new role's state in servers.xml changed, after the
        /// changes made before.
        /// </summary>
        void Configure(string from, string to)
        {
            // The edit is added before the restart so the new run gets it along with the earlier
            // ones.
            edits.Add(new KeyValuePair<string, string>(from, to));
            // The run built with the earlier edits is disposed before its replacement starts.
            game.Dispose();
            game = new ServerRun(text =>
            {
                foreach (KeyValuePair<string, string> edit in edits)
                {
                    // Each edit's text must still be there after the edits before it. An edit
                    // whose text an earlier one replaced fails the test instead of doing nothing;
                    // a second Bag call, for one, fails here because "<Bag />" is already gone.
                    Assert.Contains(edit.Key, text);
                    text = text.Replace(edit.Key, edit.Value);
                }
                return text;
            });
        }

        /// <summary>
        /// The new role starts with these goods in its bag: table name, amount, in turn.
        /// </summary>
        void Bag(params object[] goods)
        {
            string items = string.Empty;
            // Goods come in pairs, so an odd count throws IndexOutOfRangeException. Bag("a", 5,
            // "b", 2) gives Pos 0 ID 1 a with amount 5, and Pos 1 ID 2 b with amount 2.
            for (int i = 0; i < goods.Length; i += 2)
                items += "<Item Pos=\"" + i / 2 + "\" ID=\"" + (i / 2 + 1) + "\" OrgName=\"" + goods[i] + "\" Amount=\"" + goods[i + 1] + "\" />";
            Configure("<Bag />", "<Bag>" + items + "</Bag>");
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
            // A factor of 1.5 is shown as "x1.5" beside world level 30.
            foreach (string command in Send("MSGS2C_MISC_WORLDLEVEL nWorldLevel=30 nFactor=1.5"))
                yield return command;
            yield return "show _UIRoot/UIRoleProperty/Lab_WorldLv";
            yield return "show " + Role;
            yield return "click " + Role + "/Toggles/ToggleWardrobe";
            yield return "frames 3";
            // On the wardrobe tab the property page is gone and the wardrobe window is open.
            yield return "show _UIRoot";
            yield return "click " + Role + "/Toggles/ToggleMedal";
            yield return "frames 3";
            // After the medal tab the wardrobe window is gone.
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
            // The trailing space keeps "Item_Pro_1" from matching a longer name such as
            // "Item_Pro_10". The label read is the first one after that row.
            Assert.Equal("LabelPro [UILabel text=\"100\"]", GameRun.Part(page.Substring(page.IndexOf("Item_Pro_1 ")), "LabelPro"));
            Assert.Equal("LabelPro [UILabel text=\"12-18\"]", GameRun.Part(page.Substring(page.IndexOf("Item_Pro_4 ")), "LabelPro"));
            Assert.Equal("Lab_WorldLv [UILabel text=\"World level 30 (experience x1.5)\"]", Part(output, "show _UIRoot/UIRoleProperty/Lab_WorldLv", "Lab_WorldLv"));
            string role = GameRun.Shown(output, "show " + Role);
            // The red tip read is the first one after the property toggle.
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
            // The mark must be there and not hidden once the server confirms title 1.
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
            // The second upgrade goods is not in the bag, so the press shows the no-goods tip and
            // sends no request.
            yield return "click " + Medal + "/UpList/UpGood2/UpBg";
            yield return "frames 3";
            yield return "click " + Medal + "/Btn_UseMedal";
            yield return "frames 3";
            yield return "show _UIRoot/UINoGoodTIp";
            yield return "click _UIRoot/UINoGoodTIp/Btn_Close";
            yield return "click " + Medal + "/Panel_Info/drag/Item_Medal2";
            yield return "frames 3";
            yield return "click " + Medal + "/SkillList/Skill_1";
            yield return "frames 3";
            yield return "show _UIRoot/UISkillPreview";
        }

        [Fact]
        public void MedalLevelUpWithAStoneRaisesTheMedalWithoutOneShowsTheNoGoodsTipAndItsSkillShowsItsPreview()
        {
            Bag("medal_stone_01", 5);
            string output = game.Play(MedalLevelUp);
            Assert.Equal("Lab_MeLv [UILabel text=\"[808080]" + game.Text(150212) + "[-]\"]", Part(output, "show " + Medal, "Lab_MeLv"));
            Assert.Equal("Item_Medal3 (hidden)", Part(output, "show " + Medal, "Item_Medal3"));
            Assert.True(game.Logged("nMedalID=1, nStuffID=50001"));
            Assert.Equal("Lab_MeLv [UILabel text=\"[00ff00]Lv.1[-]\"]", Part(output, "show " + Medal + "/Panel_Info", "Lab_MeLv"));
            Assert.Equal("Reduced_value [UILabel text=\"20/50\"]", Part(output, "show " + Medal + "/Slider", "Reduced_value"));
            // Only the first press, with the stone in the bag, sends a level-up.
            Assert.Equal(1, game.LoggedCount("MSGC2S_MEDAL_LEVELUP"));
            Assert.Equal("LabName [UILabel text=\"[00a2ff]" + game.Text(300012) + "[-]\"]", Part(output, "show _UIRoot/UINoGoodTIp", "LabName"));
            string skill = GameRun.Shown(output, "show _UIRoot/UISkillPreview");
            Assert.Equal("LabEName [UILabel text=\"Wise Strike\"]", GameRun.Part(skill, "LabEName"));
            Assert.Equal("Lab_nature [UILabel text=\"Deals 10% more damage.\"]", GameRun.Part(skill, "Lab_nature"));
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
            // The automatic level-up gets two answers, exp 60 and 90, and each draws the next
            // request.
            for (int exp = 60; exp <= 90; exp += 30)
            {
                foreach (string command in Send("MSGS2C_RIDES_LEVELUP nLevel=2 nExp=" + exp))
                    yield return command;
            }
            // Stopping comes before the answer at 120, so that answer draws no request.
            yield return "click " + Ride + "/RideUp/Btn_StopAuto";
            foreach (string command in Send("MSGS2C_RIDES_LEVELUP nLevel=2 nExp=120"))
                yield return command;
            yield return "show " + Ride + "/RideUp";
            yield return "click " + Ride + "/Btn_RideIllusion";
            yield return "frames 3";
            yield return "show " + Ride + "/UIRideFashion/Panel_Illusion/Item_RI_6";
        }

        [Fact]
        public void MountLevelUpAnswerRaisesLevelAndExpAndAutoLevelUpSendsAgainUntilStopped()
        {
            Bag("mount_feed", 10);
            // Seven looks, the last in use: the list ends on it, the sixth slot shows it.
            Configure("<RideRank>1</RideRank>", "<RideRank>7</RideRank>");
            string looks = string.Empty;
            for (int rank = 3; rank <= 7; rank++)
                looks += "<Illusion Rank=\"" + rank + "\" NameIndex=\"" + (rank == 7 ? 918011 : 501451) + "\" ModelID=\"0\" GetRank=\"" + rank + "\" GetLv=\"1\" />";
            // game.Run is the run made by the last Configure, so this edit has to follow it. Ranks
            // 3 to 7 are added, and only rank 7 has its own name.
            game.Run.Edit("PC/b.config.unity3d/ride.xml", "</RideConfig>", looks + "</RideConfig>");
            string output = game.Play(RideLevelUp);
            Assert.Equal("Label_LV [UILabel text=\"LV.1\"]", Part(output, "show " + Ride + "/Label_LV", "Label_LV"));
            string up = GameRun.Shown(output, "show " + Ride);
            Assert.Equal("Label_LV [UILabel text=\"LV.2\"]", GameRun.Part(up, "Label_LV"));
            Assert.Equal("LabUpExp [UILabel text=\"30/200\"]", GameRun.Part(up, "LabUpExp"));
            // The label shows the bag's 10 feed over the 2 given as the cost.
            Assert.Equal("Label_CostNum [UILabel text=\"10/2\"]", GameRun.Part(up, "Label_CostNum"));
            // One by hand, one when the automatic level-up starts, one after each of its two
            // answers; none after it stops.
            Assert.Equal(4, game.LoggedCount("MSGC2S_RIDES_LEVELUP"));
            Assert.Equal("Btn_AutoRide [UIButton]", Part(output, "show " + Ride + "/RideUp", "Btn_AutoRide"));
            string last = GameRun.Shown(output, "show " + Ride + "/UIRideFashion/Panel_Illusion/Item_RI_6");
            Assert.Equal("LabName [UILabel text=\"Snow Vulture\"]", GameRun.Part(last, "LabName"));
            Assert.Equal("SprUse", GameRun.Part(last, "SprUse"));
        }
    
        const string ReName = "_UIRoot/UIReName";

        /// <summary>
        /// The way in up to the role list, then the rename window's name: empty, forbidden, new.
        /// </summary>
        IEnumerable<string> Rename()
        {
            foreach (string command in game.RegisterScript("carol3", "pw", "pw"))
                yield return command;
            foreach (string command in game.WaitFor("ServerListCmd"))
                yield return command;
            yield return "click " + ServerRun.Servers + "/Panel_MaxServer/Grid/MaxServer1";
            yield return "click " + ServerRun.Servers + "/Panel_MinServer/Grid/MinServer1";
            yield return "click " + ServerRun.Servers + "/BtnEnter";
            foreach (string command in game.WaitFor("SelectUserInfoListCmd"))
                yield return command;
            yield return "show " + ReName;
            // Pressing OK with the name empty gives a tip, and no role is selected.
            yield return "click " + ReName + "/Btn_OK";
            yield return "frames 3";
            yield return "show _UIRoot/UIMessageTip";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            // A forbidden name gets its own tip and sends no request.
            yield return "type " + ReName + "/Input admin";
            yield return "click " + ReName + "/Btn_OK";
            yield return "frames 3";
            yield return "show _UIRoot/UIMessageTip/Content";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            yield return "type " + ReName + "/Input Dora";
            yield return "click " + ReName + "/Btn_OK";
            foreach (string command in game.WaitFor("EnterGameCmd"))
                yield return command;
            yield return "frames 30";
            yield return "show _UIRoot";
        }

        [Fact]
        public void RenameIsAskedByTheRoleListRefusedWhenEmptyOrForbiddenAndEntersWithTheNewName()
        {
            // ChangeName set on the role makes the role list ask for a new name.
            Configure("<Vitality>0</Vitality>", "<Vitality>0</Vitality><ChangeName>1</ChangeName>");
            // The steps register and choose the server themselves, so they go to the run directly
            // instead of through game.Play.
            string output = game.Run.Play(Rename());
            Assert.Equal("Lab_Tip [UILabel text=\"" + game.Text(150855) + "\"]", Part(output, "show " + ReName, "Lab_Tip"));
            Assert.False(game.Logged("SelectUserCmd"));
            Assert.Equal("Content [UILabel text=\"" + game.Text(100015) + "\"]", Part(output, "show _UIRoot/UIMessageTip", "Content"));
            Assert.Equal("Content [UILabel text=\"" + game.Text(100016) + "\"]", Part(output, "show _UIRoot/UIMessageTip/Content", "Content"));
            // Only the accepted name is sent, and only once.
            Assert.Equal(1, game.LoggedCount("SelectChangeName"));
            Assert.True(game.Logged("name=\"Dora\""));
            string hud = GameRun.Shown(output, "show _UIRoot");
            Assert.StartsWith("UITopLeft [UITopLeft_New]", GameRun.Part(hud, "UITopLeft"));
            Assert.Null(GameRun.Part(hud, "UIReName"));
            Assert.True(game.Logged("EnterGameCmd {") && game.Logged("name=\"Dora\", level="));
        }
    
        const string Social = "_UIRoot/UISystemSetting/UIPersonalTailor";

        IEnumerable<string> SocialSettings()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 10";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_System";
            yield return "frames 3";
            yield return "click _UIRoot/UISystemSetting/Toggles/Btn_Social";
            yield return "frames 3";
            yield return "show " + Social;
            // The ban toggle sends set key 9 with value 1 straight away, and no answer is typed
            // for it.
            yield return "click " + Social + "/Check_BanFriend";
            yield return "click " + Social + "/Check_AutoAcceptFriend";
            foreach (string command in game.WaitFor("MSGC2S_NRELATION_FRIEND_APPLYALLOWED"))
                yield return command;
            foreach (string command in Send("MSGS2C_NRELATION_FRIEND_APPLYALLOWED bNeedCensor=0"))
                yield return command;
            // After the answer with bNeedCensor=0, the auto-accept toggle reads off.
            yield return "show " + Social + "/Check_AutoAcceptFriend";
            yield return "click _UIRoot/UISystemSetting/Toggles/Btn_OffLine";
            yield return "frames 3";
            foreach (string command in Send("MSGS2C_SETOFFLINEAF _autohp_prop=60 _automp_prop=60"))
                yield return command;
            yield return "show _UIRoot/UISystemSetting/UIOffLine/Panels";
        }

        [Fact]
        public void TheSocialTabsTogglesSendTheirSetKeysTheServersAnswersShowAndOfflinePercentsShowAsSent()
        {
            string output = game.Play(SocialSettings);
            Assert.Equal("Check_BanFriend [UIToggle value=False]", Part(output, "show " + Social, "Check_BanFriend"));
            Assert.True(game.Logged("MSGC2S_SETKEY {cmd=1067, msgtype=0, key=9, value=1}"));
            Assert.Equal("Check_AutoAcceptFriend [UIToggle value=False]", Part(output, "show " + Social + "/Check_AutoAcceptFriend", "Check_AutoAcceptFriend"));
            string offline = GameRun.Shown(output, "show _UIRoot/UISystemSetting/UIOffLine/Panels");
            // Splitting on the label gives one more piece than the label occurs. Two labels read
            // 60%, one for each percent sent.
            Assert.Equal(2, offline.Split("[UILabel text=\"60%\"]").Length - 1);
        }

        IEnumerable<string> KilledByAMonster()
        {
            // The killer is a monster, so the revive window names monster 1001, in red.
            foreach (string command in Send("MSGS2C_RELIVE_INFO nKillerType=2 nKillerID=1001 ucCanNowRelive=1"))
                yield return command;
            yield return "show _UIRoot/UIReborn/Lab_Name";
        }

        [Fact]
        public void ReviveShowsTheNameOfTheMonsterThatKilled()
        {
            string output = game.Play(KilledByAMonster);
            Assert.Equal("Lab_Name [UILabel text=\"[ff0000]Snow Vulture[-]\"]", Part(output, "show _UIRoot/UIReborn/Lab_Name", "Lab_Name"));
        }

        const string Wing = "_UIRoot/UIWIngSystem";

        IEnumerable<string> WingRefine()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "frames 10";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_WingSystem";
            yield return "frames 3";
            yield return "click " + Wing + "/Toggles/ToggleRefine";
            yield return "frames 3";
            yield return "show " + Wing + "/UIWingUP/LabPro";
            yield return "click " + Wing + "/UIWingUP/Btn_Refine";
            foreach (string command in game.WaitFor("MSGC2S_WING_EVOLUTION"))
                yield return command;
            foreach (string command in Send("MSGS2C_WING_EVOLUTION nResult=1 nHP=1200 nRaiseRate=2000"))
                yield return command;
            yield return "show " + Wing + "/UIWingUP";
            // Closed and opened again, the window starts on its make tab with the refine page
            // hidden.
            yield return "click " + Wing + "/Btn_Close";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_WingSystem";
            yield return "frames 3";
            yield return "show " + Wing;
        }

        [Fact]
        public void WingRefineAnswerShowsTheNewValuesAndTheWindowReopensOnOneTab()
        {
            Configure("<Equipment />", "<Equipment><Item Pos=\"11\" ID=\"9\" OrgName=\"wing_01\">"
                + "<Addon Type=\"6\" Value=\"500\" /><Addon Type=\"8\" Value=\"1000\" /></Item></Equipment>");
            Bag("wing_feather", 20);
            string output = game.Play(WingRefine);
            Assert.Contains("HP: 500 (a refine gives 500-1500)", Part(output, "show " + Wing + "/UIWingUP/LabPro", "LabPro"));
            // The request names the wing by its item ID 9 from the equipment, not by its table
            // name.
            Assert.True(game.Logged("MSGC2S_WING_EVOLUTION {cmd=1066, msgtype=0, nWingID=9}"));
            // nRaiseRate=2000 shows as 20%, so the rate is sent in hundredths of a percent.
            Assert.Contains("HP: 1200 (a refine gives 1500-3000)\\nRaise rate: 20% (", GameRun.Part(GameRun.Shown(output, "show " + Wing + "/UIWingUP"), "LabPro"));
            string again = GameRun.Shown(output, "show " + Wing);
            Assert.Equal("UIWingUP (hidden)", GameRun.Part(again, "UIWingUP"));
            Assert.StartsWith("UIWingMake [UIWingMake]", GameRun.Part(again, "UIWingMake"));
        }
    
        const string Wardrobe = "_UIRoot/UIFashion";
        const string Coat = Wardrobe + "/Panel_Fasion/Grid/Item_Fashion_1";

        IEnumerable<string> BuyWearUndress()
        {
            foreach (string command in OpenTab("ToggleWardrobe"))
                yield return command;
            yield return "click " + Wardrobe + "/TogglesFastion/Toggle_CanUse";
            yield return "show " + Wardrobe + "/Lab_FashionName";
            yield return "click " + Wardrobe + "/TogglesFastion/Toggle_SuiPian";
            yield return "show " + Wardrobe + "/Panel_Fasion";
            yield return "click " + Coat + "/ObjSuiPian/Btn_Make";
            foreach (string command in game.WaitFor("MSGC2S_NFASHION_COMPOSE"))
                yield return command;
            yield return "click " + Wardrobe + "/TogglesFastion/Toggle_All";
            yield return "click " + Wardrobe + "/ObjCanBuy/Btn_Time";
            // The second time option is tried first. No confirm comes and nothing is sent, so the
            // one buy logged is the first option, 7 days.
            yield return "click " + Wardrobe + "/ObjTimeList/Btn_Time_2";
            yield return "click " + Wardrobe + "/ObjCanBuy/Btn_Buy";
            yield return "frames 3";
            yield return "show _UIRoot/UIMessageTip";
            yield return "click " + Wardrobe + "/ObjCanBuy/Btn_Time";
            yield return "click " + Wardrobe + "/ObjTimeList/Btn_Time_1";
            yield return "click " + Wardrobe + "/ObjCanBuy/Btn_Buy";
            yield return "frames 3";
            // Only the first option gets the confirm, and its OK sends the buy.
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            foreach (string command in game.WaitFor("MSGC2S_NFASHION_BUY"))
                yield return command;
            foreach (string command in Send("MSGS2C_NFASHION_BUY index=1001 endtime=-1"))
                yield return command;
            yield return "show " + Coat + "/ObjNormal/Lab_Time";
            yield return "show " + Coat + "/ObjNormal/Btn_Equip";
            yield return "click " + Coat + "/ObjNormal/Btn_Equip";
            foreach (string command in game.WaitFor("MSGC2S_NFASHION_WEAR"))
                yield return command;
            foreach (string command in Send("MSGS2C_MISC_FASHION_CHANGE index=1001"))
                yield return command;
            // After the change to 1001, the coat's row shows the undress button and the worn mark.
            yield return "show " + Coat + "/ObjNormal";
            yield return "show " + Coat + "/sprEquip";
            yield return "click " + Coat + "/ObjNormal/Btn_UnEquip";
            foreach (string command in game.WaitFor("MSGC2S_NFASHION_UNDRESS"))
                yield return command;
            // index=0 takes the costume off, so the mark goes and the wear button comes back.
            foreach (string command in Send("MSGS2C_MISC_FASHION_CHANGE index=0"))
                yield return command;
            yield return "show " + Coat;
        }

        [Fact]
        public void WardrobeComposesFromFragmentsBuysWithGemsRefusesTooFewWearsAndUndresses()
        {
            Configure("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">150</Amount>");
            Bag("robe_fragment", 10);
            // A recipe with none of its fragments, listed first: the one whose fragments are all
            // there still comes first.
            game.Run.Edit("FashionConfig.xml", "  <Compose TargetIndex=\"1002\"", "  <Compose TargetIndex=\"1001\" TargetDay=\"7\" NameIndex=\"910001\" "
                + "OrcName=\"hp_potion\" MaterialIndex=\"20001\" MaterialCount=\"10\" Price=\"100\" PriceType=\"51\" OccLimit=\"1\" />\n  <Compose TargetIndex=\"1002\"");
            string output = game.Play(BuyWearUndress);
            // No costume owned: the name of the last one shown goes; the fragment row shows the
            // costume it makes, not the icon the row had before.
            Assert.Equal("Lab_FashionName [UILabel text=\"\"]", Part(output, "show " + Wardrobe + "/Lab_FashionName", "Lab_FashionName"));
            string fragments = GameRun.Shown(output, "show " + Wardrobe + "/Panel_Fasion");
            Assert.Equal("sprIcon [UISprite sprite=fashion_1002]", GameRun.Part(fragments, "sprIcon"));
            Assert.Equal("Lab_SuiPian [UILabel text=\"10/10\"]", GameRun.Part(fragments, "Lab_SuiPian"));
            Assert.Equal("Lab_SuiPian [UILabel text=\"0/10\"]", GameRun.Part(fragments.Substring(fragments.IndexOf("Item_Fashion_2")), "Lab_SuiPian"));
            // The compose names target 1002, the costume whose fragments are all in the bag, with
            // its day count of 30.
            Assert.True(game.Logged("MSGC2S_NFASHION_COMPOSE {cmd=1033, msgtype=0, goodsindex=50101, targetday=30, targetindex=1002}"));
            Assert.Null(Part(output, "show _UIRoot/UIMessageTip", "UIMessageTip"));
            Assert.Equal(1, game.LoggedCount("MSGC2S_NFASHION_BUY"));
            Assert.True(game.Logged("index=1001, day=7, buytype=1"));
            // endtime=-1 shows as this text rather than as an end time.
            Assert.Equal("Lab_Time [UILabel text=\"" + game.Text(150210) + "\"]", Part(output, "show " + Coat + "/ObjNormal/Lab_Time", "Lab_Time"));
            Assert.Equal("Btn_Equip [UIViewButton]", Part(output, "show " + Coat + "/ObjNormal/Btn_Equip", "Btn_Equip"));
            Assert.True(game.Logged("MSGC2S_NFASHION_WEAR {cmd=1035, msgtype=0, index=1001}"));
            Assert.Equal("Btn_UnEquip [UIViewButton]", Part(output, "show " + Coat + "/ObjNormal", "Btn_UnEquip"));
            Assert.Equal("sprEquip", Part(output, "show " + Coat + "/sprEquip", "sprEquip"));
            Assert.True(game.Logged("MSGC2S_NFASHION_UNDRESS {cmd=1034, msgtype=0, index=1001}"));
            string undressed = GameRun.Shown(output, "show " + Coat);
            Assert.Equal("sprEquip (hidden)", GameRun.Part(undressed, "sprEquip"));
            Assert.Equal("Btn_Equip [UIViewButton]", GameRun.Part(undressed, "Btn_Equip"));
        }
    
        const string Awake = "_UIRoot/UIAwakeSystem";

        IEnumerable<string> Awakening()
        {
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_Awake";
            yield return "frames 3";
            yield return "show " + Awake;
            yield return "click " + Awake + "/Btn_GetQuest";
            foreach (string command in game.WaitFor("MSGC2S_MISC_OCCSTAGE_STEP"))
                yield return command;
            foreach (string command in Send("MSGS2C_MISC_OCCSTAGE_STEP nStep=2"))
                yield return command;
            yield return "click _UIRoot/UITopRight/Btn/FunctionBtnList/Btn_Base/Btn_Awake";
            yield return "frames 3";
            // The flash button asks for a confirm, and the stage-up request is awaited only after
            // OK.
            yield return "click " + Awake + "/Btn_Flash";
            yield return "frames 3";
            yield return "click _UIRoot/UIMessageTip/BtnOK";
            foreach (string command in game.WaitFor("MSGC2S_MISC_OCCSTAGE_UP"))
                yield return command;
            foreach (string command in Send("MSGS2C_MISC_OCCSTAGEUP nOccStage=1"))
                yield return command;
            // This is read right after the stage-up answer, when the awakening window is closed
            // and the success window is open.
            yield return "show _UIRoot";
            yield return "click _UIRoot/UIOccSuccess/Btn_Close";
            yield return "frames 3";
            // Closing the success window hides it and leaves the awakened skill window open.
            yield return "show _UIRoot/UIOccSuccess";
            yield return "show _UIRoot/UISkillAwakeUp";
        }

        [Fact]
        public void TheJobQuestOpensAwakeningAndTheStageUpAnswerOpensTheSuccessWhichCloses()
        {
            Configure("<Level>1</Level>", "<Level>40</Level>");
            // A second Configure restarts the run again; the level edit is applied first, then the
            // gems.
            Configure("<Amount Type=\"EML_GEM\">0</Amount>", "<Amount Type=\"EML_GEM\">20</Amount>");
            string output = game.Play(Awakening);
            Assert.Equal("Label_Title [UILabel text=\"The Awakening\"]", Part(output, "show " + Awake, "Label_Title"));
            Assert.True(game.Logged("MSGC2S_MISC_OCCSTAGE_UP {"));
            string shown = GameRun.Shown(output, "show _UIRoot");
            Assert.Null(GameRun.Part(shown, "UIAwakeSystem"));
            Assert.StartsWith("UIOccSuccess [UIOccSuccess]", GameRun.Part(shown, "UIOccSuccess"));
            Assert.Equal("LabType [UILabel text=\"" + game.Text(530828) + "\"]", GameRun.Part(shown, "LabType"));
            Assert.Equal("LabDes [UILabel text=\"" + game.Text(530804) + "\"]", GameRun.Part(shown, "LabDes"));
            Assert.Equal("UIOccSuccess (hidden)", Part(output, "show _UIRoot/UIOccSuccess", "UIOccSuccess"));
            Assert.StartsWith("UISkillAwakeUp [UISkillAwakeUp]", Part(output, "show _UIRoot/UISkillAwakeUp", "UISkillAwakeUp"));
        }
    }
}
