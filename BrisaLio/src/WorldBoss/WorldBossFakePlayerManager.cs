/*
 * Spawns AI-controlled copies of the local player and revives them. BeginStartCreate creates one
 * copy and reschedules itself with Invoke every CREATE_SPACE seconds until the list reaches
 * MAX_FAKE_PLAYER. With MAX_FAKE_PLAYER set to 0, its first check returns at once. Every 5th
 * frame, Update stamps the time of each alive-to-dead change and calls reborn once REVIVE_SPACE
 * seconds have passed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WorldBoss
{
    public class WorldBossFakePlayerManager : MonoBehaviour
    {
        private List<Data_FakePlayer> fakePlayerDataList = new List<Data_FakePlayer>();

        public const int MAX_FAKE_PLAYER = 0;
        public const int CREATE_SPACE = 3;
        public const int REVIVE_SPACE = 3;


        private void Update()
        {
            if (Time.frameCount % 5 != 0) { return; }
            for (int i = 0; i < fakePlayerDataList.Count; i++)
            {
                // For example, if a death is first sampled at t=100, reborn is called on the first
                // sampled frame after t=103.
                if (fakePlayerDataList[i].isDead && fakePlayerDataList[i].lastDeadTime + REVIVE_SPACE < Time.time)
                {
                    fakePlayerDataList[i].actor.reborn();
                }

                // lastIsDead starts false, so the first dead sample counts as a change and records
                // lastDeadTime.
                if (fakePlayerDataList[i].lastIsDead != fakePlayerDataList[i].actor.isDead())
                {
                    if (fakePlayerDataList[i].actor.isDead())
                    {
                        fakePlayerDataList[i].lastDeadTime = Time.time;//赋值死亡时间
                    }
                }
                fakePlayerDataList[i].lastIsDead = fakePlayerDataList[i].actor.isDead();
            }
        }

        public void BeginStartCreate()
        {
            if (fakePlayerDataList.Count >= MAX_FAKE_PLAYER) { return; }

            CreateFakePlayer();

            // Invoke finds the method by its name string, so renaming this method stops the
            // rescheduling.
            Invoke("BeginStartCreate", CREATE_SPACE);
        }  

        public void CreateFakePlayer()
        {
            // Nothing is created until the local player and its player manager exist.
            if (RENLETEC_WorldManager.getInstance().playerSelf == null || RENLETEC_WorldManager.getInstance().playerSelf.getPlayerManager() == null ) { return; }
            Z_Player_Manager pm = RENLETEC_WorldManager.getInstance().playerSelf.getPlayerManager();//获得目标对象
            GameObject sourceGo = RENLETEC_WorldManager.getInstance().playerSelf.myGameObject;//获取目标资源
            // The copy is created from the local player's GameObject under a new pid, and it takes
            // the player's name below.
            GameObject go = RENLETEC_WorldManager.getInstance().createGameobject(RENLETEC_WorldManager.getInstance().createPid(), sourceGo);
            go.name = RENLETEC_WorldManager.getInstance().playerSelf.actorName;
            RENLETEC_ActorControl ac = RENLETEC_WorldManager.getInstance().createActor(go, 3, pm.getPlayeInfo().getProfession(), "stand1", 0, RENLETEC_WorldManager.getInstance().createPid(), 2);
            ac.initAiControl();
            // The copy is parented under the fight manager, and its scale is reset to one after
            // parenting.
            go.transform.parent = G_FightManager.getInstance().gameObject.transform;
            go.transform.localScale = Vector3.one;
            Data_FakePlayer fakedata = new Data_FakePlayer();
            fakedata.playerGo = go;
            fakedata.actor = ac;
            fakePlayerDataList.Add(fakedata);
        }

        internal void Clear()
        {
            // Each copy's GameObject is destroyed, but the entries stay in the list.
            for (int i = 0; i < fakePlayerDataList.Count; i++)
            { Destroy(fakePlayerDataList[i].playerGo); }
        }
    }
    public class Data_FakePlayer
    {
        public GameObject playerGo;
        public RENLETEC_ActorControl actor;
        public bool lastIsDead = false;
        public float lastDeadTime;//上次死亡的时间


        public bool isDead
        {
            get
            {
                // A missing actor counts as not dead.
                if (actor == null) { return false; }
                return actor.isDead();
            }
        }
    }
}
