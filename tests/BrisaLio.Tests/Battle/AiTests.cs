using System.Collections.Generic;
using System.Linq;
using RENLETEC;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>AI: the enemyAi table (three parts) read into RENLETEC_AIManager, and its condition strings
    /// ('a@b' = AND, 'a|b' = OR, '{' less than, '}' greater than, '$name' a model variable) as the AI checks them.</summary>
    [Collection("UnityEngine")]
    public class AiTests : BattleHost
    {
        // RENLETEC_AIModel.loadData: name, version, Start, variables (name, Value, realValue), speeds, then actions
        // (name, Start, NeedCondtion, isBatiState, timelines of 6 strings, change conditions of 3 strings).
        static object[] Model(string name, string condition)
        {
            List<object> r = new List<object> { name, "1", "idle", 1, "limit", "10", "10", 0, 1 };
            r.AddRange(new object[] { "attack", "0", condition, "0", 1, "attack01", "0", "TLineOver", "0", "1", "0", 0 });
            return r.ToArray();
        }

        /// <summary>The program started with the AI table in the boot data: in its first part a model of each condition
        /// (wolf, wolf1, wolf2, ...), in its second boar.</summary>
        void Load(params string[] conditions)
        {
            SFSArray first = Rows(conditions.Select((c, i) => Model(i == 0 ? "wolf" : "wolf" + i, c)).ToArray());
            Assert.True(BootToCity(boot => Parts(boot, "enemyAi", ("enemyAiFirst", first), ("enemyAiSecond", Rows(Model("boar", "Time}1"))))));
        }

        static RENLETEC_AIModel Wolf(int i = 0)
        {
            return RENLETEC_AIManager.getInstants().getAiModel(i == 0 ? "wolf" : "wolf" + i);
        }

        static bool Check(RENLETEC_AIModel model, float runningTime)
        {
            RENLETEC_AIAction action = (RENLETEC_AIAction)model.ActionList[0];
            model.currentAction = action;
            action.cotinueTime = runningTime;
            return RENLETEC_AIManager.getInstants().updataConds(model, 0, action.funcInfo, action.name);
        }

        [Fact]
        public void EveryPartOfTheTableIsLoadedAndEachActorGetsItsOwnCopy()
        {
            Load("Time}3");
            RENLETEC_AIModel wolf = Wolf();
            Assert.NotNull(RENLETEC_AIManager.getInstants().getAiModel("boar"));
            Assert.Equal(2, RENLETEC_AIManager.getInstants().AimodelList.Count);
            Assert.Equal("attack", ((RENLETEC_AIAction)wolf.ActionList[0]).name);

            wolf.VariableList.Clear();
            Assert.Equal("10", RENLETEC_AIManager.getInstants().getAiModel("wolf").getVariable("limit"));
        }

        [Fact]
        public void AndNeedsEveryPartOrNeedsOne()
        {
            // running 5 s: more than 3 and less than the variable limit (10)
            Load("Time}3@Time{$limit", "Time}3@Time{4", "Time}9|Time{10", "Time}9|Time{4");
            Assert.True(Check(Wolf(0), 5f));
            Assert.False(Check(Wolf(1), 5f));
            Assert.True(Check(Wolf(2), 5f));
            Assert.False(Check(Wolf(3), 5f));
        }

        [Fact]
        public void AWolfChasesTheHeroAsItsTableSays()
        {
            BootWithStage(wolfAi: Ai("wolf", Action("chase", Line("walk", "MoveToTarget:0.5,-30,30,-10,10", ""))));
            EnterStage();
            RENLETEC_ActorControl wolf = RENLETEC_WorldManager.getInstance().GetEnemyList().Cast<RENLETEC_ActorControl>().First();
            Vector3 hero = G_GameDataCentre.mainPlayer.transform.localPosition;
            float before = Vector3.Distance(wolf.myTransform.localPosition, hero);
            int mark = Log.Count;

            RunUntil(() => false, 5);
            Assert.Equal("chase", wolf.Aicontrol.AImodel.currentAction.name);
            Assert.Equal("walk", wolf.currentStateName);
            Assert.True(RunUntil(() => Vector3.Distance(wolf.myTransform.localPosition, hero) < 40, 60));   // the table's offset from its target: 30, 10
            Assert.True(before > 100);
            Assert.Equal("", ExceptionsSince(mark));
        }
    }
}
