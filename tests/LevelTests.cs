/*
 * Plays each of the nine level scenes through the test host's commands and checks score, coins,
 * experience, lives, the question timer, power-ups, revives and unlocks. Each theory runs once per
 * row of Levels, and the Game base gives every case a fresh start with a PlayerPrefs file of its
 * own, so money and power-up stocks added at the top of a case build on a new save. Right and
 * wrong buttons are found by working out the question shown on screen, so the checks hold
 * whichever question a level draws.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The nine levels, each through its own GM, Timer, Slowdown, Hit, MoneyHandling and END.</summary>
    public class LevelTests : Game
    {
        /// <summary>
        /// Each row pairs a level scene with the coins one right answer pays there; later checks
        /// are built from it, so for "EA" one hit leaves 15 - 5 = 10 coins.
        /// </summary>
        public static TheoryData<string, int> Levels => new TheoryData<string, int>
        {
            { "EE", 10 }, { "EA", 15 }, { "EH", 20 }, { "HE", 25 }, { "HA", 30 }, { "HH", 35 }, { "CE", 40 }, { "CA", 45 }, { "CH", 50 },
        };

        [Theory, MemberData(nameof(Levels))]
        public void Play_level(string level, int coins)
        {
            Do("scene " + level);
            string[] choices = Choices();
            // The three buttons must differ and exactly one must show the answer worked out from
            // the question text.
            Assert.Equal(3, choices.Distinct().Count());
            Assert.Single(choices, Answer().ToString());
            int exp = LevelSystem.GetCurrentExp();
            string shown = Do("click " + Right(), "show");
            Assert.Contains("Correct", shown);
            Assert.Equal("20", Text("Score"));
            Assert.Equal(coins, MoneySystem.GetMoney());
            Assert.True(LevelSystem.GetCurrentExp() > exp);

            NewQuestion();
            // While a question is up, time runs at half speed; after a wrong answer and 1.1
            // seconds it is back to normal and a bullet has been spawned.
            Assert.Equal(0.5f, Time.timeScale);
            Assert.InRange(Value<float>(Script("Timer" + level), "timeLeft"), 9.9f, 10f);
            Do("click " + Wrong(), "wait 1.1");
            Assert.Equal(1f, Time.timeScale);
            Assert.NotNull(Obj("Bullet(Clone)"));
            Do("hit Bullet dart");
            Assert.Equal(2, Value<int>(Script("GM" + level), "life"));

            NewQuestion();
            // After 9 seconds the timer sits near 1 with no bullet yet; the bullet only appears
            // once a further 2.5 seconds have passed.
            Do("wait 9");
            Assert.InRange(Value<float>(Script("Timer" + level), "timeLeft"), 0.9f, 1.1f);
            Assert.Null(Obj("Bullet(Clone)"));
            Do("wait 2.5");
            Assert.NotNull(Obj("Bullet(Clone)"));
            Do("hit Bullet dart", "hit Col");
            Assert.Equal(1, Value<int>(Script("GM" + level), "life"));
            Assert.Equal(coins - 5, MoneySystem.GetMoney());
            // The head hit check, costing another 5 coins, is left out for "EA".
            if (level != "EA")
            {
                Do("hit Col on Head");
                Assert.Equal(coins - 10, MoneySystem.GetMoney());
            }
        }

        [Theory, MemberData(nameof(Levels))]
        public void Power_ups_in_level(string level, int coins)
        {
            // Power-ups are stocked before the scene loads; the counts it then shows (5, 2, 5) are
            // pinned here as they are.
            MoneySystem.AddSkip(7);
            MoneySystem.AddHalf(2);
            MoneySystem.AddTime(5);
            Do("scene " + level, "wait 1.1");
            NewQuestion();
            Assert.Equal(new[] { "5", "2", "5" }, new[] { Text("SKIPT"), Text("HALFT"), Text("TIMET") });
            Do("click Half");
            // Half blanks exactly one button and never the answer, and clicking the blank button
            // must not raise an error.
            Assert.Single(Choices(), "");
            Assert.Contains(Answer().ToString(), Choices());
            Assert.DoesNotContain("Error", Do("click Ch" + (System.Array.IndexOf(Choices(), "") + 1)));
            Do("wait 3", "click Time1");
            Assert.InRange(Value<float>(Script("Timer" + level), "timeLeft"), 9.9f, 10f);
            int exp = LevelSystem.GetCurrentExp();
            Do("click Skip");
            // After Skip the answer buttons no longer take clicks, and the pay falls to about half
            // a right answer, e.g. 15 coins gives 7 or 8.
            Assert.Contains("is not interactable", Do("click " + Right()));
            Assert.InRange(MoneySystem.GetMoney(), coins / 2, coins / 2 + 1);
            Assert.True(LevelSystem.GetCurrentExp() > exp);
            Assert.Null(Obj("Skip"));
            Assert.Equal(new[] { "4", "1", "4" }, new[] { Text("SKIPT"), Text("HALFT"), Text("TIMET") });

            // Three dart hits end the run, then the countdown is skipped and main is clicked, with
            // two frames after each for the scene to change.
            Do("hit Bullet dart", "hit Bullet dart", "hit Bullet dart", "click SkipCountdown", "frames 2", "click main", "frames 2");
            // One use of each power-up is spent from the stock added above: 7 - 1 = 6 skips, 2 - 1
            // = 1 half, 5 - 1 = 4 time.
            Assert.Equal((6, 1, 4), (MoneySystem.GetSkip(), MoneySystem.GetHalf(), MoneySystem.GetTime()));
        }

        [Theory, MemberData(nameof(Levels))]
        public void End_of_a_run(string level, int coins)
        {
            // Tops money up so that, with 15 right answers paying 15 × coins, it reaches exactly
            // 1750 = 250 + 500 + 1000, the three revive costs; for "EE" 1600 + 150 = 1750.
            MoneySystem.AddMoney(1750 - 15 * coins);
            Do("scene " + level);
            // The level after this one in play order, "End" after "CH", names the UnlockSystem
            // getter to watch; for "HA" that is GetHH.
            string[] next = { "EE", "EA", "EH", "HE", "HA", "HH", "CE", "CA", "CH", "End" };
            var unlocked = typeof(UnlockSystem).GetMethod("Get" + next[System.Array.IndexOf(next, level) + 1]);
            for (int i = 0; i < 15; i++)
            {
                if (i > 0) NewQuestion();
                Do("click " + Right(), "frames 1");
                // The unlock stays 0 through the first 14 right answers and turns to 1 on the
                // 15th.
                Assert.Equal(i < 14 ? 0 : 1, (int)unlocked.Invoke(null, null));
            }
            foreach (int cost in new[] { 250, 500, 1000 })
            {
                while (Obj("RevivePanel") == null) Do("hit Bullet dart");
                Assert.Equal(cost.ToString(), Text("costtoretry"));
                Do("wait 4.5", "click revivebutton");
                Assert.Equal(1, Value<int>(Script("GM" + level), "life"));
                if (cost < 1000) Do("wait 2.1");
            }
            Assert.Equal(0, MoneySystem.GetMoney());
            Do("hit Bullet dart", "wait 5.5"); // the last death comes within a second of the revive
            Assert.Null(Obj("RevivePanel"));
            // "CH" ends in build index 14 with no result screen; every other level shows 300 facts
            // and retry leads to build index 7.
            if (level == "CH")
            {
                Assert.Equal(14, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
                return;
            }
            Assert.Equal("300", Text("factsText"));
            Assert.Equal("300/300", Text("progText"));
            Do("click retry", "frames 1");
            Assert.Equal(7, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }
    }
}
