/*
 * Checks timed and input-driven behaviour inside levels: the rotating fact text, obstacle and
 * banana spawning, monkey movement and animation, fades, pause and time scale, and a camera bob.
 * Time moves only through Do's wait and frames commands, so windows such as 4.9 to 5.1 s bracket
 * each scheduled moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

namespace Tests
{
    /// <summary>What moves on the screen of a level.</summary>
    public class ScreenTests : Game
    {
        /// <summary>
        /// Counts only clones parented under the Clone object, so bullets and other clones are left
        /// out.
        /// </summary>
        static GameObject[] Spawned() => Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && o.transform.parent == Obj("Clone").transform).ToArray();

        [Fact]
        public void Facts_change_every_three_seconds_and_clear_after_fifteen()
        {
            // The first fact appears by 3.1 s and one is still shown at 17.8 s.
            Do("scene EE", "wait 3.1");
            string first = Text("Randomtext");
            Assert.NotEqual(" ", first);
            Do("wait 14.7");
            Assert.NotEqual(" ", Text("Randomtext"));
            bool cleared = false;
            // Do sits inside the condition so each pass advances one frame, and cleared stays true
            // once any of those 20 frames shows the blank.
            for (int i = 0; i < 20; i++) cleared |= Do("frames 1") != null && Text("Randomtext") == " ";
            Assert.True(cleared);
            Do("wait 3");
            Assert.NotEqual(" ", Text("Randomtext"));
        }

        [Fact]
        public void Obstacles_and_bananas_spawn_on_a_schedule_and_on_keys_and_are_cleared()
        {
            // The first spawn lands between 4.9 and 5.1 s, the second by 9.1 s, and the first is
            // destroyed by 15.1 s.
            Do("scene EE", "wait 4.9");
            Assert.Empty(Spawned());
            Do("wait 0.2");
            GameObject first = Assert.Single(Spawned());
            Do("wait 4");
            Assert.Equal(2, Spawned().Length);
            Do("wait 6");
            // Compared with == rather than Assert.Null, because Unity's equality reports a
            // destroyed object as null.
            Assert.True(first == null);
            // After Stop, nothing spawns over 10.1 s, and keys 1 to 4 spawn tree, rock, trunk and
            // banana in that order.
            Do("click Stop", "wait 10.1");
            Assert.Empty(Spawned());
            foreach (string key in new[] { "1", "2", "3", "4" }) Do("key " + key);
            Assert.Equal(new[] { "tree(Clone)", "rock(Clone)", "trunk(Clone)", "banana(Clone)" }, Spawned().Select(o => o.name));
            // Keys 5 and L add two more spawns, and a cube clone exists.
            Do("key 5", "key L");
            Assert.Equal(6, Spawned().Length);
            Assert.NotNull(Obj("cube(Clone)"));
        }

        [Fact]
        public void The_monkey_jumps_slides_walks_turns_and_fires()
        {
            Do("scene EE");
            // A swipe up sets IsJumping for one frame only; a touch up followed by the emitted
            // gesture jumps again a frame later.
            Assert.Contains("animator monkey: IsJumping = True", Do("swipe up", "show"));
            Assert.Contains("animator monkey: IsJumping = False", Do("frames 1", "show"));
            Do("touch up");
            SimpleGesture.Emit(100, 300);
            Assert.Contains("animator monkey: IsJumping = True", Do("frames 1", "show"));
            Assert.Contains("animator monkey: IsSlide = True", Do("touch down", "frames 1", "show"));
            Assert.Contains("animator monkey: IsSlide = False", Do("frames 1", "show"));
            Assert.Contains("animator monkey: IsSlide = True", Do("swipe down", "show"));
            // One second forward puts z near -14.8, a 1.2 s turn reaches about 90 degrees, and two
            // more seconds forward put both the monkey and the camera near x 4.
            Do("axis Vertical 1", "wait 1", "axis Vertical 0");
            Assert.InRange(Obj("monkey").transform.position.z, -14.9f, -14.7f);
            Do("axis Horizontal 1", "wait 1.2", "axis Horizontal 0");
            Assert.InRange(Obj("monkey").transform.eulerAngles.y, 89f, 91f);
            Do("axis Vertical 1", "wait 2", "axis Vertical 0");
            Assert.InRange(Obj("monkey").transform.position.x, 3.9f, 4.1f);
            Assert.InRange(Obj("Main Camera").transform.position.x, 3.9f, 4.1f);
            // Far outside the level the camera stops at x -5, y 12.
            Obj("monkey").transform.position = new Vector3(-50, 40, 0);
            Do("frames 1");
            Assert.Equal((-5f, 12f), (Obj("Main Camera").transform.position.x, Obj("Main Camera").transform.position.y));
            // Space fires a bullet pushed with force 500 along x.
            Do("key space");
            Assert.Equal(500f, Obj("Bullet(Clone)").GetComponent<Rigidbody>().force.x);

            // In the older monkey scene one second forward reaches z near 2, and s sets IsFalling.
            Do("scene New Folder/monkey", "axis Vertical 1", "wait 1");
            Assert.InRange(Obj("monkey").transform.position.z, 1.9f, 2.1f);
            Assert.Contains("animator monkey: IsFalling = True", Do("key s", "show"));
        }

        [Fact]
        public void Goal_blink_fade_pause_slow_motion_and_score_box()
        {
            // At 0.5 s only GOAL is shown, and by 4.1 s both GOAL and the Goal label are gone.
            Do("scene EE", "wait 0.5");
            Assert.Null(Obj("Goal label"));
            Assert.NotNull(Obj("GOAL"));
            Do("wait 3.6");
            Assert.Null(Obj("Goal label"));
            Assert.Null(Obj("GOAL"));

            // Five seconds of FadeOut bring the fader alpha near 0, and five of FadeIn bring it
            // near 1.
            Do("click FadeOut", "wait 5");
            Assert.InRange(Obj("Fader").GetComponent<Image>().color.a, 0f, 0.01f);
            Do("click FadeIn", "wait 5");
            Assert.InRange(Obj("Fader").GetComponent<Image>().color.a, 0.99f, 1f);

            Do("click toggle");
            Assert.Equal(0f, Time.timeScale);
            Assert.NotNull(Obj("PausePanel"));
            Do("click toggle");
            Assert.Equal(1f, Time.timeScale);
            Do("click DoSlowmotion");
            Assert.Equal(0.5f, Time.timeScale);
            // A time scale of 5 is pulled down to 2 within one frame.
            Time.timeScale = 5;
            Do("frames 1");
            Assert.Equal(2f, Time.timeScale);
            Do("click ResumeNormal");
            Assert.Equal(1f, Time.timeScale);

            // The High scene draws exactly one GUI box with the score at (350, 40).
            Do("scene High");
            Assert.Equal("Score: 0 at (350, 40)", Assert.Single(GUI.Boxes));
        }

        [Fact]
        public void Bob_cycle_rises_and_falls_back()
        {
            // With a 0.5 s duration the offset is near 1 after 24 frames, and 26 frames later it
            // is back at exactly 0.
            var bob = new LerpControlledBob { BobDuration = 0.5f, BobAmount = 1f };
            Do("scene EE");
            Obj("Main Camera").GetComponent<CameraFollow>().StartCoroutine(bob.DoBobCycle());
            Do("frames 24");
            Assert.InRange(bob.Offset(), 0.9f, 1f);
            Do("frames 26");
            Assert.Equal(0f, bob.Offset());
        }
    }
}
