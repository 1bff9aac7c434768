/*
 * Checks VisualBuffCtrl, which shows one buff on an avatar. It makes a node for the buff at the
 * hit part and plays the affect animation. It spawns the main effects as the buff's time runs
 * through Update, and spawns the interval effects at once on each Trigger. Pause stops both the
 * spawning and the ageing of live effects, and Dispose removes the node. The fixture builds a Hero
 * at (2, 0, 1) with a Head child 2 above it and a Dizzy clip. BurnBuff gives one entry: a 1 s main
 * effect due at 0.1 s and two 0.5 s interval effects.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.ArtSharedDll
{
    [Collection("UnityEngine")]
    public class VisualBuffCtrlTests : EngineTestBase
    {
        private readonly AvatarAppearance mAvatar;
        private readonly Animation mAnim;

        public VisualBuffCtrlTests()
        {
            GameObject hero = new GameObject("Hero");
            hero.transform.position = new Vector3(2f, 0f, 1f);
            mAvatar = hero.AddComponent<AvatarAppearance>();
            GameObject head = new GameObject("Head");
            head.transform.parent = hero.transform;
            // Head ends up at world (2, 2, 1), where a Head-targeted buff node is expected to sit.
            head.transform.localPosition = new Vector3(0f, 2f, 0f);
            mAnim = hero.AddComponent<Animation>();
            mAnim.AddClip(new AnimationClip(), AvatarAnim.Dizzy.ToString());
        }

        private static VisualBuffInfo BurnBuff(VisualBuffInfo.AffectBehaviourType affect)
        {
            VisualBuffLib lib = ScriptableObject.CreateInstance<VisualBuffLib>();
            lib.buffLib = new List<VisualBuffInfo>
            {
                new VisualBuffInfo
                {
                    uniqueName = "burn",
                    hitTarget = FxTarget.Head,
                    mainFx = EntityFx(Entity(0.1f, 1f, "Fx/burn_main")),
                    intervalFx = EntityFx(Entity(5f, 0.5f, "Fx/burn_spark"), Entity(0f, 0.5f, "Fx/burn_tick")),
                    affectType = affect
                }
            };
            return lib.buffLib[0];
        }

        /// <summary>
        /// The buff node is looked up under the avatar by this name; null once it is removed.
        /// </summary>
        private Transform BuffNode() { return mAvatar.transform.Find("buff_Hero_burn"); }

        private List<string> EffectsOnNode()
        {
            List<string> names = new List<string>();
            Transform node = BuffNode();
            for (int i = 0; i < node.childCount; ++i) names.Add(node.GetChild(i).name);
            // Sorting keeps the assertions independent of spawn order.
            names.Sort();
            return names;
        }

        private static void Frame(VisualBuffCtrl ctrl, float dt)
        {
            // Each frame steps the engine and updates the controller with the same delta.
            EngineLoop.Step(dt);
            ctrl.Update(dt);
        }

        [Fact]
        public void Buff_plays_on_the_avatar_over_time_and_on_each_trigger()
        {
            VisualBuffCtrl ctrl = new VisualBuffCtrl(mAvatar, BurnBuff(VisualBuffInfo.AffectBehaviourType.DizzyAnim));

            Transform node = BuffNode();
            Assert.NotNull(node);
            Assert.Equal(new Vector3(2f, 2f, 1f), node.position);
            // DizzyAnim starts the Dizzy clip as soon as the controller is made.
            Assert.True(mAnim.IsPlaying("Dizzy"));

            Frame(ctrl, 0.05f);
            Frame(ctrl, 0.05f);
            // Two 0.05 s frames do not yet show the main effect due at 0.1 s; it appears after the
            // next 0.1 s frame.
            Assert.Empty(EffectsOnNode());
            Frame(ctrl, 0.1f);
            Assert.Equal(new[] { "burn_main(Clone)" }, EffectsOnNode());

            ctrl.Trigger();
            Assert.Equal(new[] { "burn_main(Clone)", "burn_spark(Clone)", "burn_tick(Clone)" }, EffectsOnNode());

            // Interval effects last 0.5 s, the main one 1 s.
            Frame(ctrl, 0.6f);
            // A further engine step is needed before the expired interval effects are gone from
            // the node, while the 1 s main effect stays.
            EngineLoop.Step();
            Assert.Equal(new[] { "burn_main(Clone)" }, EffectsOnNode());

            ctrl.Dispose();
            EngineLoop.Step();
            // After Dispose and one engine step, the node is gone.
            Assert.Null(BuffNode());
        }

        [Fact]
        public void Paused_buff_neither_spawns_nor_ages_its_effects()
        {
            VisualBuffCtrl ctrl = new VisualBuffCtrl(mAvatar, BurnBuff(VisualBuffInfo.AffectBehaviourType.None));
            Frame(ctrl, 0.05f);
            Frame(ctrl, 0.05f);
            ctrl.Trigger();

            ctrl.Pause();
            // Two 1 s frames would normally spawn the main effect and expire the 0.5 s interval
            // effects; while paused, neither happens.
            Frame(ctrl, 1f);
            Frame(ctrl, 1f);
            Assert.Equal(new[] { "burn_spark(Clone)", "burn_tick(Clone)" }, EffectsOnNode());

            ctrl.Resume();
            Frame(ctrl, 0.1f);
            // Only 0.1 s after resuming, the main effect shows and the interval ones are still
            // alive.
            Assert.Equal(new[] { "burn_main(Clone)", "burn_spark(Clone)", "burn_tick(Clone)" }, EffectsOnNode());
        }

        [Fact]
        public void Effects_on_a_mirrored_avatar_are_flipped()
        {
            mAvatar.mirrorEnabled = true;
            VisualBuffCtrl ctrl = new VisualBuffCtrl(mAvatar, BurnBuff(VisualBuffInfo.AffectBehaviourType.None));
            ctrl.Trigger();

            Transform node = BuffNode();
            // Mirroring flips only x of the effect's scale.
            Assert.Equal(-1f, node.GetChild(0).localScale.x);
            Assert.Equal(1f, node.GetChild(0).localScale.y);
        }

        [Fact]
        public void Buff_without_the_hit_part_sits_on_the_avatar_root()
        {
            VisualBuffInfo info = BurnBuff(VisualBuffInfo.AffectBehaviourType.None);
            info.hitTarget = FxTarget.Foot;
            new VisualBuffCtrl(mAvatar, info);

            // Hero has no Foot child, so the node takes the avatar's own position, and affect None
            // plays no animation.
            Assert.Equal(mAvatar.transform.position, BuffNode().position);
            Assert.False(mAnim.isPlaying);
        }

        [Fact]
        public void Unknown_affect_type_is_warned_about_and_ignored()
        {
            // This value matches no named affect type.
            new VisualBuffCtrl(mAvatar, BurnBuff((VisualBuffInfo.AffectBehaviourType)7));

            Assert.Contains("unknown buff affect behaviour type : 7", Warnings);
            Assert.False(mAnim.isPlaying);
        }

        [Fact]
        public void Buff_item_asset_plays_like_a_library_entry()
        {
            VisualBuffItem item = ScriptableObject.CreateInstance<VisualBuffItem>();
            item.buffInfo = BurnBuff(VisualBuffInfo.AffectBehaviourType.None);
            // The item's buffInfo is handed to the controller just as a library entry is.
            VisualBuffCtrl ctrl = new VisualBuffCtrl(mAvatar, item.buffInfo);
            ctrl.Trigger();

            Assert.Equal(new[] { "burn_spark(Clone)", "burn_tick(Clone)" }, EffectsOnNode());
        }
    }
}
