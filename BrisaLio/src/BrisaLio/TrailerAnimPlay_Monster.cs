/*
 * Drives enemy actors in a trailer performance the same way the hero component drives heroes. Init
 * creates each enemy from its Data_Enemy entry by monster id, and the Enemy_Play_* and Enemy_Do_*
 * methods look an enemy up by t_id and change its actor state. The enemy and pop-talk arrays
 * belong to the shared manager, and the add/remove helpers replace those arrays wholesale. Lookups
 * only match entries whose actorControl is set, so the play methods need Init to have run first.
 * Update keeps each enemy model at its parent's origin.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BrisaLio
{

    /// <summary>
    /// 怪物动作表演
    /// </summary>
    public class TrailerAnimPlay_Monster : TrailerAnimPlay_RENLETECActorBase 
    {
        /// <summary>
        /// Forwards to the manager's enemyyDataArray under that spelling, so it is shared with
        /// every other user of the manager.
        /// </summary>
        public Data_Enemy[] enemyDataArray
        {
            get
            {
                return this.Manager.enemyyDataArray;
            }
            set
            {
                this.Manager.enemyyDataArray = value;
            }
        }
        /// <summary>
        /// Returns the whole entry rather than its actor, under the same rule as GetActorByT_ID:
        /// the first entry with an equal t_id and a non-null actorControl, otherwise an error log
        /// and null.
        /// </summary>
        private Data_Enemy GetDataByTID(string t_id,int useless = 0)
        {

            for( int i = 0; i < this.enemyDataArray.Length; i++ )
            {
                if( t_id == this.enemyDataArray[i].t_id )
                {
                    if( this.enemyDataArray[i].actorControl != null )
                    {
                        return this.enemyDataArray[i];
                    }
                }
            }
            Debug.LogError( "没有找到对应t_id的enemy,t_id:" + t_id );
            return null;
        }

        /// <summary>
        /// Returns the actor for the first t_id match that has an actorControl. Matches without one
        /// are skipped, and if nothing matches it logs an error and returns null.
        /// </summary>
        private RENLETEC_ActorControl GetActorByT_ID( string t_id, int useLess = 0 )
        {

            for( int i = 0; i < this.enemyDataArray.Length; i++ )
            {
                if( t_id == this.enemyDataArray[i].t_id )
                {
                    if( this.enemyDataArray[i].actorControl != null )
                    {
                        return this.enemyDataArray[i].actorControl;
                    }
                }
            }
            Debug.LogError( "没有找到对应t_id的enemy,t_id:" + t_id );
            return null;
        }


        /// <summary>
        /// Returns the entry's anim, but the test is on actorControl, so an entry that has an actor
        /// and no Animator yields null without the error log.
        /// </summary>
        private Animator GetAnimByT_ID( string t_id, int useLess = 0 )
        {
            for( int i = 0; i < this.enemyDataArray.Length; i++ )
            {
                if( t_id == this.enemyDataArray[i].t_id )
                {
                    if( this.enemyDataArray[i].actorControl != null )
                    {
                        return this.enemyDataArray[i].anim;
                    }
                }
            }
            Debug.LogError( "没有找到对应t_id的enemy,t_id:" + t_id );
            return null;
        }


        /// <summary>
        /// Shared path for enemy state changes. nextState goes to changeState only when
        /// isUseNextState is true, and a missing enemy returns after the lookup's log.
        /// </summary>
        private void Enemy_Actor_ChangeState( string t_id, string statename, bool isUseNextState = false, int nextState = -404 )
        {
            RENLETEC_ActorControl actorControl = this.GetActorByT_ID( t_id, 0 );
            if( actorControl != null )
            {
                if( isUseNextState == false )
                {
                    actorControl.changeState( statename );
                }
                else
                {
                    actorControl.changeState( statename, nextState );
                }
            }
        }

        /// <summary>
        /// Every frame, zeroes each enemy model's local position. Unlike the hero version, it also
        /// skips null entries and does no flipping of name labels.
        /// </summary>
        private void Update( )
        {
            for( int k = 0; k < this.enemyDataArray.Length; k++ )
            {
                if( ( this.enemyDataArray[k] != null ) && ( this.enemyDataArray[k].monsterGo != null ) )
                {
                    this.enemyDataArray[k].monsterGo.transform.localPosition = Vector3.zero;
                }
            }
        }




        /// <summary>
        /// Each Enemy_Play_* method forwards a fixed state name to Enemy_Actor_ChangeState without
        /// a second changeState argument.
        /// </summary>
        public void Enemy_Play_stand1( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "stand1", false, -404 );
        }

        public void Enemy_Play_stand2( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "stand2", false, -404 );
        }

        /// <summary>
        /// Sets the move speed to 1 before entering the walk state. A missing enemy is logged by
        /// both the lookup and this method.
        /// </summary>
        public void Enemy_Play_walk( string t_id )
        {
            RENLETEC_ActorControl actorControl = this.GetActorByT_ID( t_id, 0 );
            if( actorControl == null )
            {
                Debug.LogError( "没有找到hero，t_id:" + t_id );
                return;
            }
            actorControl.setMoveSpeed( 1f );
            actorControl.changeState( "walk" );
        }

        public void Enemy_Play_hit1( string t_id )
        {
            this.Enemy_Actor_ChangeState( t_id, "hit1", false, -404 );
        }

        public void Enemy_Play_hit2( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "hit2", false, -404 );
        }

        public void Enemy_Play_stun( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "stun", false, -404 );
        }

        public void Enemy_Play_freeze( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "freeze", false, -404 );
        }

        public void Enemy_Play_DeadOnGround( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "DeadOnGround", false, -404 );
        }

        public void Enemy_Play_attack01( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack01", false, -404 );
        }

        public void Enemy_Play_attack02( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack02", false, -404 );
        }

        public void Enemy_Play_attack03( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack03", false, -404 );
        }
        public void Enemy_Play_attack04( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack04", false, -404 );
        }
        public void Enemy_Play_attack05( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack05", false, -404 );
        }
        public void Enemy_Play_attack06( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack06", false, -404 );
        }
        public void Enemy_Play_attack07( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack07", false, -404 );
        }
        public void Enemy_Play_attack08( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack08", false, -404 );
        }
        public void Enemy_Play_attack09( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack09", false, -404 );
        }
        public void Enemy_Play_attack10( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack10", false, -404 );
        }
        public void Enemy_Play_attack11( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "attack11", false, -404 );
        }
        public void Enemy_Play_sphit2( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "sphit2", false, -404 );
        }

        public void Enemy_Play_spattack06( string t_id )
        {

            this.Enemy_Actor_ChangeState( t_id, "spattack06", false, -404 );
        }

        public void Enemy_Play_beDown( string t_id )
        {
            this.Enemy_Actor_ChangeState( t_id, "beDown", false, -404 );
        }

        /// <summary>
        /// Enters the AerialUp state with 500 as the second changeState argument, as the hero's
        /// Hero_Do_Die does.
        /// </summary>
        public void Enemy_Do_Die( string t_id )
        {
            Enemy_Actor_ChangeState( t_id, "AerialUp", true, 500 );
        }

        /// <summary>
        /// Clears the enemy's special states through buffManager; if the enemy isn't found, nothing
        /// else happens.
        /// </summary>
        public void Enemy_Do_ClearBuff( string t_id )
        {
            RENLETEC_ActorControl enemy = GetActorByT_ID( t_id, 0 );
            if( ( enemy == null ) )
            {
                return;
            }
            enemy.buffManager.ClearAllSpecialState();
        }

        /// <summary>
        /// Asks the template parentGo to run any TweenToTargetPos method on its components. With
        /// DontRequireReceiver, no error is raised if none exists.
        /// </summary>
        public void Enemy_Do_ResetPos( string t_id )
        {
            Data_Enemy data = GetDataByTID(t_id,0);
            if( data != null )
            {
                data.parentGo.SendMessage( "TweenToTargetPos", SendMessageOptions.DontRequireReceiver );
            }
        }

        /// <summary>
        /// Calls ShowPopTalk with the t_id and dialog_id of the first enemy pop-talk entry whose
        /// pt_id matches. If nothing matches, nothing happens and nothing is logged.
        /// </summary>
        public void Enemy_PopTalk( string pt_id )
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


        /// <summary>
        /// Removes the first equal entry by rebuilding the manager's array; the array instance
        /// changes even when nothing was removed.
        /// </summary>
        public void RemovePersonData( Data_Enemy animPersonData )
        {
            List<Data_Enemy> list = new List<Data_Enemy>();
            list.AddRange( this.enemyDataArray );
            list.Remove( animPersonData );
            this.enemyDataArray = list.ToArray();
        }

        /// <summary>
        /// Appends by rebuilding the array, and duplicates are allowed.
        /// </summary>
        public void AddPersonData( Data_Enemy mData )
        {
            List<Data_Enemy> list = new List<Data_Enemy>();
            list.AddRange( this.enemyDataArray );
            list.Add( mData );
            this.enemyDataArray = list.ToArray();
        }

        #region 初始化

        /// <summary>
        /// Rebuilds every enemy. A null parentGo logs an error and returns from the whole method,
        /// leaving later entries untouched. Unlike the hero Init, this sets no layer, shadow or
        /// buff state on the new model.
        /// </summary>
        [ContextMenu("初始化敌人")]
        public void Init()
        {
            this.ClearParents();
            for( int i = 0; i < this.enemyDataArray.Length; i++ )
            {

                Data_Enemy personData = this.enemyDataArray[i];

                // A new p_id is taken on each run, before the parent check.
                personData.p_id = RENLETEC_WorldManager.getInstance().createPid();
                if( personData.parentGo == null )
                {
                    Debug.LogError( "要创建的enmey的父物体是空的，t_id:" + personData.t_id );
                    return;
                }

                // Destroys the previous model and unregisters the previous actor, so repeated Init
                // calls don't pile up actors.
                if( personData.monsterGo != null )
                {
                    GameObject.Destroy( personData.monsterGo );
                }
                if( personData.actorControl != null )
                {
                    RENLETEC_WorldManager.getInstance().removeActorFormList( personData.actorControl );
                    personData.actorControl = null;
                }

                // Creates a new parent under the level manager, adds it to parents, and gives it
                // parentGo's local position, rotation and scale.
                GameObject go = new GameObject( "(new)" + personData.parentGo.name );             
                this.parents.Add( go );
                go.transform.parent = G_LevelManager.instance.gameObject.transform;
                go.transform.localPosition = personData.parentGo.transform.localPosition;
                go.transform.localRotation = personData.parentGo.transform.localRotation;
                go.transform.localScale = personData.parentGo.transform.localScale;

                // monster_id selects what is created and isSameTeamWithPlayer is passed through;
                // the model and actor come back through the ref fields.
                TrailerTools.CreateEnemyForTrailerByMonsterID( personData.monster_id, go.transform, personData.p_id, ref personData.monsterGo, ref personData.actorControl, personData.isSameTeamWithPlayer );

                // A failed creation leaves actorControl null, and the stand1 change is skipped.
                if( this.enemyDataArray[i].actorControl != null )
                {
                    this.enemyDataArray[i].actorControl.changeState( "stand1" );
                }
                // Links the template parentGo's TrailerTools_AdjustMonsterPos to the new parent
                // and actor, as is done for heroes.
                TrailerTools_AdjustMonsterPos trailerTools_AdjustMonsterPos = TrailerAnimPlay_RENLETECActorBase.GetOrAddScript<TrailerTools_AdjustMonsterPos>( personData.parentGo );
                trailerTools_AdjustMonsterPos.Init( go.transform, personData.actorControl );

            }
        }

                /// <summary>
                /// Coroutine that waits time seconds and then, if actor isn't null, marks it active
                /// and shows its whole body through actor_control_ui.
                /// </summary>
                IEnumerator WaitThenShowBody( RENLETEC_ActorControl actor, float time )
        {
            yield return new WaitForSeconds( time );

            if( actor != null )
            {
                actor.isActive = true;
                actor.actor_control_ui.ShowAllMyBody();
            }
        }


        /// <summary>
        /// Supplies the enemy entries to the base class.
        /// </summary>
        protected override Data_ForRENLETECActor[] GetRENLETECActors( int useless0 = 0, int useless1 = 0 )
        {
            return this.enemyDataArray;
        }
        #endregion
        #region pop Talk
        /// <summary>
        /// Forwards to the manager's enemyPopDataArray, which is separate from the heroes' pop-talk
        /// array.
        /// </summary>
        public Data_PopTalk[] popTalkDataArray
        {
            get
            {
                return this.Manager.enemyPopDataArray;
            }
            set
            {
                this.Manager.enemyPopDataArray = value;
            }
        }



        /// <summary>
        /// Removes the first equal entry by rebuilding the array.
        /// </summary>
        public void RemovePopTalkData( Data_PopTalk ptData )
        {
            List<Data_PopTalk> list = new List<Data_PopTalk>();
            list.AddRange( this.popTalkDataArray );
            list.Remove( ptData );
            this.popTalkDataArray = list.ToArray();
        }
        /// <summary>
        /// Appends by rebuilding the array.
        /// </summary>
        public void AddPopTalkData( Data_PopTalk ptData )
        {
            List<Data_PopTalk> list = new List<Data_PopTalk>();
            list.AddRange( this.popTalkDataArray );
            list.Add( ptData );
            this.popTalkDataArray = list.ToArray();
        }
        #endregion
    }
    /// <summary>
    /// One enemy entry: monster_id picks what Init creates, isSameTeamWithPlayer is passed to
    /// creation, and p_id is overwritten on each Init.
    /// </summary>
    [Serializable]
    public class Data_Enemy : Data_ForRENLETECActor
    {
   
        #region 自动生成的数据
        public int monster_id;
        public bool isSameTeamWithPlayer;
        public string p_id;
        #endregion
    } 
}
