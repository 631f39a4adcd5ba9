/*
 * Builds arithmetic questions with three answer buttons and tracks score, lives, coins and
 * experience for the GMCE game mode. Start draws the random operands and calls SetCurrentQuestion.
 * That method picks one of 21 expression forms, computes the answer as a float, and spreads it
 * across the buttons together with two higher wrong values. Ch1 to Ch3 parse the pressed button's
 * text and compare it with result. A right answer adds score, coins and experience; a wrong one
 * schedules pstf's fire and refreshes Health. Lives are lowered only in hit and wrongAns. When
 * they reach zero, Health passes control to ENDCE.retriesleft.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMCE : MonoBehaviour
{

    public GameObject Anim;
    public GameObject Anim2;
    public Text plus;
    public Text resultNow;
    public Text resultNow2;
    public Press_Space_to_Fire pstf;
    public bool testWrong;
    [SerializeField] Text factText, ch1, ch2, ch3;
    /// <summary>
    /// Static, so every GMCE instance shares it. SetCurrentQuestion fills it with the answer and
    /// two wrong values, and ShuffleArray reorders it.
    /// </summary>
    static float[] ch = new float[3];
    /// <summary>
    /// Starts at 3. Health maps 2, 1 and 0 to removing life icons or starting the revive flow.
    /// </summary>
    public int life = 3;
    public GameObject health1;
    [SerializeField]
    Text Life;
    public int score;
    /// <summary>
    /// Snapshots taken in Start. Default compares against them to tell whether anything happened
    /// during the question.
    /// </summary>
    int initscore, initlife;
    [SerializeField]
    Text Score;
    private float a, b, c, d;
    private int multiplicand, multiplier, minued, subtrahend, dividend, divisor, answer, cho, cho1, operation, money, expo;
    private float result;
    private int r = 3;
    GameObject end;
    string operatorStringpl, operatorStringsu, operatorStringmu, operatorStringdi, operatorString;
    bool skipquestion;
    public TimeManager timeManager;
    public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;
    Animation animations;
    // Start is called before the first frame update
    public void Start()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
        // The int overload of Random.Range excludes the upper bound, so a, b and c are 1 to 51, d
        // is 1 to 5 and expo is 2 or 3. The largest power is 5^3 = 125.
        a = Random.Range(1, 52);
        b = Random.Range(1, 52);
        c = Random.Range(1, 52);
        d = Random.Range(1, 6);
        expo = Random.Range(2, 4);

        multiplicand = Random.Range(2, 11);
        multiplier = Random.Range(2, 11);

        minued = Random.Range(1, 101);
        // subtrahend runs from 1 to minued - 1, so minued - subtrahend is at least 1. If minued is
        // 1, Range(1, 1) returns 1 and the difference is 0.
        subtrahend = Random.Range(1, minued);

        divisor = Random.Range(2, 11);
        int quotient = Random.Range(2, 11);
        // Built as a product so it divides evenly, e.g. 4 * 7 = 28 and 28 / 4 = 7.
        dividend = divisor * quotient;
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();

        // Coin reward for a right answer. Skipquestion pays half of it, 20.
        money = 40;


        operatorStringpl = "+";
        operatorStringsu = "-";
        operatorStringmu = "*";
        operatorStringdi = "/";
        initscore = this.score;
        initlife = this.life;
        // Offsets of the two wrong choices above the answer, each 1 to 9.
        cho = Random.Range(1, 10);
        cho1 = Random.Range(1, 10);
        GameObject.Find("_GM").GetComponent<TimerCE>().Start();
        SetCurrentQuestion();
    }
    /// <summary>
    /// Works directly on the static ch array, from the last slot down. j is drawn from 0 to i - 1,
    /// so each slot swaps with an earlier one. With three entries, slot 2 swaps with 0 or 1, then
    /// slot 1 swaps with 0.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr)
    {
        int i, j;
        for (i = (ch.Length - 1); i > 0; i--)
        {
            j = Random.Range(0, i);
            float temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }

    private void SetCurrentQuestion()
    {
        // Each new question tells the falling-object generator and MoneyHandlingCE, and makes the
        // panel usable again.
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();  //monkey thinking hook
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;//makes the question panel interactable
        animations.Play("Fadein");//fades in animation

        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().OnquestionLoad();
        // 1 to 21 covers every case, so the default branch does not run and result keeps its last
        // value only if the range changes.
        operation = Random.Range(1, 22);
        Debug.Log("operation" + operation);
        switch (operation)
        {
            case 1:
                result = a + b + c;
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + c.ToString() + " = ?";
                break;

            case 2:
                result = a + minued - subtrahend;
                factText.text = (a).ToString() + " " + operatorStringpl + " " + (minued).ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + " = ?";
                break;

            case 3:
                result = minued - subtrahend + c;
                factText.text = minued.ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + " " + operatorStringpl + " " + (c).ToString() + "  = ?";
                break;

            case 4:
                result = minued - subtrahend + c;
                factText.text = "(" + (minued).ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + ") " + operatorStringpl + " " + (c).ToString() + "  = ?";
                break;

            case 5:
                result = (a) + (minued - subtrahend);
                factText.text = (a).ToString() + " " + operatorStringpl + " (" + minued.ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + ") = ?";
                break;

            case 6:
                // result follows operator precedence, matching the unbracketed text: a = 3, b = 4,
                // multiplier = 5 gives 3 + 20 = 23.
                result = a + b * multiplier;
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringmu + " " + (multiplier).ToString() + " = ?";
                break;

            //multiplication
            case 7:
                result = multiplicand * a + b;
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " " + (a).ToString() + " " + operatorStringpl + " " + b.ToString() + "  = ?";
                break;

            case 8:
                // Can be negative, e.g. 10 - 9 * 5 = -35. The wrong choices are still built by
                // adding offsets to it.
                result = minued - (subtrahend * multiplier);
                factText.text = minued.ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + " " + operatorStringmu + " " + (multiplier).ToString() + " = ?";
                break;

            case 9:
                result = (multiplicand * minued) - subtrahend;
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " " + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + "  = ?";
                break;

            //multiplication with grouping symbols
            case 10:
                result = (a + b) * multiplier;
                factText.text = "(" + (a).ToString() + " " + operatorStringpl + " " + (b).ToString() + ") " + operatorStringmu + " " + (multiplier).ToString() + " = ?";
                break;

            case 11:
                result = multiplicand * (a + b);
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " (" + (a).ToString() + " " + operatorStringpl + " " + (b).ToString() + " ) = ?";
                break;

            case 12:
                result = (minued - subtrahend) * multiplier;
                factText.text = "(" + (minued).ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + ") " + operatorStringmu + " " + (multiplier).ToString() + " = ?";
                break;

            case 13:
                result = multiplicand * (minued - subtrahend);
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " (" + (minued).ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + " ) = ?";
                break;

            ///with exponents
            case 14:
                // Mathf.Pow on whole operands gives whole floats here, e.g. d = 5, expo = 3 adds
                // 125.
                result = Mathf.Pow(d, expo) + (b) + c;
                factText.text = (d).ToString() + "^" + (expo).ToString() + " " + operatorStringpl + " " + (b).ToString() + " " + operatorStringpl + " " + c.ToString() + " = ?";
                break;

            case 15:
                result = Mathf.Pow(d, expo) + minued - subtrahend;
                factText.text = (d).ToString() + "^" + (expo).ToString() + " " + operatorStringpl + " " + minued.ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + " = ?";
                break;

            case 16:
                result = (minued - subtrahend) + Mathf.Pow(d, expo);
                factText.text = (minued).ToString() + " " + operatorStringsu + " " + (subtrahend).ToString() + " " + operatorStringpl + " " + (d).ToString() + "^" + (expo).ToString() + " = ?";
                break;

            case 17:
                result = Mathf.Pow(d, expo);
                factText.text = (d).ToString() + "^" + (expo).ToString() + " = ?";
                break;

            case 18:
                result = (a) + Mathf.Pow(d, expo);
                factText.text = (a).ToString() + " " + operatorStringpl + " " + (d).ToString() + "^" + (expo).ToString() + " = ?";
                break;

            case 19:
                // Can go below zero: a = 1, d = 5, expo = 3 gives 1 - 125 = -124.
                result = (a) - Mathf.Pow(d, expo);
                factText.text = (a).ToString() + " " + operatorStringsu + " " + (d).ToString() + "^" + (expo).ToString() + " = ?";
                break;

            case 20:
                result = (a) + (b) - Mathf.Pow(d, expo);
                factText.text = (a).ToString() + " " + operatorStringpl + " " + (b).ToString() + " " + operatorStringsu + " " + (d).ToString() + "^" + (expo).ToString() + " = ?";
                break;

            case 21:
                result = (a) + (b) + Mathf.Pow(d, expo);
                factText.text = (a).ToString() + " " + operatorStringpl + " " + (b).ToString() + " " + operatorStringpl + " " + (d).ToString() + "^" + (expo).ToString() + " = ?";
                break;
            default:
                break;
        }

        Debug.Log(result);

        // Wrong choices sit above the answer by cho and cho1. With result 23, cho 4 and cho1 7,
        // the values are 23, 27 and 30.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // Equal offsets would show two identical wrong choices. Adding a to one of them and putting
        // the other cho1 above it makes them differ, because cho1 is at least 1.
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }
        ShuffleArray(ch);
        int c1, c2, c3;
        // Draws indices until c1, c2 and c3 form a permutation of 0 to 2, so each button shows a
        // different choice.
        do
        {
            c1 = Random.Range(0, 3);
            c2 = Random.Range(0, 3);
            c3 = Random.Range(0, 3);
            if (c1 == c2 || c2 == c3 || c3 == c1)
            {
                c1 = Random.Range(0, 3);
                c2 = Random.Range(0, 3);
                c3 = Random.Range(0, 3);
                continue;
            }
            else
            {
                break;
            }


        } while (c1 == c2 || c2 == c3 || c3 == c1);
        // A whole float prints without a decimal point, so Ch1 to Ch3 can parse the text back as
        // int.
        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();


    }

    public void Ch1()
    {
        // Returns without any effect when the text is not an integer, such as a button that half
        // has emptied.
        if (!int.TryParse(ch1.text, out answer)) return;
        // The int answer is widened to float for the comparison; whole values compare exactly.
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();
            score = score + 20;// score based on difficulty         
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = "" + score + "";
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
            // testWrong stays true until wrongAns clears it, which keeps Default from also
            // charging the timeout penalty.
            pstf.Invoke("fire", 1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            // Health only updates icons and the revive flow for the current life count. This
            // branch does not lower life itself.
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        // Both outcomes lock the question panel and tell MoneyHandlingCE the question has ended.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().Onquestionexit();
    }
    /// <summary>
    /// Same flow as Ch1, for the second button.
    /// </summary>
    public void Ch2()
    {
        if (!int.TryParse(ch2.text, out answer)) return;
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();

            Debug.Log(initscore);

            score = score + 20;// score based on difficulty         
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = "" + score + "";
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
            pstf.Invoke("fire", 1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().Onquestionexit();
    }

    /// <summary>
    /// Same flow as Ch1, for the third button.
    /// </summary>
    public void Ch3()
    {
        if (!int.TryParse(ch3.text, out answer)) return;
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();

            score = score + 20;// score based on difficulty         
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = "" + score + "";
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
            pstf.Invoke("fire", 1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().Onquestionexit();
    }
    /// <summary>
    /// Acts on life as its callers left it. At 2 it destroys Life3. At 1 it destroys Life2 and
    /// shows health1. At 0 it hides health1, and ENDCE either offers a paid revive or ends the
    /// round. A life of 3 changes nothing.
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
            if (!health1.activeSelf)
            {
                health1.SetActive(true);
            }
        }
        if (life == 0)
        {
            health1.SetActive(false);
            (end.GetComponent<ENDCE>()).retriesleft();
        }
    }
    /// <summary>
    /// Charges the unanswered-question penalty only when score and life still equal their Start
    /// values and no skip or wrong pick is pending. In every case it clears the skip flag and
    /// closes the question.
    /// </summary>
    public void Default()
    {
        if (initscore == this.score && initlife == this.life && skipquestion == false && testWrong == false)
        {
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke("fire", 1f);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        skipquestion = false;
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().Onquestionexit();
    }
    /// <summary>
    /// Rewards a skip with 32 experience and half the coin reward (40 / 2 = 20). It sets
    /// skipquestion so the next Default does not charge a penalty.
    /// </summary>
    public void Skipquestion()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Skipped !";
        Invoke("correct", 1f);
        plus.text = "+20";
        LevelSystem.AddCurrentExp(32);
        MoneySystem.AddMoney(money / 2);
        skipquestion = true;
        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        answer = 0;
    }
    /// <summary>
    /// Blanks one of the two wrong buttons; Range(1, 3) yields 1 or 2 to pick which. If the answer
    /// appears on no button or on more than one, nothing is blanked. int.Parse needs all three
    /// buttons to hold numbers.
    /// </summary>
    public void half()
    {
        int choice1 = int.Parse(ch1.text);
        int choice2 = int.Parse(ch2.text);
        int choice3 = int.Parse(ch3.text);

        if (choice1 == result && choice2 != result && choice3 != result)
        {
            switch (Random.Range(1, 3))//random 1 of the 2 to erase
            {
                case 1:
                    ch2.text = string.Empty;
                    break;
                case 2:
                    ch3.text = string.Empty;
                    break;
            }
        }
        else if (choice1 != result && choice2 == result && choice3 != result)
        {
            switch (Random.Range(1, 3))//random 1 of the 2 to erase
            {
                case 1:
                    ch1.text = string.Empty;
                    break;
                case 2:
                    ch3.text = string.Empty;
                    break;
            }
        }
        else if (choice1 != result && choice2 != result && choice3 == result)
        {
            switch (Random.Range(1, 3))//random 1 of the 2 to erase
            {
                case 1:
                    ch1.text = string.Empty;
                    break;
                case 2:
                    ch2.text = string.Empty;
                    break;
            }
        }
    }

    /// <summary>
    /// Costs up to 5 coins: with 3 coins it takes all 3 and shows -3. With no coins it costs a life
    /// and runs Health instead.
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
            int coins = MoneySystem.GetMoney();
            MoneySystem.AddMoney(-coins);
            plus.text = "-" + coins.ToString();
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1f);
        }
        else
        {
            life -= 1;
            Health();
        }
    }

    void RandomCorrectAnim()
    {
        // animChoice is 1 or 2. Both add 65 experience; only 1 plays the Goofy animation.
        int animChoice = Random.Range(1, 3);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart(); //resumes new random falling object
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;
        Invoke("correct", 1f);
        plus.text = "+40";
        switch (animChoice)
        {
            case 1:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();//special monkey anim
                LevelSystem.AddCurrentExp(65);
                break;

            case 2:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();//default monkeyanimvcontrollerscript
                LevelSystem.AddCurrentExp(65);
                break;
        }

    }

    /// <summary>
    /// The path that takes a life for a wrong answer. It plays Hit while lives remain, or sets
    /// IsFalling at zero, before Health starts the revive flow. Clearing testWrong lets Default
    /// charge its timeout penalty again.
    /// </summary>
    public void wrongAns()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        life -= 1;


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
        Invoke("correct", 1f);

    }
    /// <summary>
    /// Returns both animators to idle. The result and coin popups schedule this with Invoke one
    /// second after they are shown.
    /// </summary>
    public void correct()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
    }

}
