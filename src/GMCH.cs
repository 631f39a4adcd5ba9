/*
 * Runs the multiple-choice arithmetic quiz. Start rolls new operands and calls SetCurrentQuestion,
 * which picks one of 22 expression templates, computes the float result, builds two distractors
 * and writes the three shuffled values to the answer labels. Ch1, Ch2 and Ch3 compare the clicked
 * label with result, then either add score, coins and experience or play the failure effects. Life
 * is lowered only in hit and wrongAns, and Health turns the new count into HUD changes. Default
 * uses the score and life captured at Start, plus the skipquestion and testWrong flags, to tell
 * whether a question ended untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMCH : MonoBehaviour
{
    public GameObject Anim;
    public GameObject Anim2;
    [SerializeField] private Text factText;
    [SerializeField] private Text ch1;
    [SerializeField] private Text ch2;
    [SerializeField] private Text ch3;
    public Text plus;
    public Text resultNow;
    public Text resultNow2;
    public Press_Space_to_Fire pstf;
    /// <summary>
    /// Set by a wrong choice and cleared again in wrongAns; while it is true, Default does not
    /// charge the question as missed.
    /// </summary>
    public bool testWrong;
    /// <summary>
    /// Lives left. Health reacts to 2, 1 and 0, so the starting value 3 needs no icon change.
    /// </summary>
    public int life = 3;
    private int r = 3;
    public GameObject health1;
    public int score;
    /// <summary>
    /// Static, so every GMCH instance shares one set of three choice values. Index 0 holds the
    /// answer until the shuffle reorders it.
    /// </summary>
    private static float[] ch = new float[3];

    /// <summary>
    /// Score and life as of the latest Start. Default compares against these to see whether
    /// anything happened during the current question.
    /// </summary>
    private int initscore;
    private int initlife;

    private float a;
    private float b;
    private float c;
    private float d;
    private int multiplicand;
    private int multiplier;
    private int minued;
    private int subtrahend;
    private int dividend;
    private int divisor;
    private float result;
    /// <summary>
    /// Holds the parsed label of the clicked button. The int is widened to float for the ==
    /// comparison with result.
    /// </summary>
    private int answer;
    private int cho;
    private int cho1;
    private int operation;
    /// <summary>
    /// Coins per correct answer. Start sets it to 50, and a skip pays half of it.
    /// </summary>
    private int money;
    private int expo;
    private GameObject end;

    private string operatorStringpl;
    private string operatorStringsu;
    private string operatorStringmu;
    private string operatorStringdi;
    private string operatorString;
    /// <summary>
    /// Set by Skipquestion so that Default does not treat a skipped question as missed; Default
    /// clears it afterwards.
    /// </summary>
    private bool skipquestion;
    [SerializeField] private Text Life;
    [SerializeField] private Text Score;

    public TimeManager timeManager;

    //FORBUTTON HEIGHT & WIDTH
    public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;

    /// <summary>
    /// The Animation on the Question Generator object, looked up in Start. SetCurrentQuestion and
    /// the answer handlers play its Fadein and Fadeout clips, so Start must have run before them.
    /// </summary>
    private Animation animations;
    /// <summary>
    /// Can run more than once: besides Unity's own call, SlowdownCH calls it on each trigger
    /// collision. Each call rerolls every operand, resets the Default baselines, restarts the timer
    /// and loads a new question.
    /// </summary>
    public void Start()
    {
        // Resets both Animator integers to 0, the same idle state that correct() restores.
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);

        // The integer overload of Random.Range excludes its upper bound, so a, b and c fall in
        // 1..51, d in 1..10, and expo is 2 or 3.
        a = Random.Range(1, 52);
        b = Random.Range(1, 52);
        c = Random.Range(1, 52);
        d = Random.Range(1, 11);
        expo = Random.Range(2, 4);

        // Both factors fall in 2..10.
        multiplicand = Random.Range(2, 11);
        multiplier = Random.Range(2, 11);

        minued = Random.Range(1, 101);
        // The exclusive upper bound keeps subtrahend below minued whenever minued is above 1. For
        // example, minued 40 gives a subtrahend of 1..39, so minued - subtrahend stays positive.
        subtrahend = Random.Range(1, minued);

        divisor = Random.Range(2, 11);
        int quotient = Random.Range(2, 11);
        dividend = divisor * quotient;

        animations = GameObject.Find("Question Generator").GetComponent<Animation>();

        money = 50;

        operatorStringpl = "+";
        operatorStringsu = "-";
        operatorStringmu = "*";
        operatorStringdi = "/";
        // Captured on every Start, so Default measures changes since the current question began
        // rather than since the scene loaded.
        initscore = score;
        initlife = life;
        // Distractor offsets in 1..9, added to result once the template has run.
        cho = Random.Range(1, 10);
        cho1 = Random.Range(1, 10);


        // Restarts the TimerCH on _GM before the new question is shown.
        GameObject.Find("_GM").GetComponent<TimerCH>().Start();
        SetCurrentQuestion();
    }
    public static void ShuffleArray<T>(T[] arr) //Template Function
    { //Shuffles an array choices
        for (int i = ch.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i);
            float temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }
    /// <summary>
    /// Shows a question. It notifies the monkey's RandomObjectGenerator, enables and fades in the
    /// panel, and lets MoneyHandlingCH show the power-up buttons that still have uses. It then
    /// fills factText, result and the three answer labels.
    /// </summary>
    private void SetCurrentQuestion()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().OnquestionLoad();
        // The exclusive bound gives 1..22, one value per case below, so the default branch is not
        // reached.
        operation = Random.Range(1, 23);
        Debug.Log("operation" + operation);
        switch (operation)
        {
            case 1:
                result = (a + b + c);
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + c.ToString() + " = ?";
                break;
            case 2:
                result = (a + minued - subtrahend);
                factText.text = a.ToString() + " " + operatorStringpl + " " + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " = ?";
                break;
            case 3:
                result = (minued - subtrahend + c);
                factText.text = minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " " + operatorStringpl + " " + c.ToString() + "  = ?";
                break;
            case 4:
                result = (minued - subtrahend + c);
                factText.text = "(" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + ") " + operatorStringpl + " " + c.ToString() + "  = ?";
                break;
            case 5:
                result = a + (minued - subtrahend);
                factText.text = a.ToString() + " " + operatorStringpl + " (" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + ") = ?";
                break;
            case 6:
                // The displayed text has no brackets here, but result applies the multiplication
                // first as usual precedence does. For example, 5 + 3 * 4 gives 17.
                result = a + (b * multiplier);
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 7:
                result = multiplicand * a + b;
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " " + a.ToString() + " " + operatorStringpl + " " + b.ToString() + "  = ?";
                break;
            case 8:
                // Can go negative; for example, 10 - 9 * 10 = -80. int.TryParse accepts the minus
                // sign when the label is read back.
                result = minued - (subtrahend * multiplier);
                factText.text = minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 9:
                result = multiplicand * minued - subtrahend;
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " " + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + "  = ?";
                break;
            case 10:
                result = (a + b) * multiplier;
                factText.text = "(" + a.ToString() + " " + operatorStringpl + " " + b.ToString() + ") " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 11:
                result = multiplicand * (a + b);
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " (" + a.ToString() + " " + operatorStringpl + " " + b.ToString() + " ) = ?";
                break;
            case 12:
                result = (minued - subtrahend) * multiplier;
                factText.text = "(" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + ") " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 13:
                result = multiplicand * (minued - subtrahend);
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " (" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " ) = ?";
                break;
            case 14:
                // With d up to 10 and expo up to 3, d^expo reaches at most 10^3 = 1000.
                result = Mathf.Pow(d, expo) + b + c;
                factText.text = d.ToString() + "^" + expo + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + c.ToString() + " = ?";
                break;
            case 15:
                result = Mathf.Pow(d, expo) + minued - subtrahend;
                factText.text = d.ToString() + "^" + expo + " " + operatorStringpl + " " + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " = ?";
                break;
            case 16:
                result = minued - subtrahend + Mathf.Pow(d, expo);
                factText.text = minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 17:
                result = Mathf.Pow(d, expo);
                factText.text = d.ToString() + "^" + expo + " = ?";
                break;
            case 18:
                result = a + Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 19:
                // Often negative; for example, 5 - 10^3 = -995.
                result = a - Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringsu + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 20:
                result = a + b - Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringsu + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 21:
                result = a + b + Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 22:
                // The largest template: (100 - 1 + 1000) * 10 = 10990.
                result = (minued - subtrahend + Mathf.Pow(d, expo)) * multiplier;
                factText.text = "((" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + ") " + operatorStringpl + " " + d.ToString() + "^" + expo + ") " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;

            default:
                break;
        }
        Debug.Log(result);
        // Slot 0 gets the answer, and slots 1 and 2 sit 1..9 above it. For example, result 20 with
        // cho 3 and cho1 7 gives 20, 23 and 27.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // If cho equals cho1 the distractors would match. For example, result 30 with both offsets
        // 4 becomes 34 + a and 38 + a.
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;

        }
        // Reorders the shared ch array in place. The label mapping below then draws its own random
        // order on top of this.
        ShuffleArray(ch);
        // The loop draws until c1, c2 and c3 are distinct. That gives a random permutation of
        // 0..2, so each choice value lands on exactly one label.
        int c1, c2, c3;
        //random answers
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
            }
            else
            {
                //do nothing
            }
        } while (c1 == c2 || c2 == c3 || c3 == c1);
        // These whole-number floats print without a decimal point, so int.TryParse in the Ch
        // handlers can read the labels back.
        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();
    }
    /// <summary>
    /// Handler for the first answer button; Ch2 and Ch3 repeat the same flow for their own labels.
    /// </summary>
    public void Ch1()
    {
        // A label blanked by half() fails TryParse. The click is then ignored, and the question
        // stays open.
        if (!int.TryParse(ch1.text, out answer)) return;
        if (answer == result)
        {
            Debug.Log("Correct");
            correct();
            // Raising score also moves it away from initscore, so a later Default call skips its
            // failure branch.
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
            // Calls fire on the Press_Space_to_Fire component after one second. Life is not
            // lowered here; only hit and wrongAns lower it.
            pstf.Invoke("fire", 1.0f);
            testWrong=true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            // Health runs with life unchanged at this point.
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        // Runs for both outcomes: the panel stops taking input, and the power-up buttons are
        // hidden.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().Onquestionexit();
    }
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
            pstf.Invoke("fire", 1.0f);
            
            testWrong=true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().Onquestionexit();
    }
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
            pstf.Invoke("fire", 1.0f);
            testWrong=true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().Onquestionexit();
    }
    /// <summary>
    /// Maps the current life count to the HUD and expects callers to have lowered life first. At 2
    /// it removes the Life3 object; at 1 it removes Life2 and shows health1; at 0 it hides health1
    /// and calls ENDCH.retriesleft. At 3 or below 0 nothing changes.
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
            if(!health1.activeSelf)
            {
                health1.SetActive(true);
            }
        }
        if (life == 0)
        {
            health1.SetActive(false);
            end.GetComponent<ENDCH>().retriesleft();
        }

    }
    /// <summary>
    /// Ends a question. If score and life still match their Start values and neither a skip nor a
    /// wrong answer was recorded, it runs the same failure effects as a wrong choice.
    /// </summary>
    public void Default()
    {
        if (initscore == score && initlife == life && !skipquestion && !testWrong) //if nothing happen with question, wrong ans use it
        {
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke("fire", 1.0f);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();

        }

        // Clears only the skip flag; testWrong is left for wrongAns to clear.
        skipquestion = false;
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().Onquestionexit();
    }
    /// <summary>
    /// Closes the question as skipped: it shows "Skipped !", adds 37 experience and pays half the
    /// coin reward, 50 / 2 = 25, which matches the +25 label.
    /// </summary>
    public void Skipquestion() //powerup normal skip
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Skipped !";
        Invoke("correct", 1f);
        plus.text = "+25";
        LevelSystem.AddCurrentExp(37);
        MoneySystem.AddMoney(money / 2);
        //If question not solve, use this
        skipquestion = true;
        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        answer = 0;
    }
    /// <summary>
    /// Blanks one of the two wrong labels at random and leaves the correct one. int.Parse needs all
    /// three labels to hold integers and throws a FormatException on a blank one.
    /// </summary>
    public void half() //powerup to 50/100
    {
        int choice1 = int.Parse(ch1.text);
        int choice2 = int.Parse(ch2.text);
        int choice3 = int.Parse(ch3.text);
        if (choice1 == result && choice2 != result && choice3 != result)
        {
            // Random.Range(1, 3) yields 1 or 2, so default does not run. If no single label
            // matches result, none of the three branches clears anything.
            switch (Random.Range(1, 3))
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
        else
        if (choice1 != result && choice2 == result && choice3 != result)
        {
            switch (Random.Range(1, 3))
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
        else
        if (choice1 != result && choice2 != result && choice3 == result)
        {
            switch (Random.Range(1, 3))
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
    }
    /// <summary>
    /// Charges 5 coins per obstacle while the player has at least 5. With 1..4 left it takes them
    /// all; for example, 3 coins shows -3. Only at 0 coins or fewer does it cost a life.
    /// </summary>
    public void hit() //When get collider on the road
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
            plus.text = "-" + coins;
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1f);
        }
        else
        {
            // Life is lowered before Health so the HUD reflects the new count.
            life = life - 1;
            Health();
        }
    }
    /// <summary>
    /// Plays the correct-answer banner and adds 75 experience. The +50 label matches the coin
    /// reward added in the Ch handlers.
    /// </summary>
    private void RandomCorrectAnim() //Add exp to player when correct
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // animChoice is 1 or 2. Both give 75 experience, and only case 1 plays the Goofy
        // animation.
        int animChoice = Random.Range(1, 3);
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;
        // Resets both Animator integers after one second. Invoke finds correct by its name, so
        // renaming that method would break every such call.
        Invoke("correct", 1f);
        plus.text = "+50";
        switch (animChoice)
        {
            case 1:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
                LevelSystem.AddCurrentExp(75);
                break;
            case 2:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
                LevelSystem.AddCurrentExp(75);
                break;
        }
    }
    /// <summary>
    /// Applies the cost of a wrong answer. Life drops by one, the monkey plays Hit while lives
    /// remain or starts falling at 0, Health updates the HUD, and testWrong is cleared for the next
    /// question.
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
        testWrong=false;
        resultNow.text = "Wrong !";
        resultNow2.text = resultNow.text;
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        Invoke("correct", 1f);
    }
    /// <summary>
    /// Returns both Animators to their idle value 0. It runs through Invoke one second after each
    /// banner is raised.
    /// </summary>
    public void correct()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
    }
}
