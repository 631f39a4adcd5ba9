/*
 * Plays the older quiz scenes, the coin-priced power-ups and countdown of the EE old scene, and
 * the true/false quiz through Do. The checks cover scores, lives, time scale and the spawned
 * darts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>The older quiz modes, their coin-priced power-ups and countdown, and the true/false quiz.</summary>
    public class OtherModeTests : Game
    {
        [Fact]
        public void Older_quiz_modes()
        {
            Do("scene New Folder/monkey");
            Assert.Contains("Correct", Do("click " + Right()));
            Assert.Equal("20", Text("Score"));
            // Hitting Triger slows time to 0.5 until an answer is given.
            Do("scene High", "hit Triger");
            Assert.Equal(0.5f, Time.timeScale);
            Do("click " + Right());
            Assert.Equal(("20", 1f), (Text("Score"), Time.timeScale));

            Do("scene Elementary semi");
            // After this sequence life is 2 and the Life3 icon is removed.
            Do("click " + Right(), "hit Triger", "leave Triger");
            Assert.Equal(2, Value<int>(Script("GMElem"), "life"));
            Assert.Null(Obj("Life3"));
            Do("hit Triger");
            // Two wrong answers end the run at time scale 0.3, with the score 20 shown in
            // factsText.
            Do("click " + Wrong(), "hit Triger2");
            Do("click " + Wrong(), "leave Triger2");
            Assert.Equal(0.3f, Time.timeScale);
            Assert.Equal("20", Text("factsText"));
            // Retry reloads the same scene at normal speed with no end panel.
            Do("click retry");
            Assert.Equal(("Elementary semi", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
            Assert.Null(Obj("EndPanel"));

            MoneySystem.AddMoney(12);
            Do("scene EE old");
            Assert.True(Interactable("buyskip"));
            // Buying half costs 5 of the 12 coins and leaves one empty choice; skip then cannot be
            // bought.
            Do("click buyhalf");
            Assert.Equal(7, MoneySystem.GetMoney());
            Assert.Single(Choices(), "");
            Assert.Contains("buyskip is not interactable", Do("click buyskip"));
            Do("wait 3");
            NewQuestion();
            Do("wait 8.2");
            // One dart at Timer's ten seconds; TimerEE was restarted by the new question.
            Assert.Single(Engine.Objects, o => o.name == "Bullet(Clone)");
        }

        [Fact]
        public void True_or_false_quiz()
        {
            // Alternates right and wrong answers four times. Each fact must be new, must stay
            // shown until the 1.1 s wait, and the next one shown is one of those four.
            Do("scene Quiz");
            var quiz = Obj("Canvas").GetComponent<GameManager>();
            var seen = new HashSet<string>();
            for (int i = 0; i < 4; i++)
            {
                string fact = Text("Fact");
                Assert.True(seen.Add(fact));
                // Picks the answer that matches the fact's truth on even turns and contradicts it
                // on odd ones.
                bool answerTrue = quiz.questions.Single(q => q.fact == fact).isTrue == (i % 2 == 0);
                Assert.Contains(i % 2 == 0 ? "Correct" : "Wrong", Do("click " + (answerTrue ? "UserSelectTrue" : "UserSelectFalse")));
                Assert.Equal(fact, Text("Fact"));
                Do("wait 1.1");
            }
            Assert.Equal(4, seen.Count);
            Assert.Contains(Text("Fact"), seen);
        }
    }
}
