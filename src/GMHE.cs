/*
 * Generates and grades one arithmetic question per Start. Start draws random operands, then
 * SetCurrentQuestion builds d^2, a + d^2 or a - d^2 and places the answer and two offset values on
 * three buttons in random order. Ch1, Ch2 and Ch3 grade a button. A correct answer adds 20 score
 * and 25 coins, restarts the generator and awards experience; a wrong one queues pstf.fire and
 * calls Health. life and score are shared with ENDHE, HitHE and wrongAns. Health removes life
 * icons and hands off to ENDHE.retriesleft at zero, and correct resets both animator counters one
 * second after each banner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GMHE : MonoBehaviour
{
    public GameObject Anim, Anim2;
    public Text plus, resultNow, resultNow2;
    public Press_Space_to_Fire pstf;
    public bool testWrong;
    public GameObject health1;
    /// <summary>
    /// life starts at 3 and is lowered by hit and wrongAns; ENDHE reads score and raises life on
    /// revive.
    /// </summary>
    public int life = 3, score;
    /// <summary>
    /// initscore and initlife are captured in Start so Default can tell that no answer was given.
    /// </summary>
    private int initscore, initlife, r = 3;
    private float a, b, c, d;
    private int expo, multiplicand, multiplier, minued, subtrahend, dividend, divisor;
    private float result;
    /// <summary>
    /// Static, so every GMHE instance shares the same three choices.
    /// </summary>
    private static float[] ch = new float[3];
    private int answer, cho, cho1, operation;
    private int money;
    private GameObject end;
    private string operatorStringpl, operatorStringsu, operatorStringmu, operatorStringdi;
    public TimeManager timeManager;
    public float sizeX = 100, sizeY = 40, offsetY = 40, offsetX = 40;
    private bool skipquestion;
    private Animation animations;

    [SerializeField]
    private Text factText, ch1, ch2, ch3, Life, Score;

    // Use this for initialization
    public void Start()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);

        // Integer Random.Range excludes the maximum, so a, b and c are 1 to 51 and d is 1 to 10,
        // giving d^2 up to 100.
        a = UnityEngine.Random.Range(1, 52);
        b = UnityEngine.Random.Range(1, 52);
        c = UnityEngine.Random.Range(1, 52);
        d = UnityEngine.Random.Range(1, 11);
        expo = 2;
        multiplicand = UnityEngine.Random.Range(2, 11);
        multiplier = UnityEngine.Random.Range(2, 11);
        // subtrahend stays below minued, and dividend is built as divisor times quotient so it
        // divides exactly, e.g. 7 x 4 = 28.
        minued = UnityEngine.Random.Range(1, 101);
        subtrahend = UnityEngine.Random.Range(1, minued);
        divisor = UnityEngine.Random.Range(2, 11);
        int quotient = UnityEngine.Random.Range(2, 11);
        dividend = divisor * quotient;
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();
        money = 25;
        initscore = score;
        initlife = life;
        // Offsets 1 to 9 added to the answer to make the two wrong choices.
        cho = UnityEngine.Random.Range(1, 10);
        cho1 = UnityEngine.Random.Range(1, 10);
        operatorStringpl = "+";
        operatorStringsu = "-";
        operatorStringmu = "*";
        operatorStringdi = "/";
        // Restarts the question timer on the same "_GM" object before the question appears.
        GameObject.Find("_GM").GetComponent<TimerHE>().Start();
        SetCurrentQuestion();
    }

    public static void ShuffleArray<T>(T[] arr)
    {
        for (int i = ch.Length - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i);
            float temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }

    private void SetCurrentQuestion()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().OnquestionLoad();
        // Range(1, 4) yields 1, 2 or 3, so the default case does not run.
        operation = UnityEngine.Random.Range(1, 4);
        Debug.Log("operation"+ operation);
        switch (operation)
        {
            case 1:
                // With d = 7 and a = 30, the three cases give 49, 79 and -19.
                result = Mathf.Pow(d, expo);
                factText.text = d.ToString() + "^" + expo + " = ?";
                break;

            case 2:
                result = a + Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";

                break;

            case 3:
                result = a - Mathf.Pow(d, expo); ;
                factText.text = a.ToString() + " " + operatorStringsu + " " + d.ToString() + "^" + expo + " = ?";
                break;
            default:
                break;
        }
        Debug.Log(result);
        // If both offsets are equal, ch[1] is pushed up by a and ch[2] follows it, e.g. result 49,
        // cho = cho1 = 3, a = 30 gives 52 and 52, which become 82 and 85.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        if (ch[1] == ch[2])
        {

            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;

        }
        GMHE.ShuffleArray(ch);
        int c1, c2, c3;

        // Redraws until c1, c2 and c3 are distinct, which gives a permutation of 0 to 2 mapping ch
        // onto the three buttons.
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
        }
        while (c1 == c2 || c2 == c3 || c3 == c1);



        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();


    }

    /// <summary>
    /// Grades the first button. The parsed int is compared with the float result, and exact
    /// equality works because every result is a whole number.
    /// </summary>
    public void Ch1()
    {
        // The button text must be a whole number; after half() blanks a choice, a press on the
        // empty text does nothing.
        if (!int.TryParse(ch1.text, out answer)) return;
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();
            // Score rises by 20 per correct answer; ENDHE compares it with its 300 target.
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {

            Debug.Log("Wrong");
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();


            // fire runs one second later. testWrong keeps Default from applying a second penalty,
            // and Health here runs with life unchanged.
            pstf.Invoke("fire", 1);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();

        }

        // Both paths close the question panel and hide the power-up buttons.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().Onquestionexit();
    }

    /// <summary>
    /// Same grading as Ch1 for the second button.
    /// </summary>
    public void Ch2()
    {
        if (!int.TryParse(ch2.text, out answer)) return;
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();
            Debug.Log(initscore);
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {
            Debug.Log("Wrong");

            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();

            pstf.Invoke("fire", 1);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();

            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();

        }

        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().Onquestionexit();
    }

    /// <summary>
    /// Same grading as Ch1 for the third button.
    /// </summary>
    public void Ch3()
    {
        if (!int.TryParse(ch3.text, out answer)) return;
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {
            Debug.Log("Wrong");

            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();

            pstf.Invoke("fire", 1);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();


            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }

        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().Onquestionexit();
    }

    /// <summary>
    /// Reacts to the current life value without changing it, so callers lower life first. At 2 and
    /// 1 it removes an icon, and at 1 it also shows health1. At 0 it passes control to
    /// ENDHE.retriesleft; at 3 it does nothing.
    /// </summary>
    public void Health()
    {
        end = GameObject.Find("_GM");

        if (life == 2)
        {
            Destroy(GameObject.Find("Life3"));
        }
        if (life == 1)
        {

            Destroy(GameObject.Find("Life2"));
            //For Health3
            if (!health1.activeSelf)
            {
                health1.SetActive(true);
            }
        }

        if (life == 0)
        {
            health1.SetActive(false);
            end.GetComponent<ENDHE>().retriesleft();
        }

    }

    /// <summary>
    /// Penalises an unanswered question only if score and life are unchanged since Start and
    /// neither a skip nor a wrong answer is pending; the skip flag is then cleared.
    /// </summary>
    public void Default()
    {
        if (initscore == score && (initlife == life) && !skipquestion && !testWrong)
        {
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();

            pstf.Invoke("fire", 1);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();

            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        skipquestion = false;
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().Onquestionexit();
    }

    /// <summary>
    /// Awards 25 experience and 13 coins. skipquestion stops Default from counting the skipped
    /// question as a miss.
    /// </summary>
    public void Skipquestion()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Skipped !";
        Invoke("correct", 1);
        plus.text = "+13";
        LevelSystem.AddCurrentExp(25);
        MoneySystem.AddMoney(13);
        skipquestion = true;
        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        answer = 0;
    }

    /// <summary>
    /// Blanks one of the two wrong choices at random when exactly one button holds the answer.
    /// int.Parse throws if a button is already blank or not a whole number.
    /// </summary>
    public void half()
    {
        int choice1 = int.Parse(ch1.text);
        int choice2 = int.Parse(ch2.text);
        int choice3 = int.Parse(ch3.text);
        if (choice1 == result && choice2 != result && choice3 != result)
        {
            // Range(1, 3) yields 1 or 2, so one of the two cases always runs.
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    ch2.text = string.Empty;
                    break;

                case 2:
                    ch3.text = string.Empty;
                    break;

                default:
                    break;
            }
        }
        else if (choice1 != result && choice2 == result && choice3 != result)
        {
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    ch1.text = string.Empty;
                    break;

                case 2:
                    ch3.text = string.Empty;
                    break;

                default:
                    break;
            }
        }
        else if (choice1 != result && choice2 != result && choice3 == result)
        {
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    ch1.text = string.Empty;
                    break;

                case 2:
                    ch2.text = string.Empty;
                    break;

                default:
                    break;
            }
        }
        else
        {

        }
    }

    /// <summary>
    /// A collision costs 5 coins, or all coins if fewer, e.g. 3 coins shows "-3"; with no coins it
    /// costs a life and runs Health.
    /// </summary>
    public void hit()
    {
        if (MoneySystem.GetMoney() >= 5)
        {

            MoneySystem.AddMoney(-5);
            plus.text = "-5";
            
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1);
        }
        else if (MoneySystem.GetMoney() < 5 && MoneySystem.GetMoney() > 0)
        {
            int coins = MoneySystem.GetMoney();
            MoneySystem.AddMoney(-coins);
            plus.text = "-" + coins;
           
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1);
        }
        else
        {
            life = life - 1;
            Health();
        }
    }

    /// <summary>
    /// Restarts the generator, shows the "Correct !" banner and grants 50 experience in either
    /// case; only case 1 plays the Goofy animation.
    /// </summary>
    private void RandomCorrectAnim()
    {

        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();


        int animChoice = UnityEngine.Random.Range(1, 3);
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;
        Invoke("correct", 1);
        plus.text = "+25";

        switch (animChoice)
        {

            //MonkeyAnimationController
            case 1:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
                LevelSystem.AddCurrentExp(50);
                break;


            case 2:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
                LevelSystem.AddCurrentExp(50);
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Lowers life, plays Hit while lives remain or the falling animation at zero, then runs
    /// Health. It clears pstf and testWrong and shows the "Wrong !" banner.
    /// </summary>
    public void wrongAns()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        life = life - 1;
        if (life > 0)
        {
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();

        }
        else
        {
            GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", true);
        }

        Health();
        pstf.clear();
        testWrong = false;
        resultNow.text = "Wrong !";
        resultNow2.text = resultNow.text;
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        Invoke("correct", 1);

    }
    /// <summary>
    /// Sets both animator counters back to 0; it is invoked one second after each banner to hide
    /// it.
    /// </summary>
    public void correct()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);

    }

}
