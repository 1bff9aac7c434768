/*
 * Checks TimeLine, which plays the events of an effect or sub-object container against a play
 * time. The play time advances by each check's delta times the play speed. CheckTrigger returns
 * the events whose trigger time the play time has reached, or null when none are due; each event
 * comes once until Reset. Time holds still on the frame the timeline is made, on the next frame,
 * and while paused. So most tests first run two frames through StartedTimeLine and then step one
 * engine frame per check with Check.
 */
using System.Collections.Generic;
using System.Reflection;
using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.ArtSharedDll
{
    [Collection("UnityEngine")]
    public class TimeLineTests : EngineTestBase
    {
        /// <summary>
        /// Time starts moving two frames after the timeline is made.
        /// </summary>
        private static TimeLine StartedTimeLine(TimeLineEventContainerBase c, float speed)
        {
            TimeLine tl = new TimeLine(c, speed);
            EngineLoop.RunFrames(2);
            return tl;
        }

        private static List<TimeLineEvent> Check(TimeLine tl, float dt)
        {
            // Steps the engine one frame before each check, so every call happens on a fresh
            // frame.
            EngineLoop.Step();
            return tl.CheckTrigger(dt, false);
        }

        [Fact]
        public void Skill_timeline_plays_its_events_in_time_at_the_play_speed()
        {
            EntityEffectInfo hit = Entity(0.1f, 1f, "Fx/hit");
            ShakeEffectInfo shake = new ShakeEffectInfo { triggerTime = 0.3f, maxDuration = 0.5f };
            AvatarCtrlEffectInfo ctrl = new AvatarCtrlEffectInfo { triggerTime = 0.5f, maxDuration = 2f };
            TimeLineEffectContainer c = EntityFx(hit);
            Serialized(c, "shakeFxList", new List<ShakeEffectInfo> { shake });
            Serialized(c, "avatarCtrlFxList", new List<AvatarCtrlEffectInfo> { ctrl });
            // Speed 2 doubles each delta, so every 0.05 s check moves the play time by 0.1.
            TimeLine tl = StartedTimeLine(c, 2f);

            Assert.Equal(new TimeLineEvent[] { hit }, Check(tl, 0.05f));        // play time 0.1
            Assert.Null(Check(tl, 0.05f));                                     // 0.2
            Assert.Equal(new TimeLineEvent[] { shake }, Check(tl, 0.05f));      // 0.3
            Assert.Equal(new TimeLineEvent[] { ctrl }, Check(tl, 0.1f));        // 0.5
            // A precision of 4 digits allows for float rounding in 0.1 + 0.1 + 0.1 + 0.2.
            Assert.Equal(0.5f, tl.GetTime(), 4);
        }

        [Fact]
        public void Events_come_at_most_once_until_Reset()
        {
            EntityEffectInfo a = Entity(0f, 1f, "a");
            EntityEffectInfo b = Entity(0.2f, 1f, "b");
            TimeLine tl = StartedTimeLine(EntityFx(a, b), 1f);

            // One 0.5 s check passes both trigger times, 0 and 0.2, so both events come in one
            // list.
            Assert.Equal(new TimeLineEvent[] { a, b }, Check(tl, 0.5f));
            // Events already given are not repeated, and with none left the result is null rather
            // than an empty list.
            Assert.Null(Check(tl, 0.5f));
            Assert.Null(Check(tl, 0.5f));

            tl.Reset(0f);
            Assert.Equal(0f, tl.GetTime());
            // After Reset(0), a zero delta is enough for the event at time 0.
            Assert.Equal(new TimeLineEvent[] { a }, tl.CheckTrigger(0f, false));

            // Restarting part way through gives every event already at or before that time at once.
            tl.Reset(0.2f);
            Assert.Equal(new TimeLineEvent[] { a, b }, tl.CheckTrigger(0f, false));
        }

        [Fact]
        public void Nothing_comes_and_time_stands_while_paused()
        {
            EntityEffectInfo a = Entity(0.1f, 1f, "a");
            TimeLine tl = StartedTimeLine(EntityFx(a), 1f);

            tl.Pause();
            // While paused, even 1 s deltas add nothing.
            Assert.Null(Check(tl, 1f));
            Assert.Null(Check(tl, 1f));
            Assert.Equal(0f, tl.GetTime());

            tl.Resume();
            // After resuming, the first 0.05 falls short of a's 0.1 and the second reaches it, so
            // a trigger time equal to the play time counts as due.
            Assert.Null(Check(tl, 0.05f));
            Assert.Equal(new TimeLineEvent[] { a }, Check(tl, 0.05f));
        }

        [Fact]
        public void Time_does_not_move_on_the_frame_it_is_made_nor_the_next()
        {
            EntityEffectInfo atStart = Entity(0f, 1f, "a");
            EntityEffectInfo later = Entity(0.1f, 1f, "b");
            TimeLine tl = new TimeLine(EntityFx(later, atStart), 1f);

            // On the frame the timeline is made, the time stays 0 even with a delta of 5, yet the
            // event at 0 is already due.
            Assert.Equal(new TimeLineEvent[] { atStart }, tl.CheckTrigger(5f, false));
            EngineLoop.Step();
            Assert.Null(tl.CheckTrigger(5f, false));
            Assert.Equal(0f, tl.GetTime());
            EngineLoop.Step();
            // Two frames on, the delta of 5 finally moves the time past 0.1.
            Assert.Equal(new TimeLineEvent[] { later }, tl.CheckTrigger(5f, false));
        }

        [Fact]
        public void Only_once_events_are_left_out_when_asked()
        {
            EntityEffectInfo once = Entity(0f, 1f, "once");
            once.onlyTriggerOnce = true;
            TimeLine tl = new TimeLine(EntityFx(once), 1f);

            // Passing true leaves out events marked onlyTriggerOnce, and then the result is an
            // empty list, not null.
            List<TimeLineEvent> list = tl.CheckTrigger(0f, true);
            Assert.NotNull(list);
            Assert.Empty(list);

            tl.Reset(0f);
            // After Reset, the same event comes when false is passed.
            Assert.Equal(new TimeLineEvent[] { once }, tl.CheckTrigger(0f, false));
        }

        [Fact]
        public void Sub_object_timeline_gives_its_summons_in_order()
        {
            MissileSubObjectInfo missile = new MissileSubObjectInfo { triggerTime = 0.4f };
            AriseSubObjectInfo arise = new AriseSubObjectInfo { triggerTime = 0.2f };
            // The missile list is serialized first, but the arise event, due at 0.2, comes before
            // the missile at 0.4; each needs its own 0.2 s check.
            TimeLineSubObjectContainer c = Serialized(new TimeLineSubObjectContainer(), "missileSOList", new List<MissileSubObjectInfo> { missile });
            Serialized(c, "ariseSOList", new List<AriseSubObjectInfo> { arise });
            TimeLine tl = StartedTimeLine(c, 1f);

            List<TimeLineEvent> first = Check(tl, 0.2f);
            Assert.Equal(new TimeLineEvent[] { arise }, first);
            // Sub-object events report the SubObject category.
            Assert.Equal(TimeLineEventCatagory.SubObject, first[0].Catagory);
            Assert.Equal(new TimeLineEvent[] { missile }, Check(tl, 0.2f));
        }

        [Fact]
        public void Last_effect_end_time_is_the_latest_trigger_plus_duration()
        {
            TimeLineEffectContainer c = EntityFx(Entity(1f, 2.5f, "a"), Entity(2f, 0.5f, "b"));
            Serialized(c, "shakeFxList", new List<ShakeEffectInfo> { new ShakeEffectInfo { triggerTime = 0.5f, maxDuration = 1f } });
            TimeLine tl = new TimeLine(c, 1f);

            // The end time is kept privately by the timeline.
            float end = (float)typeof(TimeLine).GetField("mLastEffectEndTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tl);
            // The ends are 1 + 2.5 = 3.5, 2 + 0.5 = 2.5 and 0.5 + 1 = 1.5. The largest sum wins,
            // which is not the latest trigger, 2, plus its duration.
            Assert.Equal(3.5f, end, 4);

            TimeLine subs = new TimeLine(Serialized(new TimeLineSubObjectContainer(), "ariseSOList",
                new List<AriseSubObjectInfo> { new AriseSubObjectInfo { triggerTime = 9f } }), 1f);
            // Sub-object events do not count toward the end time, so a trigger at 9 still leaves
            // it at 0.
            Assert.Equal(0f, (float)typeof(TimeLine).GetField("mLastEffectEndTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(subs));
        }

        [Fact]
        public void Out_of_range_event_id_logs_an_error_and_gives_null()
        {
            TimeLineEffectContainer c = EntityFx(Entity(0f, 1f, "a"));
            // Built again, as each timeline made on the container builds it, the list still holds the one event.
            c.BuildRuntimeEventList();
            c.BuildRuntimeEventList();

            // With one event only id 0 is valid; 1 and -1 each log one error and give null.
            Assert.Null(c.GetRuntimeEvent(1));
            Assert.Null(c.GetRuntimeEvent(-1));
            Assert.Equal(2, Errors.Count);
            Assert.Contains("runtime time line event id invalid : 1", Errors[0]);
        }
    }
}
