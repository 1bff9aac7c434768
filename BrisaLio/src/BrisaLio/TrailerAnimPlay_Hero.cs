/*
 * Drives hero actors in a trailer performance. Init builds each hero from its Data_Hero entry, and
 * the public Hero_Play_* and Hero_Do_* methods, each given a t_id, look that hero up and change
 * its actor state. The hero and pop-talk arrays live on the shared TrailerAnimPlay_Manager,
 * reached through Manager, so the properties here only forward to it and the add/remove helpers
 * replace the whole array. Lookups only find entries whose actorControl is set, so the play
 * methods only act after Init has created the actors. Update runs every frame to hold each hero
 * model at its parent's origin and to keep its name label from reading mirrored.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrisaLio
{
    /// <summary>
    ///  英雄表演
    /// </summary>
    public class TrailerAnimPlay_Hero : TrailerAnimPlay_RENLETECActorBase 
    {
        /// <summary>
        /// Forwards to the manager's array, so reads and writes here are shared with anything else
        /// using TrailerAnimPlay_Manager.heroDataArray.
        /// </summary>
        public Data_Hero[] heroDataArray
        {
            get
            {
                return this.Manager.heroDataArray;
            }
            set
            {
                this.Manager.heroDataArray = value;
            }
        }

        /// <summary>
        /// Copies the array into a list, drops the first element that List.Remove treats as equal
        /// to pData, and writes a new array back. If the entry is absent, the contents stay the
        /// same but the array instance is still replaced, so callers holding the old array won't
        /// see later changes.
        /// </summary>
        public void RemovePersonData( Data_Hero pData )
        {
            List<Data_Hero> list = new List<Data_Hero>();
            list.AddRange( this.heroDataArray );
            list.Remove( pData );
            this.heroDataArray = list.ToArray();
        }

        /// <summary>
        /// Appends pData to a copy and stores the new array, so the array grows by one on each
        /// call; adding the same entry twice gives it two slots.
        /// </summary>
        public void AddPersonData( Data_Hero pData )
        {
            List<Data_Hero> list = new List<Data_Hero>();
            list.AddRange( this.heroDataArray );
            list.Add( pData );
            this.heroDataArray = list.ToArray();
        }

        /// <summary>
        /// Returns the actorControl of the first entry whose t_id matches and whose actorControl is
        /// set. An entry with the right t_id but no actor is skipped, so a later duplicate t_id can
        /// still match. If nothing qualifies, it logs an error and returns null, which every caller
        /// here treats as "do nothing".
        /// </summary>
        private RENLETEC_ActorControl GetHeroActorByT_ID( string t_id, int useLess = 0 )
        {

            for( int i = 0; i < this.heroDataArray.Length; i++ )
            {
                if( t_id == this.heroDataArray[i].t_id )
                {
                    if( this.heroDataArray[i].actorControl != null )
                    {
                        return this.heroDataArray[i].actorControl;
                    }
                }
            }

            Debug.LogError( "没有找到id 为：" + t_id + " 的伙伴，检查一下" );
            return null;
        }


        /// <summary>
        /// Shared path for the state-changing play methods. With useToState false, only the state
        /// name goes to changeState; otherwise toState is passed as the second argument. A missing
        /// hero has already been logged by the lookup, so this returns silently.
        /// </summary>
        private void Hero_Actor_ChangeState( string t_id, string statename, bool useToState = false, int toState = -404 )
        {
            RENLETEC_ActorControl actorControl = this.GetHeroActorByT_ID( t_id, 0 );
            if( actorControl != null )
            {
                if( useToState == false )
                {
                    actorControl.changeState( statename );
                }
                else
                {
                    actorControl.changeState( statename, toState );
                }
            }
        }

        /// <summary>
        /// Plays an animation by name on the actor rather than changing its state. A missing hero
        /// is skipped after the lookup's error.
        /// </summary>
        private void Hero_Actor_PlayAnim( string t_id, string animname )
        {
            RENLETEC_ActorControl actorControl = this.GetHeroActorByT_ID( t_id, 0 );
            if( actorControl != null )
            {
                actorControl.playAnim( animname );
            }
        }


        /// <summary>
        /// Each Hero_Play_* method below forwards a fixed state name to Hero_Actor_ChangeState
        /// without the second changeState argument, so adding another one only takes a new name
        /// string.
        /// </summary>
        public void Hero_Play_skill01( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill01", false, -404 );
        }

        public void Hero_Play_skill02( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill02", false, -404 );
        }

        public void Hero_Play_skill03( string t_id )
        {


            this.Hero_Actor_ChangeState( t_id, "skill03", false, -404 );
        }

        public void Hero_Play_skill04( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill04", false, -404 );
        }

        public void Hero_Play_skill05( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill05", false, -404 );
        }

        public void Hero_Play_skill06( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill06", false, -404 );
        }
        public void Hero_Play_skill07( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill07", false, -404 );
        }
        public void Hero_Play_skill08( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill08", false, -404 );
        }

        public void Hero_Play_skill09( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill09", false, -404 );
        }

        public void Hero_Play_skill10( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill10", false, -404 );
        }

        public void Hero_Play_skill11( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill11", false, -404 );
        }

        public void Hero_Play_skill12( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill12", false, -404 );
        }

        public void Hero_Play_skill13( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill13", false, -404 );
        }

        public void Hero_Play_skill14( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill14", false, -404 );
        }

        public void Hero_Play_skill15( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill15", false, -404 );
        }


        public void Hero_Play_skill98( string t_id )
        {
            this.Hero_Actor_ChangeState( t_id, "skill98", false, -404 );
        }

        public void Hero_Play_skill99( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "skill99", false, -404 );
        }

        public void Hero_Play_attack01( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "attack01", false, -404 );
        }

        public void Hero_Play_attack02( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "attack02", false, -404 );
        }

        public void Hero_Play_attack03( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "attack03", false, -404 );
        }
        public void Hero_Play_attack04( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "attack04", false, -404 );
        }
        public void Hero_Play_attack05( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "attack05", false, -404 );
        }
        public void Hero_Play_attack06( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "attack06", false, -404 );
        }
        public void Hero_Play_stand1( string t_id )
        {

            this.Hero_Actor_ChangeState( t_id, "stand1", false, -404 );
        }

        public void Hero_Play_fightstand( string t_id )
        {


            this.Hero_Actor_ChangeState( t_id, "fightstand", false, -404 );
        }

        /// <summary>
        /// Unlike the other play methods, walk sets the move speed to 1 before entering the walk
        /// state. When the hero is missing, both the lookup and this method log an error.
        /// </summary>
        public void Hero_Play_walk( string t_id )
        {

            RENLETEC_ActorControl actorControl = this.GetHeroActorByT_ID( t_id, 0 );
            if( actorControl == null )
            {
                Debug.LogError( "没有找到hero，t_id:" + t_id );
                return;
            }
            actorControl.setMoveSpeed( 1f );

            actorControl.changeState( "walk" );
        }

        public void Hero_Play_showstand( string t_id )
        {
            this.Hero_Actor_ChangeState( t_id, "showstand", false, -404 );
        }

        public void Hero_Play_showact( string t_id )
        {
            this.Hero_Actor_ChangeState( t_id, "showact", false, -404 );
        }

        public void Hero_Play_hit1( string t_id )
        {
            this.Hero_Actor_ChangeState( t_id, "hit1", false, -404 );
        }

        public void Hero_Play_beDown( string t_id )
        {
            this.Hero_Actor_ChangeState( t_id, "beDown", false, -404 );
        }


        /// <summary>
        /// Puts the hero into the AerialUp state and passes 500 as the second changeState argument,
        /// which Hero_Actor_ChangeState only does when useToState is true.
        /// </summary>
        public void Hero_Do_Die( string t_id )
        {
            Hero_Actor_ChangeState( t_id, "AerialUp", true, 500 );
        }

        /// <summary>
        /// Clears the hero's special states through its buffManager. A missing hero returns after
        /// the lookup's error.
        /// </summary>
        public void Hero_Do_ClearBuff( string t_id )
        {
            RENLETEC_ActorControl hero = GetHeroActorByT_ID( t_id, 0 );
            if( ( hero == null ) )
            {
                return;
            }
            hero.buffManager.ClearAllSpecialState();
        }

        /// <summary>
        /// Finds the first pop-talk entry whose pt_id equals the argument and calls ShowPopTalk
        /// with that entry's t_id and dialog_id. If no entry matches, nothing happens and nothing
        /// is logged.
        /// </summary>
        public void Hero_PopTalk( string pt_id )
        {
            for( int i = 0; i < this.popTalkDataArray.Length; i++ )
            {
                if( this.popTalkDataArray[i].pt_id.Equals(pt_id) )
                {
                    this.ShowPopTalk( this.popTalkDataArray[i].t_id, this.popTalkDataArray[i].dialog_id );
                    break;
                }
            }
        }

        #region 初始化

        /// <summary>
        /// Rebuilds every hero from its data entry; the ContextMenu attribute also lets it be run
        /// from the component's menu in the editor. A null parentGo logs an error and returns from
        /// the whole method, so the entries after it are left untouched.
        /// </summary>
        [ContextMenu("初始化英雄")]
        public void Init()
        {
            this.ClearParents();
            for( int i = 0; i < heroDataArray.Length; i++ )
            {
                Data_Hero heroData = this.heroDataArray[i];
                // A fresh pid is taken on every Init, before the parent check, so even the entry
                // that stops the loop gets a new one.
                heroData.pid = RENLETEC_WorldManager.getInstance().createPid();

                if( heroData.parentGo == null )
                {
                    Debug.LogError( "要创建的hero的父物体是空的t_id:" + heroData.t_id );
                    return;
                }

                // Destroys the model and unregisters the actor left by any earlier Init, so
                // running Init again doesn't leave duplicate actors registered with the world
                // manager.
                if( heroData.monsterGo != null )
                {
                    GameObject.Destroy( heroData.monsterGo );
                }
                if( heroData.actorControl != null )
                {
                    RENLETEC_WorldManager.getInstance().removeActorFormList( heroData.actorControl );
                    heroData.actorControl = null;
                }



                // The hero is built under a new object parented to the level manager, not under
                // parentGo. Only parentGo's local position, rotation and scale are copied onto it,
                // not its world transform.
                GameObject newperentGo = new GameObject( "(new)" + heroData.parentGo.name );
                newperentGo.transform.parent = G_LevelManager.instance.gameObject.transform;

                // Recorded in the inherited parents list along with the other created parents.
                this.parents.Add( newperentGo );



                newperentGo.transform.localPosition = heroData.parentGo.transform.localPosition;
                newperentGo.transform.localRotation = heroData.parentGo.transform.localRotation;
                newperentGo.transform.localScale = heroData.parentGo.transform.localScale;

                // When useHeroInfo is true, the hero is built from the player's own hero data.
                // Otherwise the entry's tao, hao, jingjie_lv, qh and pulse_num are used, and
                // isUsePlayerCareer swaps the entry's name and kind for the player's actorName and
                // ActorKind. Both calls fill monsterGo and actorControl through ref.
                if( heroData.useHeroInfo==true )
                {
                    //使用玩家的英雄的时装 和 被动技能                 
                    TrailerTools.CreateHeroByPlayerDataHeroForTrailer( newperentGo.transform, heroData.pid, ref heroData.monsterGo, ref heroData.actorControl );
                }       
                else
                {
                    //自定义时装 和 被动技能                 
                    TrailerTools.CreateHeroByCustomForTrailer( newperentGo.transform, heroData.pid, ref heroData.monsterGo, ref heroData.actorControl,heroData.tao,heroData.hao,heroData.jingjie_lv,heroData.qh,heroData.pulse_num,heroData.isUsePlayerCareer ? RENLETEC_WorldManager.getInstance().playerSelf.actorName: heroData.name, heroData.isUsePlayerCareer ? RENLETEC_WorldManager.getInstance().playerSelf.ActorKind: heroData.kind  );


                }

                // heroData and heroDataArray[i] are the same object, so this sees the actorControl
                // just written through the ref argument. A failed creation leaves it null, and the
                // stand1 change is skipped.
                if( this.heroDataArray[i].actorControl != null )
                {
                    this.heroDataArray[i].actorControl.changeState( "stand1" );
                }

                // Links the template parentGo, through its TrailerTools_AdjustMonsterPos
                // component, to the new parent and the actor.
                TrailerTools_AdjustMonsterPos trailerTools_AdjustMonsterPos = TrailerAnimPlay_RENLETECActorBase.GetOrAddScript<TrailerTools_AdjustMonsterPos>( heroData.parentGo );
                trailerTools_AdjustMonsterPos.Init( newperentGo.transform, heroData.actorControl );



                // Moves the model to the Default layer and turns off shadow casting on its skinned
                // meshes. Its child named Name, if any, is cached in nameTr for Update.
                if( heroData.monsterGo != null )
                {
                    NGUITools.SetLayer( heroData.monsterGo, LayerMask.NameToLayer( "Default" ) );
                    SkinnedMeshRenderer[] render_componets = heroData.monsterGo.GetComponentsInChildren<SkinnedMeshRenderer>();
                    for( int j = 0; j < render_componets.Length; j++ )
                    {
                        render_componets[j].castShadows = false;
                    }
                    Transform nameTr = heroData.monsterGo.transform.Find( "Name" );
                    if( nameTr )
                    {
                        this.heroDataArray[i].nameTr = nameTr;
                    }
                }

                //清理buff
                if( heroData.actorControl != null )
                {
                    // Runs after the stand1 state change, so the new actor starts the performance
                    // with its special states cleared.
                    heroData.actorControl.buffManager.ClearAllSpecialState();
                }


            }
        }
        /// <summary>
        /// Hands the hero entries to the base class as Data_ForRENLETECActor items.
        /// </summary>
        protected override Data_ForRENLETECActor[] GetRENLETECActors( int useless0 = 0, int useless1 = 0 )
        {
            return this.heroDataArray;
        }
        #endregion

        #region pop Talk
        /// <summary>
        /// Forwards to the manager's heroPopTalkDataArray, which is kept separate from the enemy
        /// pop-talk array.
        /// </summary>
        public Data_PopTalk[] popTalkDataArray
        {
            get
            {
                return this.Manager.heroPopTalkDataArray;
            }
            set
            {
                this.Manager.heroPopTalkDataArray = value;
            }
        }


        /// <summary>
        /// Appends a pop-talk entry by rebuilding the array, the same pattern AddPersonData uses.
        /// </summary>
        public void AddPopTalkData( Data_PopTalk ptData )
        {
            List<Data_PopTalk> list = new List<Data_PopTalk>();
            list.AddRange( this.popTalkDataArray );
            list.Add( ptData );
            this.popTalkDataArray = list.ToArray();
        }

        /// <summary>
        /// Removes the first equal pop-talk entry by rebuilding the array; an absent entry changes
        /// nothing but the array instance.
        /// </summary>
        public void RemovePopTalkData( Data_PopTalk ptData )
        {
            List<Data_PopTalk> list = new List<Data_PopTalk>();
            list.AddRange( this.popTalkDataArray );
            list.Remove( ptData );
            this.popTalkDataArray = list.ToArray();
        }
        #endregion
        /// <summary>
        /// Every frame, resets each hero model's local position to zero so it stays at its parent's
        /// origin.
        /// </summary>
        void Update( )
        {
            for( int k = 0; k < this.heroDataArray.Length; k++ )
            {
                if( this.heroDataArray[k].monsterGo != null )
                {
                    this.heroDataArray[k].monsterGo.transform.localPosition = Vector3.zero;
                    if( this.heroDataArray[k].nameTr != null )
                    {
                        // If the label's world x scale has gone negative, its local x is flipped.
                        // For example, a parent scaled -1 with the label at +1 gives a lossy scale
                        // of -1; setting the local x to -1 brings the world x back to +1, so the
                        // name never reads mirrored.
                        if( this.heroDataArray[k].nameTr.lossyScale.x < 0f )
                        {
                            Vector3 localScale = this.heroDataArray[k].nameTr.localScale;
                            localScale.x = -localScale.x;
                            this.heroDataArray[k].nameTr.localScale = localScale;
                        }
                    }
                }
            }
        }
    }
}
