/*
 * Checks TypeCaster.TypeCastWithCheck and VisualSkillInfo playback. The checked cast returns the
 * same object when it is of the asked type; otherwise it logs an error naming both types and
 * returns null. A skill's sub-object list feeds a TimeLine. Its default combined animation plays
 * the avatar's Attack clip, or logs a warning when the avatar has no Animation. The DUMMY skill
 * gives no events.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.ArtSharedDll
{
    [Collection("UnityEngine")]
    public class TypeCasterAndSkillInfoTests : EngineTestBase
    {
        [Fact]
        public void Checked_cast_gives_the_object_as_the_asked_type()
        {
            TimeLineEvent e = new ShakeEffectInfo();

            // An event held as a TimeLineEvent casts to EffectInfoBase as the same instance, and
            // nothing is logged.
            Assert.Same(e, TypeCaster.TypeCastWithCheck<EffectInfoBase>(e));
            Assert.Empty(Errors);
        }

        [Fact]
        public void Checked_cast_of_null_or_a_wrong_type_logs_and_gives_null()
        {
            Assert.Null(TypeCaster.TypeCastWithCheck<EffectInfoBase>(null));
            // A sub-object event is a TimeLineEvent but not an EffectInfoBase, so this cast fails
            // too.
            Assert.Null(TypeCaster.TypeCastWithCheck<EffectInfoBase>(new AriseSubObjectInfo()));

            Assert.Equal(2, Errors.Count);
            Assert.Equal("cast null to : ArtSharedDll.EffectInfoBase", Errors[0]);
            Assert.StartsWith("cast ArtSharedDll.AriseSubObjectInfo to : ArtSharedDll.EffectInfoBase", Errors[1]);
        }

        [Fact]
        public void Skill_plays_its_sub_objects_and_its_combined_animation()
        {
            VisualSkillInfo skill = new VisualSkillInfo
            {
                skillName = "fireball",
                subObjList = Serialized(new TimeLineSubObjectContainer(), "missileSOList",
                    new List<MissileSubObjectInfo> { new MissileSubObjectInfo { triggerTime = 0.2f } })
            };
            GameObject hero = new GameObject("Hero");
            AvatarAppearance avatar = hero.AddComponent<AvatarAppearance>();
            Animation anim = hero.AddComponent<Animation>();
            anim.AddClip(new AnimationClip(), "Attack");

            // The default combined animation names the Attack clip added above.
            avatar.PlayConbinedAnimation(skill.combinedAnimationClip);
            TimeLine tl = new TimeLine(skill.subObjList);
            // Three frames get past the two frames in which a new timeline's time stays still.
            EngineLoop.RunFrames(3);
            // A 0.2 s check reaches the missile's trigger time of 0.2.
            List<TimeLineEvent> due = tl.CheckTrigger(0.2f, false);

            Assert.True(anim.IsPlaying("Attack"));
            Assert.IsType<MissileSubObjectInfo>(TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(Assert.Single(due)));
        }

        [Fact]
        public void Dummy_skill_has_nothing_to_play()
        {
            TimeLine tl = new TimeLine(VisualSkillInfo.DUMMY.subObjList);
            EngineLoop.RunFrames(3);

            Assert.Equal("_DUMMY_NONE_VSKL", VisualSkillInfo.DUMMY.skillName);
            // Even 100 s brings no event from the dummy skill.
            Assert.Null(tl.CheckTrigger(100f, false));
        }

        [Fact]
        public void Avatar_without_animation_warns_instead_of_playing()
        {
            AvatarAppearance avatar = new GameObject("Bare").AddComponent<AvatarAppearance>();

            avatar.PlayConbinedAnimation(new VisualSkillInfo().combinedAnimationClip);

            Assert.Contains("avatar Bare has no animation to play Attack", Warnings);
        }
    }
}
