/*
 * Drives the arithmetic quiz shown over the running game. Start draws operands and answer offsets;
 * SetCurrentQuestion picks one of four operations and fills three buttons with the answer and two
 * distractors in random order; Ch1, Ch2 and Ch3 grade the pressed button. A right answer adds 20
 * score and money and plays a reward animation. A wrong answer, an unanswered question in Default,
 * wrongAns or a hit with no money goes through Health, which removes life icons and passes a death
 * to ENDEH.retriesleft. Popups are raised through the Anim and Anim2 animators and lowered one
 * second later by correct.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GMEH : MonoBehaviour
{
    [UnityEngine.SerializeField]
    Text factText;
    [UnityEngine.SerializeField]
    Text ch1;
    [UnityEngine.SerializeField]
    Text ch2;
    [UnityEngine.SerializeField]
    Text ch3;
    [UnityEngine.SerializeField]
    Text Life;
    [UnityEngine.SerializeField]
    Text Score;
    public GameObject Anim;
    public GameObject Anim2;
    public Text plus;
    public Text resultNow;
    public Text resultNow2;
    public bool testWrong;
    public GameObject health1;
    /// <summary>
    /// Lives start at 3. Health reacts to the values 2, 1 and 0, and ENDEH.Revive adds one back.
    /// </summary>
    public int life = 3;

    public int score;

    int r = 3;
    int initscore, initlife;
    /// <summary>
    /// money is the reward per right answer, set to 20 in Start. A skip pays half of it.
    /// </summary>
    int a, b, multiplicand, multiplier, minued, subtrahend, dividend, divisor, result, answer, cho, cho1, operation, money;
    public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;
    GameObject end;
    /// <summary>
    /// Shared static buffer holding the three answer values. ShuffleArray works on it directly,
    /// whatever array it is passed.
    /// </summary>
    static int[] ch = new int[3];
    bool skipquestion;
    string operatorString;


    public TimeManager timeManager;
    public Press_Space_to_Fire pstf;
    private Animation animations;
    // Use this for initialization
    public void Start()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
        // Int Random.Range excludes its upper bound, so a is 10 to 200, b is 1 to 99 and the
        // factors are 2 to 10. subtrahend stays below minued, so subtraction results are at least
        // 1. These operands are drawn only here; SetCurrentQuestion reuses them and only picks the
        // operation.
        a = UnityEngine.Random.Range(10, 201);
        b = UnityEngine.Random.Range(1, 100);
        multiplicand = UnityEngine.Random.Range(2, 11);
        multiplier = UnityEngine.Random.Range(2, 11);
        minued = UnityEngine.Random.Range(100, 501);
        subtrahend = UnityEngine.Random.Range(1, minued);
        // dividend is built as divisor times quotient, so the division is exact. For example,
        // 7 * 6 gives the question 42 / 7 = 6.
        divisor = UnityEngine.Random.Range(2, 11);
        int quotient = UnityEngine.Random.Range(2, 11);
        dividend = divisor * quotient;
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();
        money = 20;
        // initscore and initlife record the state at question start, so Default can tell whether
        // the question was answered.
        initscore = score;
        initlife = life;
        // Offsets from 1 to 9 are added to the result for the two distractors, so neither
        // distractor equals the answer.
        cho = UnityEngine.Random.Range(1, 10);
        cho1 = UnityEngine.Random.Range(1, 10);
        GameObject.Find("_GM").GetComponent<TimerEH>().Start();
        SetCurrentQuestion();
    }
    public static void ShuffleArray<T>(T[] arr)
    {
        // Walks from the last index down and swaps each entry with a random index strictly below
        // it, since the int upper bound is excluded.
        for (int i = ch.Length - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i);
            int temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }

    }
    void SetCurrentQuestion()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");
        UnityEngine.GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().OnquestionLoad();
        // Picks 1 to 4: addition, subtraction, multiplication or division.
        operation = UnityEngine.Random.Range(1, 5);
        UnityEngine.Debug.Log("operation" + operation);
        switch (operation)
        {
            case 1:
                result = a + b;
                operatorString = "+";
                factText.text = "" + a + " " + operatorString + " " + b + " = ?";
                break;
            case 2:
                result = minued - subtrahend;
                operatorString = "-";
                factText.text = "" + minued + " " + operatorString + " " + subtrahend + " = ?";
                break;
            case 3:
                result = multiplicand * multiplier;
                operatorString = "*";
                factText.text = "" + multiplicand + " " + operatorString + " " + multiplier + " = ?";
                break;
            case 4:
                result = dividend / divisor;
                operatorString = "/";
                factText.text = "" + dividend + " " + operatorString + " " + divisor + " = ?";
                break;
        }

        UnityEngine.Debug.Log(result);

        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // Equal offsets would show the same distractor twice, so they are pushed apart. For
        // example, result 50 with cho = cho1 = 3 and a = 20 gives 73 and 76.
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }
        ShuffleArray(ch);
        int c1, c2, c3;
        // Loops until the three indexes all differ. The inner redraw is one extra try before the
        // loop condition checks again.
        do
        {
            c1 = UnityEngine.Random.Range(0, 3);
            c2 = UnityEngine.Random.Range(0, 3);
            c3 = UnityEngine.Random.Range(0, 3);
            if (c1 == c2 || c2 == c3 || c3 == c1)
            {
                c1 = UnityEngine.Random.Range(0, 3);
                c2 = UnityEngine.Random.Range(0, 3);
                c3 = UnityEngine.Random.Range(0, 3);
            }
            else
            {

            }
        } while (c1 == c2 || c2 == c3 || c3 == c1);

        ch1.text = "" + ch[c1];
        ch2.text = ch[c2] + "";
        ch3.text = ch[c3] + "";
    }

    public void Ch1()
    {
        // Returns without grading when the text is not a number, which is how a button blanked by
        // half does nothing.
        if (!int.TryParse(ch1.text, out answer)) return;
        if (answer == result)
        {
            UnityEngine.Debug.Log("Correct");

            // correct lowers the popup flags first, and RandomCorrectAnim then raises them again
            // for the "Correct !" popup.
            correct();
            score = score + 20;
            animations.Play("Fadeout");

            timeManager.ResumeNormal();
            Score.text = "" + score;
            answer = 0;
            UnityEngine.GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {
            UnityEngine.Debug.Log("Wrong");

            // The wrong path does not lower life itself. It calls Health with the current count
            // and schedules pstf.fire one second later.
            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke(nameof(pstf.fire), 1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();


            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        // Both paths end with the question panel locked and the money handler told that the
        // question is over.
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        UnityEngine.GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().Onquestionexit();
    }
    public void Ch2()
    {
        // Grades the same way as Ch1, using the second button's text.
        if (!int.TryParse(ch2.text, out answer)) return;
        if (answer == result)
        {
            UnityEngine.Debug.Log("Correct");
            correct();
            UnityEngine.Debug.Log(initscore);
            score = score + 20;
            animations.Play("Fadeout");

            timeManager.ResumeNormal();
            Score.text = "" + score;
            answer = 0;
            UnityEngine.GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {
            UnityEngine.Debug.Log("Wrong");

            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke(nameof(pstf.fire), 1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();


            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        UnityEngine.GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().Onquestionexit();
    }
    public void Ch3()
    {
        // Grades the same way as Ch1, using the third button's text.
        if (!int.TryParse(ch3.text, out answer)) return;
        if (answer == result)
        {

            UnityEngine.Debug.Log("Correct");
            correct();
            score = score + 20;
            animations.Play("Fadeout");

            timeManager.ResumeNormal();
            Score.text = "" + score;
            answer = 0;

            UnityEngine.GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {
            UnityEngine.Debug.Log("Wrong");


            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke(nameof(pstf.fire), 1f);
            testWrong = true;
            animations.Play("Fadeout");

            timeManager.ResumeNormal();
            Health();
            answer = 0;

            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        UnityEngine.GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().Onquestionexit();
    }
    /// <summary>
    /// Acts only on exact counts. At 2 it removes the Life3 icon; at 1 it removes Life2 and shows
    /// health1; at 0 it hides health1 and asks ENDEH on _GM for a revive. At 3 or below 0 nothing
    /// happens.
    /// </summary>
    public void Health()
    {
        end = UnityEngine.GameObject.Find("_GM");
        if (life == 2)
        {
            Destroy(UnityEngine.GameObject.Find("Life3"));
        }
        if (life == 1)
        {
            Destroy(UnityEngine.GameObject.Find("Life2"));

            if (!health1.activeSelf)
            {
                health1.SetActive(true);
            }
        }
        if (life == 0)
        {
            health1.SetActive(false);
            end.GetComponent<ENDEH>().retriesleft();
        }

    }
    public void Default()
    {
        // Penalizes only when nothing has happened since Start: the same score and life, no skip
        // and no pending wrong answer. skipquestion is then cleared for the next question.
        if (initscore == score && initlife == life && skipquestion == false && testWrong == false)
        {

            UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke(nameof(pstf.fire), 1f);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        skipquestion = false;
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        UnityEngine.GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().Onquestionexit();
    }
    public void Skipquestion()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Skipped !";
        Invoke("correct", 1f);
        // Pays half the reward with integer division, so 10 when money is 20.
        plus.text = "+" + money / 2;
        LevelSystem.AddCurrentExp(20);
        MoneySystem.AddMoney(money/2);
        skipquestion = true;
        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        answer = 0;
    }
    /// <summary>
    /// Blanks one of the two wrong choices when exactly one button holds the result. Range(1, 3)
    /// yields 1 or 2; if ch2 is right and the roll is 1, ch1 is cleared. Any other pattern leaves
    /// the buttons unchanged.
    /// </summary>
    public void half()
    {
        int choice1 = int.Parse(ch1.text);
        int choice2 = int.Parse(ch2.text);
        int choice3 = int.Parse(ch3.text);
        if (choice1 == result && choice2 != result && choice3 != result)
        {
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    ch2.text = "";
                    break;
                case 2:
                    ch3.text = "";
                    break;
            }
        }
        else if (choice1 != result && choice2 == result && choice3 != result)
        {
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    ch1.text = "";
                    break;

                case 2:
                    ch3.text = "";
                    break;
            }
        }
        else if (choice1 != result && choice2 != result && choice3 == result)
        {
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    ch1.text = "";
                    break;

                case 2:
                    ch2.text = "";
                    break;
            }
        }
        else
        {

        }
    }
    /// <summary>
    /// Charges 5 coins per hit. With 1 to 4 coins it takes all of them, so 3 coins shows "-3". With
    /// no coins the hit costs a life instead.
    /// </summary>
    public void hit()
    {
        if (MoneySystem.GetMoney() >= 5)
        {
            MoneySystem.AddMoney(-5);
            plus.text = "-5";
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1f);
        }
        else if (MoneySystem.GetMoney() < 5 && MoneySystem.GetMoney() > 0)
        {
            int coins  = MoneySystem.GetMoney() ;


            MoneySystem.AddMoney(-coins);
            plus.text = "-" + coins;
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1f);
        }
        else
        {
            life = life - 1;
        Health();

        }
    }

    private void RandomCorrectAnim()
    {

        UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // Gives 1 or 2: the first plays the Goofy animation and grants 40 exp, the second grants
        // 30 exp.
        int animChoice = UnityEngine.Random.Range(1, 3);
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;
        Invoke("correct", 1f);
        // The +20 shown matches the score added in Ch1, Ch2 and Ch3.
        plus.text = "+20";
        switch (animChoice)
        {
            case 1:
                UnityEngine.GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
                LevelSystem.AddCurrentExp(40);
                break;
            case 2:
                UnityEngine.GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
                LevelSystem.AddCurrentExp(30);
                break;

        }
    }
    public void wrongAns()
    {

        UnityEngine.GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // Unlike the Ch methods, this lowers life before Health, so the hit or falling animation
        // is chosen from the new count.
        life = life - 1;
        if (life > 0)
        {
            UnityEngine.GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
        }
        else
        {
            UnityEngine.GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", true);
        }
        Health();

        pstf.clear();
        // Clearing testWrong lets Default penalize a later unanswered question again.
        testWrong = false;
        resultNow.text = "Wrong !";
        resultNow2.text = resultNow.text;
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        Invoke("correct", 1f);
    }
    /// <summary>
    /// Target of the one-second Invoke calls; it sets both animator parameters back to 0.
    /// </summary>
    public void correct()
    {

        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
    }

}
