using System.Collections.Generic;
using System.Linq;
using RENLETEC;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>AI: the monsters' AI models, held in the enemyAi table's parts (the hero's in the first, the wolf's in the
    /// second), each monster running its own copy; an action's change conditions ('a@b' = AND, 'a|b' = OR, '{' less
    /// than, '}' greater than, '$name' a model variable) as the monster's actions change in the fight.</summary>
    [Collection("UnityEngine")]
    public class AiTests : BattleHost
    {
        static RENLETEC_ActorControl[] Wolves()
        {
            return RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<RENLETEC_ActorControl>().ToArray();
        }

        [Fact]
        public void EachWolfTakesTheActionWhoseConditionsHold()
        {
            // Waiting, a wolf may rest if more than 0.5 s and less than 0.2 s have passed (never), or more than 9 s or
            // less than none (never), and chases once more than 9 s or more than 0.5 s have; chasing, it rests once more
            // than 0.5 s and less than its variable limit (10 s) have passed.
            object[] ai = Ai("wolf", new[] { "limit", "10", "10" },
                Action("idle", Line("stand1", "Wait", ""), "", "Time}0.5@Time{0.2", "rest", "action", "Time}9|Time{0", "rest", "action",
                    "Time}9|Time}0.5", "chase", "action"),
                Action("chase", Line("walk", "MoveToTarget:0.5,-30,30,-10,10", ""), "", "Time}0.5@Time{$limit", "rest", "action"),
                Action("rest", Line("stand1", "Wait", "")));
            BootWithStage(wolfAi: ai);
            EnterStage();

            // Each wolf's actions, as they change over 3 s.
            List<string>[] seen = Wolves().Select(w => new List<string>()).ToArray();
            RunUntil(() =>
            {
                RENLETEC_ActorControl[] wolves = Wolves();
                for (int i = 0; i < wolves.Length; i++)
                {
                    string now = wolves[i].Aicontrol.AImodel.currentAction.name;
                    if (seen[i].LastOrDefault() != now) seen[i].Add(now);
                }
                return false;
            }, 150);
            Assert.Equal(2, seen.Length);
            Assert.All(seen, s => Assert.Equal(new[] { "idle", "chase", "rest" }, s));
        }

        [Fact]
        public void AWolfWhoseHpIsBelowAnAbsoluteValueTakesTheSelfHpAction()
        {
            // Waiting, a wolf rests once its own HP (100) is less than 100000 (an absolute value, not a fraction).
            BootWithStage(wolfAi: Ai("wolf", Action("idle", Line("stand1", "Wait", ""), "", "SelfHP{100000", "rest", "action"),
                Action("rest", Line("stand1", "Wait", ""))));
            EnterStage();

            Assert.True(RunUntil(() => Wolves().All(w => w.Aicontrol.AImodel.currentAction.name == "rest"), 50));
        }

        [Fact]
        public void AWolfChasesTheHeroAsItsTableSays()
        {
            BootWithStage(wolfAi: Ai("wolf", Action("chase", Line("walk", "MoveToTarget:0.5,-30,30,-10,10", ""))));
            EnterStage();
            RENLETEC_ActorControl wolf = Wolves().First();
            Vector3 hero = G_GameDataCentre.mainPlayer.transform.localPosition;
            float before = Vector3.Distance(wolf.myTransform.localPosition, hero);

            RunUntil(() => false, 5);
            Assert.Equal("chase", wolf.Aicontrol.AImodel.currentAction.name);
            Assert.Equal("walk", wolf.currentStateName);
            Assert.True(RunUntil(() => Vector3.Distance(wolf.myTransform.localPosition, hero) < 40, 60));   // the table's offset from its target: 30, 10
            Assert.True(before > 100);
        }
    }
}
