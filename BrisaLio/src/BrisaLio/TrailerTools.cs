/*
 * Builds trailer actors from three sources: a monster info record found by id, a clone of the
 * player's own actor, or a custom hero or monster picked by resource name. Each path instantiates
 * a GameObject and parents it at the given transform with zero local offset, identity rotation and
 * unit scale. It then creates the actor through the world manager and points the actor's
 * transforms and collider manager at the parent via SetActorControl. Finally it marks the actor as
 * a trailer actor and attaches TrailerTool_AdjustCamera to the HeadCamera child. The created
 * object and actor are handed back through ref parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace BrisaLio
{
    /// <summary>
    /// 暂时需要的方法集,后续需要剥离
    /// </summary>
    public static class TrailerTools
    {
        /// <summary>
        /// 根据怪物id创建出对象
        /// </summary>
        public static void CreateEnemyForTrailerByMonsterID(int id, Transform parent, string pid, ref GameObject monsterGo, ref RENLETEC_ActorControl actorControl, bool isSameTimeWithPlayer)
        {
            // A missing record is only logged. The null is passed on, and the helper logs again
            // and returns before creating anything.
            Monster_Info_Data _info_data = Monster_Info_Data_control.getInstants().GetDataByID(id);
            if (_info_data == null)
            {
                Debug.LogError("没有找到对应的monsterinfo，monsterid:" + id);
            }
            CreateMonsterForTrailerByMonsterInfoData(_info_data, parent.position, parent.transform.rotation.eulerAngles, parent, pid, ref monsterGo, ref actorControl, isSameTimeWithPlayer);
            // The helper already ran SetCamera and loaded the state list; both are repeated here
            // by the actor's name and type.
            SetCamera(monsterGo, actorControl);
            actorControl.actorStateList = ActorStateInfo_data_control.getInstants().getActorStateListByActorName(actorControl.actorName, actorControl.ActorType);

            actorControl.trailer = true;
        }

        public static void CreateHeroByPlayerDataHeroForTrailer(Transform parent, string pid, ref GameObject monsterGo, ref RENLETEC_ActorControl actorControl)
        {
            // Clones the GameObject the player's own actor currently uses, then creates a new
            // actor for the copy with the player's kind, last state name and team.
            RENLETEC_ActorBasic heroActor = RENLETEC_WorldManager.getInstance().playerSelf;
            if (heroActor == null)
            {
                Debug.LogError("heroActor == null");
                return;
            }
            monsterGo = (GameObject)GameObject.Instantiate(heroActor.myGameObject);
            monsterGo.transform.parent = parent;
            monsterGo.transform.localPosition = Vector3.zero;
            monsterGo.transform.localRotation = Quaternion.identity;
            monsterGo.transform.localScale = Vector3.one;
            monsterGo.name = heroActor.actorName;
            actorControl = RENLETEC_WorldManager.getInstance().createActor(monsterGo, 0, heroActor.ActorKind, heroActor.lastStateName, heroActor.team_id, pid, 6, null, 0);
            SetActorControl(actorControl, parent, monsterGo);

            // The object is activated only after the actor is wired to the parent and initialised.
            actorControl.InitCommon();
            monsterGo.SetActive(true);

            SetCamera(monsterGo, actorControl);

            actorControl.trailer = true;
            //对于trailer制作，暂时不用角色携带的skilllist。
            actorControl.actorStateList = ActorStateInfo_data_control.getInstants().getActorStateListByActorName(actorControl.actorName, actorControl.ActorType);
        }

        /// <summary>
        /// Builds a hero or monster from a resource name via createObject. It uses the player's
        /// team id, the state stand1 and a new player manager made for kind. tao, hao, jingjie_lv,
        /// qh and pulse_num only reach the clothes setup of the three hero prefabs.
        /// </summary>
        internal static void CreateHeroByCustomForTrailer(Transform parent, string pid, ref GameObject monsterGo, ref RENLETEC_ActorControl actorControl, int tao, int hao, int jingjie_lv, int qh, int pulse_num, string name, int kind)
        {
            monsterGo = createObject(name, String.Empty, 1f, tao, hao, qh, jingjie_lv, pulse_num);
            monsterGo.transform.parent = parent;
            monsterGo.transform.localPosition = Vector3.zero;
            monsterGo.transform.localRotation = Quaternion.identity;
            // Resets scale to one, which overrides the 0.01 factor createObject applied for the
            // scale argument 1.
            monsterGo.transform.localScale = Vector3.one;
            actorControl = RENLETEC_WorldManager.getInstance().createActor(monsterGo, 0, kind, "stand1", RENLETEC_WorldManager.getInstance().playerSelf.team_id, pid, 6, null, 0);
            SetActorControl(actorControl, parent, monsterGo);
            monsterGo.SetActive(true);


            SetCamera(monsterGo, actorControl);

            actorControl.trailer = true;
            actorControl.actorStateList = ActorStateInfo_data_control.getInstants().getActorStateListByActorName(actorControl.actorName, actorControl.ActorType);
            // Player control is initialised last, after the state list is loaded.
            Z_Player_Manager _z_PM = Z_Tools.GetNewPlayerManager(kind);
            actorControl.InitPlayerControl(_z_PM, -1);
        }
        /// <summary>
        /// 根据信息创建对象
        /// </summary>
        static void CreateMonsterForTrailerByMonsterInfoData(Monster_Info_Data data, Vector3 pos, Vector3 eular, Transform parent, string pid, ref GameObject monsterGo, ref RENLETEC_ActorControl actorControl, bool isUseSameTeamIDWithPlayer = false)
        {
            //经测试和不设置的坐标是一样
            Vector3 _rot = pos;
            //产生怪

            IEnumerator coroutine = null;

            if (data == null)
            {
                Debug.LogError("没有获取到想要产生的怪:");
                return;
            }
            // The prefab loader is a coroutine drained synchronously: MoveNext is called until it
            // ends, and its last yielded value is taken as the prefab. Any wait objects it yields
            // are passed over without waiting.
            coroutine = G_CreateEnemyTools.getInstance().getEnemyPrefab(data);


            while (coroutine.MoveNext()) { };
            GameObject prefab = coroutine.Current as GameObject;
            if (null == prefab)
            {
                Debug.LogError("没有获取到需要的prefab");
                return;
            }
            // _rot carries the parent's position, and the local reset below places the object on
            // the parent anyway.
            monsterGo = RENLETEC_WorldManager.getInstance().createGameobject(pid, prefab, data, _rot);

            monsterGo.transform.parent = parent;
            monsterGo.transform.localPosition = Vector3.zero;
            monsterGo.transform.localRotation = Quaternion.identity;
            monsterGo.transform.localScale = Vector3.one;
            // The team is the monster's initial camp unless the caller asked to share the player's
            // team. The animator controller comes from the animation asset list under the record's
            // related animation id.
            int camp = data.getInitial_camp();
            actorControl = RENLETEC_WorldManager.getInstance().createActor(monsterGo, 1, data.getenemy_kind(), "stand1", isUseSameTeamIDWithPlayer ? RENLETEC_WorldManager.getInstance().playerSelf.team_id : camp,
                pid, 6, G_GameDataCentre.animationAssetList[data.getRelated_animation()] as RuntimeAnimatorController, 0);

            actorControl.actorStateList = ActorStateInfo_data_control.getInstants().getActorStateListByActorName(actorControl.actorName, actorControl.ActorType);

            //此为初始化magager的地方
            actorControl.InitCommon();
            // InitCommon runs before initEnemyControl. team_id is then written again with the same
            // value passed to createActor.
            actorControl.initEnemyControl(data);
            actorControl.team_id = isUseSameTeamIDWithPlayer ? RENLETEC_WorldManager.getInstance().playerSelf.team_id : camp;

            SetActorControl(actorControl, parent, monsterGo);
            monsterGo.SetActive(true);

            actorControl.trailer = true;
            SetCamera(monsterGo, actorControl);

        }

        /// <summary>
        /// 设置监听的对象
        /// </summary>
        /// <param name="actorControl"></param>
        /// <param name="parent"></param>
        /// <param name="monsterGo"></param>
        private static void SetActorControl(RENLETEC_ActorControl actorControl, Transform parent, GameObject monsterGo)
        {
            // The actor and its force manager both use the parent transform. The collider manager
            // is taken from the object's root only, since GetComponent does not search children.
            actorControl.myTransform = parent;
            actorControl.my_force_manager.myTransform = parent;
            actorControl.collider_manager = monsterGo.GetComponent<Z_Collider_Manager>();
            actorControl.collider_manager.Init_RENLETEC(actorControl);
        }
        /// <summary>
        /// 设置相机
        /// </summary>
        private static void SetCamera(GameObject monstergo, RENLETEC_ActorControl actor)
        {
            // Transform.Find with a plain name searches only direct children, so HeadCamera must
            // sit directly under the created object.
            GameObject camera = monstergo.transform.Find("HeadCamera").gameObject;
            TrailerAnimPlay_RENLETECActorBase.GetOrAddScript<TrailerTool_AdjustCamera>(camera).SetActor(actor);
        }

        /// <summary>
        /// Picks the prefab by name. Names containing Chikuang, Xingshushi or Moxia load that
        /// player prefab, and names containing NPC_ load from the NPC folder. Any other name is
        /// looked up as a monster resource name. The checks run in this order, so a name holding
        /// two keys takes the first.
        /// </summary>
        private static GameObject createObject(string name, string effecttype,
                        float scale, int tao, int hao, int qh, int jingjie_lv, int pulse_num)
        {
            GameObject _ = null;
            string animationsid = string.Empty;
            //创建模型
            if (name.Contains("Chikuang"))
            {
                _ = Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang");
            }
            else if (name.Contains("Xingshushi"))
            {
                _ = Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi");
            }
            else if (name.Contains("Moxia"))
            {
                _ = Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia");
            }
            else if (name.Contains("NPC_"))
            {
                _ = Z_Tools.LoadResourcesPrefab("Actor/NPC/" + name);
            }
            else
            {
                // Linear search over all monster records for an exact resource name. With no
                // match, animationsid and resname stay empty when passed to getEnemyPrefabSyn.
                ArrayList infos = Monster_Info_Data_control.getInstants().Data_List;
                string resname = string.Empty;
                int size = infos.Count;
                for (int i = 0; i < size; i++)
                {
                    Monster_Info_Data info = infos[i] as Monster_Info_Data;
                    if (name.Equals(info.getResource_name()))
                    {
                        animationsid = info.getRelated_animation();
                        resname = info.getResource_name();
                        break;
                    }
                }
                _ = G_CreateEnemyTools.getInstance().getEnemyPrefabSyn(animationsid, resname);
            }
            // The loaded asset is replaced by a new instance, and all further changes apply to
            // that copy.
            _ = (GameObject)GameObject.Instantiate(_);

            _.transform.localScale = new Vector3(1f, 1f, 1f);
            if (name.Contains("Chikuang"))
            {
                // Each hero prefab gets a Z_UpdateClothes with its own fixed number (1, 2 or 4)
                // plus the tao, hao, qh, jingjie_lv and pulse_num values.
                Z_UpdateClothes updateC = _.AddComponent<Z_UpdateClothes>();
                updateC.InitMyClothes(Z_Player_Manager.getInstants(), 1, true);
                updateC.SetClothesTaoHao(tao, hao, qh, jingjie_lv, pulse_num);
            }
            else if (name.Contains("Xingshushi"))
            {
                Z_UpdateClothes updateC = _.AddComponent<Z_UpdateClothes>();
                updateC.InitMyClothes(Z_Player_Manager.getInstants(), 2, true);
                updateC.SetClothesTaoHao(tao, hao, qh, jingjie_lv, pulse_num);
            }
            else if (name.Contains("Moxia"))
            {
                Z_UpdateClothes updateC = _.AddComponent<Z_UpdateClothes>();
                updateC.InitMyClothes(Z_Player_Manager.getInstants(), 4, true);
                updateC.SetClothesTaoHao(tao, hao, qh, jingjie_lv, pulse_num);
            }
            else if (!name.Contains("NPC_"))
            {
                //改变动画，不同的动画，有不同的skintype..
                Transform o = _.transform.FindChild("MainBone");
                // Monsters get the controller registered under the animation id found above. It is
                // set on their MainBone child's Animator only when both the child and the Animator
                // exist.
                if (o != null)
                {
                    Animator a = o.GetComponent<Animator>();
                    if (a != null)
                    {
                        RuntimeAnimatorController aPrefab = G_GameDataCentre.animationAssetList[animationsid] as RuntimeAnimatorController;
                        a.runtimeAnimatorController = aPrefab;
                    }
                }

            }
            // Left inactive; every caller activates it after wiring the actor.
            _.SetActive(false);
            _.transform.localScale *= scale / 100f;

            // Parked under the level manager until the caller reparents it.
            _.transform.parent = G_LevelManager.instance.transform;

            UnityEngine.GameObject.Destroy(_.rigidbody);
            return _;
        }
    }
}
