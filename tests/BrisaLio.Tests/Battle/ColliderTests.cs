using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>BATTLE: Z_Collider_Manager's hit rules as its Update applies them every frame: an attack box hits the
    /// bodies it overlaps of other team groups (team id / 100), each one once per swing, never a dying one; and
    /// HPLogic's hp limits and death start.</summary>
    [Collection("UnityEngine")]
    public class ColliderTests : BattleHost
    {
        static Z_Collider_Info Box(GameObject owner, string name, Z_Collider_Info.Collider_Kind kind)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = owner.transform;
            go.transform.localPosition = Vector3.zero;   // as placed in the fighter's prefab
            if (go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
            Z_Collider_Info info = go.AddComponent<Z_Collider_Info>();
            info.Collider_kind = kind;
            return info;
        }

        /// <summary>A fighter whose own damage rule answers 0 (a bullet without its data), so a hit is only counted.</summary>
        static Z_Collider_Manager Target(string name, int team, float x)
        {
            GameObject go = new GameObject(name);
            go.transform.localPosition = new Vector3(x, 0, 0);
            Z_Collider_Manager m = go.AddComponent<Z_Collider_Manager>();
            go.AddComponent<Z_Bullet_MonoManager>().isTrailBullet = true;
            Box(go, "body", Z_Collider_Info.Collider_Kind.Collider_Kind_Body);
            m.Init(team, name, false);
            G_GameDataCentre.actorList.Add(m);
            return m;
        }

        static Z_Collider_Manager Attacker()
        {
            GameObject go = new GameObject("hero");
            Z_Collider_Manager m = go.AddComponent<Z_Collider_Manager>();
            Box(go, "attack", Z_Collider_Info.Collider_Kind.Collider_Kind_Attack);
            m.Init(101, "hero", false);
            return m;
        }

        void Swing(Z_Collider_Manager attacker, int frames = 5)
        {
            attacker.ShowAttackCollider(new Vector3(1, 0, 0), new Vector3(2, 2, 2), Z_Collider_Info.Collider_Kind.Collider_Kind_Attack);
            RunUntil(() => false, frames);
            attacker.HideAllAttackCollider();
        }

        [Fact]
        public void ASwingHitsEachOverlappingEnemyOnceAndNeitherTeamMatesNorOthersOutOfReach()
        {
            BootPlayer();
            G_GameDataCentre.actorList.Clear();
            Z_Collider_Manager hero = Attacker();
            Z_Collider_Manager enemy = Target("enemy", 201, 1.5f);
            Z_Collider_Manager mate = Target("mate", 150, 1.5f);
            Z_Collider_Manager far = Target("far", 201, 10f);
            int mark = Log.Count;

            Swing(hero);
            Assert.Equal(1, enemy.count_my_hitted_num);          // many frames, one hit per swing
            Assert.Equal(0, mate.count_my_hitted_num);
            Assert.Equal(0, far.count_my_hitted_num);
            Assert.True(hero.IsHit());

            Swing(hero);
            Assert.Equal(2, enemy.count_my_hitted_num);
            Assert.Equal(2, hero.count_my_max_combo);

            enemy.isStartDead = true;
            Swing(hero);
            Assert.Equal(2, enemy.count_my_hitted_num);
            Assert.Equal("", ExceptionsSince(mark));
            G_GameDataCentre.actorList.Clear();
        }

        [Fact]
        public void ATurnedFighterStrikesToTheOtherSide()
        {
            BootPlayer();
            G_GameDataCentre.actorList.Clear();
            Z_Collider_Manager hero = Attacker();
            hero.transform.eulerAngles = new Vector3(0, 180, 0);   // facing left
            Z_Collider_Manager behind = Target("left", 201, -1.5f);
            Z_Collider_Manager ahead = Target("right", 201, 2.5f);

            Swing(hero);
            Assert.Equal(1, behind.count_my_hitted_num);
            Assert.Equal(0, ahead.count_my_hitted_num);
            G_GameDataCentre.actorList.Clear();
        }

        [Fact]
        public void HpStaysWithinItsLimitsZeroStartsDeathAndRevivingEndsIt()
        {
            BootPlayer();
            GameObject go = new GameObject("fighter");
            Z_Collider_Manager m = go.AddComponent<Z_Collider_Manager>();
            Z_Collider_Info body = Box(go, "body", Z_Collider_Info.Collider_Kind.Collider_Kind_Body);
            m.Init(201, "f", false);
            m.max_hp = 100;
            m.my_hp = 80;

            m.HPLogic(50, 5, 0);
            Assert.Equal(100, m.my_hp);
            m.HPLogic(-30, 1, 0);
            Assert.Equal(70, m.my_hp);
            Assert.False(m.isStartDead);

            m.HPLogic(-500, 1, 0);
            Assert.Equal(0, m.my_hp);
            Assert.True(m.isStartDead);
            Assert.False(body.gameObject.activeSelf);             // a dying body can no longer be hit
            RunUntil(() => false, 2);
            Assert.True(m.isDead);                                // on the ground
            m.HPLogic(50, 5, 0);
            Assert.Equal(0, m.my_hp);                             // no healing the dead

            m.my_hp = 50;                                         // revived: the owner's hp comes back
            RunUntil(() => body.gameObject.activeSelf, 60);
            Assert.False(m.isStartDead || m.isDead);
            Assert.True(body.gameObject.activeSelf);
        }
    }
}
