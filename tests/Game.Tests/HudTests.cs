using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The main screen (HUD) in the game: quests, map, skills, VIP, team, room, joystick, gifts,
    /// overlays, daily targets, the activity schedule and the next feature, through the host
    /// against the server stand-in.
    /// </summary>
    public class HudTests : IDisposable
    {
        readonly ServerRun game = new ServerRun();

        const string Quests = "_UIRoot/UILeft/Quest/Panel_Quest/Grid_Quest";

        IEnumerable<string> Send(string command) => game.Send(command);

        IEnumerable<string> Steps(params object[] steps)
        {
            foreach (object step in steps)
            {
                if (step is string line)
                    yield return line;
                else
                    foreach (string command in (IEnumerable<string>)step)
                        yield return command;
            }
        }

        [Fact]
        public void TrackerShowsTheRolesQuestsTakesUpdatesAndABountyTapOpensItsWindow()
        {
            string output = game.Play(() => Steps(
                "show " + Quests,
                "show _UIRoot/UILeft/Quest/PlotInfo",
                Send("send MSGS2C_QUEST_UPDATE groupID=10 questID=1001 state=4 vars=5"),
                "show " + Quests,
                Send("send MSGS2C_QUEST_UPDATE groupID=10 questID=1001 state=1"),
                "show " + Quests,
                "click " + Quests + "/ItemQuest_4_3_40_4001",
                game.WaitFor("MSGC2S_QUERYREWARDQUESTDETAIL {"),
                Send("send MSGS2C_QUERYREWARDQUESTDETAIL nGroupID=40 nQuestID=4001"),
                "show _UIRoot/UIXuanShang"));
            string[] lists = output.Split("> show " + Quests + "\n");
            Assert.Equal(4, lists.Length);

            // The new role's quests: the main quest and the bounty taken, with their goals, then
            // the quests it can take; the main quest's chapter shows above them.
            string first = lists[1];
            Assert.Contains("ItemQuest_0_3_10_1001 [Item_questLeft]", first);
            Assert.Equal("Label_Type [UILabel text=\"[Main] " + game.Text(910101) + "\"]", GameRun.Part(first, "Label_Type"));
            Assert.Equal("Label_Num [UILabel text=\"(2/5)\"]", GameRun.Part(first, "Label_Num"));
            Assert.Contains("ItemQuest_4_3_40_4001 [Item_questLeft]", first);
            Assert.Contains("ItemQuest_1_2_20_2001 [Item_questLeft]", first);
            Assert.Contains("ItemQuest_2_2_50_5001 [Item_questLeft]", first);
            Assert.Equal(4, first.Split("[Item_questLeft]").Length - 1);
            string plot = GameRun.Shown(output, "show _UIRoot/UILeft/Quest/PlotInfo");
            Assert.Equal("Reduced_value [UILabel text=\"20%\"]", GameRun.Part(plot, "Reduced_value"));
            Assert.Equal("Label_Name [UILabel text=\"" + string.Format(game.Text(530510), game.Text(530202)) + "\"]", GameRun.Part(plot, "Label_Name"));

            // Its goal reached, the main quest's row can be handed in.
            Assert.StartsWith("ItemQuest_0_4_10_1001 [Item_questLeft]", GameRun.Part(lists[2], "ItemQuest_0_4_10_1001"));
            Assert.Equal("Complete", GameRun.Part(lists[2], "Complete"));

            // Handed in, the next quest of its group (whose previous quest it is) can be taken,
            // with the level it needs.
            Assert.Null(GameRun.Part(lists[3], "ItemQuest_0_4_10_1001"));
            Assert.Contains("ItemQuest_0_2_10_1002 [Item_questLeft]", lists[3]);
            Assert.Equal("Label_Des [UILabel text=\"" + string.Format(game.Text(90065), 2) + "\"]", GameRun.Part(lists[3], "Label_Des"));

            Assert.StartsWith("UIXuanShang [UIXuanShang]", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIXuanShang"), "UIXuanShang"));
        }

        [Fact]
        public void MinimapShowsTheMapEnteredAndTheMapChangedTo()
        {
            const string Name = "_UIRoot/UITopRight/Map/LabelName";
            string output = game.Play(() => Steps(
                "show " + Name,
                Send("send MSGS2C_CHANGEMAP mapid=2 mapline=0 scenetype=0"),
                "show " + Name,
                "click _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale",
                "show _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale/bg",
                "click _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale",
                "show _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale/bg"));
            string[] names = output.Split("> show " + Name + "\n");
            Assert.Equal("LabelName [UILabel text=\"" + game.Text(910201) + string.Format(game.Text(100577), 1) + "\"]", GameRun.Part(names[1], "LabelName"));
            Assert.Equal("LabelName [UILabel text=\"" + game.Text(910202) + "\"]", GameRun.Part(names[2], "LabelName"));

            // The fold button's arrow turns when the minimap folds away and back when it returns.
            string[] arrows = output.Split("> show _UIRoot/UITopRight/Map/ObjDetail/Btn_Scale/bg\n");
            Assert.Contains("flip=", GameRun.Part(arrows[1], "bg"));
            Assert.DoesNotContain("flip=", GameRun.Part(arrows[2], "bg"));
        }

        [Fact]
        public void AutoFightShowsItsMarkAndTheSkillBarAndASetKeyMovesASkill()
        {
            const string Skills = "_UIRoot/UIBottomRight/Fight/SkillList";
            string output = game.Play(() => Steps(
                "show _UIRoot/UIBottomRight",
                "click _UIRoot/UIBottomRight/Btn_AutoFight",
                "show " + Skills,
                "show _UIRoot/UIEffect",
                Send("send MSGS2C_SETKEY key=3 value=1002"),
                Send("send MSGS2C_SETKEY key=1 value=0"),
                "show " + Skills));
            Assert.Equal("Fight (hidden)", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIBottomRight"), "Fight"));
            string[] bars = output.Split("> show " + Skills + "\n");
            Assert.Equal("Icon [UISprite sprite=Skill_Slash]", GameRun.Part(bars[1].Split("Item_Skill1")[0], "Icon"));
            Assert.Equal("Icon [UISprite sprite=Skill_Whirl]", GameRun.Part(bars[1].Split("Item_Skill1")[1], "Icon"));
            Assert.Equal("Item_Skill3 (hidden)", GameRun.Part(bars[1], "Item_Skill3"));
            Assert.Equal("SprAutoFight", GameRun.Part(GameRun.Shown(output, "show _UIRoot/UIEffect"), "SprAutoFight"));

            Assert.Equal("Item_Skill1 (hidden)", GameRun.Part(bars[2], "Item_Skill1"));
            Assert.Equal("Icon [UISprite sprite=Skill_Whirl]", GameRun.Part(bars[2].Split("Item_Skill3")[1], "Icon"));
        }

        [Fact]
        public void VipValueShowsTheLevelItReachesInTheVipTable()
        {
            string output = game.Play(() => Steps(
                Send("send MSGS2C_VIP_UPDATEDUETIME nPlayerID=10001 nDueTime=2000000000"),
                Send("send MSGS2C_UPDATEVIPVALUE nPlayerID=10001 nValue=499"),
                "show _UIRoot/UITopLeft/Btns/Btn_VIP",
                Send("send MSGS2C_UPDATEVIPVALUE nPlayerID=10001 nValue=500"),
                "show _UIRoot/UITopLeft/Btns/Btn_VIP"));
            string[] vip = output.Split("> show _UIRoot/UITopLeft/Btns/Btn_VIP\n");
            Assert.Equal("LvL [UILabel text=\"1\"]", GameRun.Part(vip[1], "LvL"));
            Assert.Equal("LvL [UILabel text=\"2\"]", GameRun.Part(vip[2], "LvL"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
