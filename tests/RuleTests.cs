/*
 * Tests the static level and money rules directly, and the coin, revive and wrong-answer penalties
 * inside levels, with worked numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests : Game
    {
        [Fact]
        public void Levelup_keeps_the_overflow_raises_the_threshold_and_stops_at_the_cap()
        {
            // 170 exp against threshold 150 gives level 1 with 20 carried over and the threshold
            // raised to 250. A second call with 20 exp returns false.
            LevelSystem.AddCurrentExp(170);
            Assert.True(LevelSystem.Levelup(1));
            Assert.Equal((20, 250, 1), (LevelSystem.GetCurrentExp(), LevelSystem.GetMaxExp(), LevelSystem.GetCurrentLevel()));
            Assert.False(LevelSystem.Levelup(1));
            // 20 plus 230 meets the 250 threshold exactly, leaving 0 exp and raising it to 350.
            LevelSystem.AddCurrentExp(230);
            Assert.True(LevelSystem.Levelup(1));
            Assert.Equal((0, 350, 2), (LevelSystem.GetCurrentExp(), LevelSystem.GetMaxExp(), LevelSystem.GetCurrentLevel()));
            // Level 2 plus 18 is 20, where Levelup refuses even 1000 exp and leaves it untouched.
            LevelSystem.AddCurrentLevel(18);
            LevelSystem.AddCurrentExp(1000);
            Assert.False(LevelSystem.Levelup(1));
            Assert.Equal((1000, 20), (LevelSystem.GetCurrentExp(), LevelSystem.GetCurrentLevel()));
        }

        [Fact]
        public void Purchases_are_refused_when_coins_are_short()
        {
            // BuyItem refuses 10 with 7 coins and charges nothing; exactly 7 succeeds and leaves
            // 0.
            MoneySystem.AddMoney(7);
            Assert.False(MoneySystem.BuyItem(10));
            Assert.Equal(7, MoneySystem.GetMoney());
            Assert.True(MoneySystem.BuyItem(7));
            Assert.Equal(0, MoneySystem.GetMoney());
            MoneySystem.AddMoney(400);
            // BuyPP(2) returns true but leaves 400 coins and half at 0. BuyPP(1) takes 250,
            // leaving 150, and adds 5 time. BuyPP(4) returns false.
            Assert.True(MoneySystem.BuyPP(2));
            Assert.Equal((400, 0), (MoneySystem.GetMoney(), MoneySystem.GetHalf()));
            Assert.True(MoneySystem.BuyPP(1));
            Assert.Equal((150, 5), (MoneySystem.GetMoney(), MoneySystem.GetTime()));
            Assert.False(MoneySystem.BuyPP(4));
        }

        [Fact]
        public void Obstacles_take_coins_before_lives()
        {
            MoneySystem.AddMoney(8);
            // Col takes 5 of 8 coins; Col1 then takes only the 3 left and shows -3. Lives stay at
            // 3 while coins pay, and the next Col with none costs a life.
            Do("scene EH", "hit Col");
            Assert.Equal(("-5", 3), (Text("plus"), MoneySystem.GetMoney()));
            Do("hit Col1");
            Assert.Equal(("-3", 0), (Text("plus"), MoneySystem.GetMoney()));
            Assert.Equal(3, Value<int>(Script("GMEH"), "life"));
            Do("hit Col");
            Assert.Equal(2, Value<int>(Script("GMEH"), "life"));
        }

        [Fact]
        public void A_revive_needs_its_coins_and_the_offer_runs_out()
        {
            MoneySystem.AddMoney(100);
            // Three dart hits open the revive offer at 250 coins with 3 revives left. 100 coins is
            // short, so the button stays disabled.
            Do("scene HE", "hit Bullet dart", "hit Bullet dart", "hit Bullet dart");
            Assert.Equal(("250", "Revives left: 3 "), (Text("costtoretry"), Text("retryleft")));
            Assert.Contains("revivebutton is not interactable", Do("click revivebutton"));
            Assert.Null(Obj("EndPanel"));
            // After 5.1 s the offer closes into the end panel with the coins untouched.
            Do("wait 5.1");
            Assert.Null(Obj("RevivePanel"));
            Assert.NotNull(Obj("EndPanel"));
            Assert.Equal(100, MoneySystem.GetMoney());
        }

        [Fact]
        public void A_wrong_answer_is_charged_once_even_when_time_runs_out()
        {
            Do("scene CE");
            // A wrong answer followed by the timeout spawns a single dart. Life drops from 3 to 2
            // only when it hits, and testWrong is cleared.
            Do("click " + Wrong(), "wait 11");
            Assert.Single(Engine.Objects, o => o.name == "Bullet(Clone)");
            Assert.Equal(3, Value<int>(Script("GMCE"), "life"));
            Do("hit Bullet dart");
            Assert.Equal(2, Value<int>(Script("GMCE"), "life"));
            Assert.False(Value<bool>(Script("GMCE"), "testWrong"));
        }
    }
}
