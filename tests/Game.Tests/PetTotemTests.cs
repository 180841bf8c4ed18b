using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The genie window with its pets and genie pages, the totem's runes, the lottery and the
    /// elders, through the host against the server stand-in.
    /// </summary>
    public class PetTotemTests : IDisposable
    {
        const string Genie = "_UIRoot/UIGenie";
        const string Pet = Genie + "/UIPet";

        readonly ServerRun game = new ServerRun();

        IEnumerable<string> Send(string command) => game.Send(command);

        static string Part(string output, string command, string name) => GameRun.Part(GameRun.Shown(output, command), name);

        IEnumerable<string> OpenGenie()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Pet";
            yield return "frames 3";
        }

        IEnumerable<string> PickPets()
        {
            foreach (string c in Send("send MSGS2C_PET_INFO id=7 index=1 level=3 quality=2 star=1 exp=30 maxexp=120 skills=1 skilllvs=1 fight=1"))
                yield return c;
            foreach (string c in Send("send MSGS2C_PET_INFO id=8 index=1 level=5 quality=2 star=2 skills=1 skilllvs=2"))
                yield return c;
            foreach (string c in OpenGenie())
                yield return c;
            yield return "show " + Pet + "/UIMyPetList";
            yield return "click " + Pet + "/UIMyPetList/Panel_Pet/wrap/Item_Pet2";
            yield return "click " + Pet + "/UIMyPetInfo/Item_PetSkill1";
            yield return "frames 3";
            yield return "show " + Pet + "/UIMyPetInfo";
        }

        [Fact]
        public void BtnPetOpensTheGenieWindowListingThePetsSentAndPickingOneShowsItsDetailAndSkill()
        {
            string output = game.Play(PickPets);
            string list = GameRun.Shown(output, "show " + Pet + "/UIMyPetList");
            Assert.Equal("Lab_LV [UILabel text=\"LV.3\"]", GameRun.Part(list, "Lab_LV"));
            Assert.Contains("Lab_LV [UILabel text=\"LV.5\"]", list);
            Assert.Equal("Item_Pet3 (hidden)", GameRun.Part(list, "Item_Pet3"));

            string info = GameRun.Shown(output, "show " + Pet + "/UIMyPetInfo");
            Assert.Equal("Lab_LV [UILabel text=\"LV.5\"]", GameRun.Part(info, "Lab_LV"));
            Assert.Equal("sli_Star [UISlider value=0.4]", GameRun.Part(info, "sli_Star"));
            Assert.Equal("UISkillDesc [UIPetSkillDesc]", GameRun.Part(info, "UISkillDesc"));
            Assert.Equal("Lab_CDesc [UILabel text=\"" + string.Format(game.Text(501903), "35") + "\"]", GameRun.Part(info, "Lab_CDesc"));
        }

        IEnumerable<string> EvolveGenie()
        {
            foreach (string c in OpenGenie())
                yield return c;
            yield return "click " + Genie + "/Tab_GenieUp";
            yield return "frames 3";
            yield return "show " + Genie + "/UIGenieUp";
            yield return "click " + Genie + "/Tab_GenieEvo";
            yield return "click " + Genie + "/UIGenieEvolution/Btn_JH";
            foreach (string c in game.WaitFor("MSGC2S_PET_EVOLUTION"))
                yield return c;
            foreach (string c in Send("send MSGS2C_PET_EVOLUTION nEvoID=1 nLevel=2 nEvoExp=50"))
                yield return c;
            yield return "show " + Genie + "/UIGenieEvolution";
        }

        [Fact]
        public void TheGenieShowsItsLevelAndAnEvolutionSentShowsTheFormsNewLevelOnItsReply()
        {
            string output = game.Play(EvolveGenie);
            string up = GameRun.Shown(output, "show " + Genie + "/UIGenieUp");
            Assert.Equal("Label_LV [UILabel text=\"Lv.1\"]", GameRun.Part(up, "Label_LV"));
            Assert.Equal("LabUpExp [UILabel text=\"40/100\"]", GameRun.Part(up, "LabUpExp"));
            Assert.True(game.Logged("MSGC2S_PET_EVOLUTION {cmd=1041, msgtype=0, nEvoID=1}"));

            string evo = GameRun.Shown(output, "show " + Genie + "/UIGenieEvolution");
            Assert.Equal("Lab_CurStage [UILabel text=\"2\"]", GameRun.Part(evo, "Lab_CurStage"));
            Assert.Equal("LabUpExp [UILabel text=\"[ff0000]50[-]/200\"]", GameRun.Part(evo, "LabUpExp"));
            Assert.Equal("Effeve_EveUp [playing]", GameRun.Part(evo, "Effeve_EveUp"));
        }

        const string Totem = "_UIRoot/UITotem";

        IEnumerable<string> OpenTotem()
        {
            yield return "click _UIRoot/UIBottomLeft/RoleBtn";
            yield return "click _UIRoot/UIBottom/RoleBtnList/Btn_Totem";
            yield return "frames 3";
        }

        IEnumerable<string> UpgradeRune()
        {
            foreach (string c in OpenTotem())
                yield return c;
            yield return "click " + Totem + "/UIMyTotemInfo/Item_Pos8";
            yield return "frames 2";
            yield return "show _UIRoot/UIBottomTip";
            yield return "click " + Totem + "/UIMyTotemInfo/Item_Pos2";
            yield return "frames 2";
            yield return "show " + Totem + "/TotemList";
            yield return "click " + Totem + "/TotemList/Panel_Totem/Item_Totem2";
            yield return "click " + Totem + "/UITotemInfo/Btn_Up";
            foreach (string c in game.WaitFor("MSGC2S_RUNE_UPGRADE"))
                yield return c;
            foreach (string c in Send("send MSGS2C_RUNE_UPGRADE nID=1 nLevel=2"))
                yield return c;
            yield return "show " + Totem;
        }

        [Fact]
        public void ARuneSlotOpensTheRuneListARuneItsInfoAndItsUpgradeReplyRaisesIt()
        {
            string output = game.Play(UpgradeRune);
            Assert.Equal("Label [UILabel text=\"" + string.Format(game.Text(501552), 30) + "\"]", Part(output, "show _UIRoot/UIBottomTip", "Label"));

            // The open slot lists both runes; the one whose property is worn already goes last.
            string list = GameRun.Shown(output, "show " + Totem + "/TotemList");
            Assert.Equal("LabInfo [UILabel text=\"Rune of PrecisionLV.1\"]", GameRun.Part(list, "LabInfo"));
            Assert.Contains("LabInfo [UILabel text=\"Rune of MightLV.1\"]", list);
            Assert.True(game.Logged("MSGC2S_RUNE_UPGRADE {cmd=1055, msgtype=0, nID=1}"));

            string totem = GameRun.Shown(output, "show " + Totem);
            string info = totem.Substring(totem.IndexOf("UITotemInfo [UITotemInfo]"));
            Assert.Equal("LabInfo [UILabel text=\"Rune of MightLV.2\"]", GameRun.Part(info, "LabInfo"));
            Assert.Equal("LabExp [UILabel text=\"[ff0000]150[-]/200\"]", GameRun.Part(info, "LabExp"));
            Assert.Equal("LabInfo [UILabel text=\"Rune of MightLV.2\"]", GameRun.Part(totem, "LabInfo"));
        }

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
