using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>BATTLE: the hero's skill cast from the fight HUD as the skill, act, state and monster tables give it:
    /// the skill's state plays its acts: its cost and cooldown, then an attack box that hits each wolf in reach (50 a
    /// hit, three hits 100 ms apart); a press during the cooldown casts nothing, the first press once it has run out casts.</summary>
    [Collection("UnityEngine")]
    public class FightTests : BattleHost
    {
        [Fact]
        public void TheSkillButtonsCastHitsTheWolvesInReachAndItsCooldownHoldsThePressesUntilItEnds()
        {
            BootWithStage(wolfHp: 400f);
            EnterStage();
            RENLETEC_ActorControl hero = Z_Player_Manager.getInstants().actor_control;
            var wolves = RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<RENLETEC_ActorControl>().ToList();
            Z_FightUI_SkillButton button = Z_FightUI_Manager.instance.skill_buttons[2];
            float sp = Z_Player_Manager.getInstants().GetCurrentSp();

            UICamera.Click(button.gameObject);
            Assert.True(RunUntil(() => hero.currentStateName == "skill03", 5));
            Assert.True(RunUntil(() => hero.currentStateName == "stand1", 120));
            Assert.All(wolves, w => Assert.Equal(250f, w.getMyHp()));
            Assert.Equal(sp - 30, Z_Player_Manager.getInstants().GetCurrentSp());   // its cost
            Assert.Equal(4, button.my_cd);   // the table's 5 s, counting down

            UICamera.Click(button.gameObject);
            RunUntil(() => false, 60);
            Assert.Equal("stand1", hero.currentStateName);
            Assert.All(wolves, w => Assert.Equal(250f, w.getMyHp()));

            // The first press once the cooldown has run out casts again, tapped as a phone's touch is: down, held a few
            // frames, up (OnPress(true), then OnPress(false) and OnClick).
            Assert.True(RunUntil(() => Z_Player_Manager.getInstants().getUseSkill().use_skill_list[2].current_cd <= 0, 300));
            UICamera.Press(button.gameObject);
            RunUntil(() => false, 5);
            Assert.Equal("stand1", hero.currentStateName);
            UICamera.Release();
            Assert.True(RunUntil(() => hero.currentStateName == "skill03", 5));
            Assert.True(RunUntil(() => hero.currentStateName == "stand1", 120));
            Assert.All(wolves, w => Assert.Equal(100f, w.getMyHp()));
        }
    }
}
