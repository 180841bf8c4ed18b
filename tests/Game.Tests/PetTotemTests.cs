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

        public void Dispose()
        {
            game.Dispose();
        }
    }
}
