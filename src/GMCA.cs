/*
 * Runs one arithmetic quiz round at a time. Start rolls fresh operands, saves a score and life
 * baseline, restarts TimerCA and calls SetCurrentQuestion, which picks one of 22 expression
 * shapes, computes result, writes the question and puts result plus two offset distractors on
 * three buttons. Ch1, Ch2 and Ch3 compare the pressed button with result and take a reward path or
 * a penalty path; after a wrong press the life loss waits for wrongAns, and Default penalises a
 * round left unanswered. Several paths call correct one second later to reset the two Animator
 * integers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class GMCA : MonoBehaviour
{
    [SerializeField]
    private Text factText;

    [SerializeField]
    private Text ch1;

    [SerializeField]
    private Text ch2;

    [SerializeField]
    private Text ch3;

    public GameObject Anim;

    public GameObject Anim2;

    public Text plus;

    public Text resultNow;

    public Text resultNow2;

    public Press_Space_to_Fire pstf;

    /// <summary>
    /// Static, so every GMCA instance shares the same three choices; slot 0 holds the correct
    /// result until ShuffleArray reorders it.
    /// </summary>
    static float[] ch = new float[3];
    /// <summary>
    /// Set by a wrong button press and cleared by wrongAns; while true, Default does not apply a
    /// second penalty.
    /// </summary>
    public bool testWrong = false;

    /// <summary>
    /// Lives left; Health reads this value to remove Life3 at 2 and Life2 at 1, and to end the run
    /// at 0.
    /// </summary>
    public int life = 3;
    private int r = 3;

    public GameObject health1;

    public int score;
    /// <summary>
    /// Score and life captured in Start; Default treats an unchanged pair as a round with no
    /// answer.
    /// </summary>
    private int initscore;
    private int initlife;

    public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;

    private float a, b, c, d;

    private int multiplicand, multiplier, minued, subtrahend, dividend, divisor;

    private float result;

    private int answer;

    /// <summary>
    /// Distractor offsets added to result, each 1..9, drawn again in each Start.
    /// </summary>
    private int cho, cho1;

    private int operation;

    /// <summary>
    /// Coins paid for a correct answer; set to 45 in Start, matching the "+45" label in
    /// RandomCorrectAnim.
    /// </summary>
    private int money;

    private int expo;

    private GameObject end;


    private string operatorStringpl = "+", operatorStringsu = "-", operatorStringmu = "*", operatorStringdi = "/", operatorString;

    [SerializeField]
    private Text Life;

    [SerializeField]
    private Text Score;

    [SerializeField]
    public TimeManager timeManager;

    private Animation animations;

    /// <summary>
    /// Set by Skipquestion so the next Default call skips its penalty; Default clears it again.
    /// </summary>
    private bool skipquestion = false;
    // Start is called before the first frame update
    public void Start()
    {
        // Resets both Animator integers to 0, the same state correct() restores, before a new
        // round begins.
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);

        ///////////////////////////////////////////////////////////////////////////////////////变量
        a = UnityEngine.Random.Range(1, 52);
        // Random.Range with int arguments excludes the upper bound, so a, b and c are whole
        // numbers 1..51 stored as floats, and d below is 1..5.
        b = UnityEngine.Random.Range(1, 52);
        c = UnityEngine.Random.Range(1, 52);
        d = UnityEngine.Random.Range(1, 6);
        // Exponent 2 or 3; with d at most 5, powers stay at or below 125 and are exact in float.
        expo = UnityEngine.Random.Range(2, 4);

        // multiplicand, multiplier and divisor are 2..10 and minued is 1..100.
        multiplicand = UnityEngine.Random.Range(2, 11);
        multiplier = UnityEngine.Random.Range(2, 11);
        minued = UnityEngine.Random.Range(1, 101);
        // subtrahend lies in 1..minued-1, so minued - subtrahend is at least 1; when minued is 1,
        // Range(1, 1) returns 1 and the difference is 0.
        subtrahend = UnityEngine.Random.Range(1, minued);
        divisor = UnityEngine.Random.Range(2, 11);
        int quotient = UnityEngine.Random.Range(2, 11);
        // The dividend is built as divisor * quotient so it always divides evenly. For example,
        // divisor 4 and quotient 7 give 28 / 4 = 7.
        dividend = divisor * quotient;

        // The Animation on Question Generator plays Fadein when a question loads and Fadeout when
        // it ends.
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();

        money = 45;

        //////////////////////////////////////////operator///////////////////////////////////////
        operatorStringpl = "+";
        operatorStringsu = "-";
        operatorStringmu = "*";
        operatorStringdi = "/";

        // Baseline for Default, taken after earlier rounds have changed score and life, so only
        // this round's outcome counts.
        initscore = score;
        initlife = life;

        cho = UnityEngine.Random.Range(1, 10);
        cho1 = UnityEngine.Random.Range(1, 10);

        // SlowdownCA calls this Start on each trigger collision, so TimerCA and the question are
        // set up again for every round.
        GameObject.Find("_GM").GetComponent<TimerCA>().Start();
        SetCurrentQuestion();

    }

    /// <summary>
    /// Shuffles the static ch array in place, walking i from the last index down to 1 and swapping
    /// slot i with a random slot j.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr)
    {
        for (int i = ch.Length - 1; i > 0; i--)
        {
            // The int Range excludes i, so j is in 0..i-1 and every step moves slot i; with three
            // slots, i=2 swaps with 0 or 1, then i=1 swaps with 0.
            int j = UnityEngine.Random.Range(0, i);

            float temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }
    /// <summary>
    /// Builds a question from the operands rolled in Start, so it must run after Start; it also
    /// tells the monkey generator and MoneyHandlingCA that a question is showing and makes the
    /// buttons clickable.
    /// </summary>
    void SetCurrentQuestion()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;

        animations.Play("Fadein");

        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().OnquestionLoad();
        //////////////////////////////////////////result////////////////////////////////////////////
        operation = UnityEngine.Random.Range(1, 23);

        Debug.Log("operation" + operation);
        // operation is 1..22 because the upper bound is excluded, so every draw hits one of the
        // cases below.
        switch (operation)
        {
            case 1:
                result = a + b + c;
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + c.ToString() + " = ?";
                break;
            case 2:
                result = a + minued - subtrahend;
                factText.text = a.ToString() + " " + operatorStringpl + " " + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " = ?";
                break;
            case 3:
                result = minued - subtrahend + c;
                factText.text = minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " " + operatorStringpl + " " + c.ToString() + "  = ?";
                break;
            case 4:
                result = (minued - subtrahend) + c;
                factText.text = "(" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() +") " + operatorStringpl + " " + c.ToString() + "  = ?";
                break;
            case 5:
                result = a + (minued - subtrahend);
                factText.text = a.ToString() + " " + operatorStringpl + " (" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + ") = ?";
                break;
            case 6:
                result = a + b * multiplier;
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 7:
                result = multiplicand * a + b;
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " " + a.ToString()+ " " + operatorStringpl + " " + b.ToString() + "  = ?";
                break;
            case 8:
                // Multiplication binds first, so this result is often negative: minued 10,
                // subtrahend 9 and multiplier 10 give 10 - 90 = -80.
                result = minued - subtrahend * multiplier;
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
                factText.text =  "(" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + ") " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 13:
                result = multiplicand * (minued - subtrahend);
                factText.text = multiplicand.ToString() + " " + operatorStringmu + " (" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " ) = ?";
                break;
            case 14:
                // Every operand is a whole number and the power is exact, so result is always
                // whole, which lets the int answers in Ch1 to Ch3 equal it.
                result = Mathf.Pow(d,expo) + b + c;
                factText.text = d.ToString() +"^" + expo + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + c.ToString() + " = ?";
                break;
            case 15:
                result = Mathf.Pow(d, expo) + minued - subtrahend;
                factText.text = d.ToString() +"^"+expo + " " + operatorStringpl + " " + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " = ?";
                break;
            case 16:
                result =  minued - subtrahend + Mathf.Pow(d, expo);
                factText.text = minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 17:
                result = Mathf.Pow(d, expo);
                factText.text = d.ToString() +"^"+ expo + " = ?";
                break;
            case 18:
                result = a + Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";
                break;
            case 19:
                // Can go negative: a 3, d 5 and expo 3 give 3 - 125 = -122.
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
               
                // Example: minued 30, subtrahend 12, d 2, expo 3 and multiplier 4 give (30 - 12 +
                // 8) * 4 = 104.
                result = (minued - subtrahend + Mathf.Pow(d,expo))* multiplier;
                factText.text = "(" + minued.ToString() + " " + operatorStringsu + " " + subtrahend.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo +
                    ") " + operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            default:
                break;
        }
        Debug.Log(result);

        // Slot 0 is the answer; slots 1 and 2 are result+cho and result+cho1, 1 to 9 above it.
        ch[0] = result;
        ch[1] = result+cho;
        ch[2] = result+cho1;
        // If both offsets match, the first distractor is pushed up by a so the three buttons still
        // show different numbers. For example, result 40 with cho = cho1 = 5 and a = 12 gives 40,
        // 57 and 62.
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }
        // The shuffle and the c1..c3 permutation below both randomise order, so the answer can
        // land on any button.
        ShuffleArray<float>(ch);

        int c1, c2, c3;

        // Loops until c1, c2 and c3 are distinct, giving a permutation of 0..2, so each choice
        // appears on exactly one button.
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

        // A whole float prints without a decimal point, such as 40 or -80, so int.TryParse in Ch1
        // to Ch3 and int.Parse in half can read it back.
        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();

    }

    /// <summary>
    /// Handler for the first choice button; Ch2 and Ch3 repeat the same flow for their own Text.
    /// </summary>
    public void Ch1()
    {
        // The text must be a plain integer. After half() clears a button, its text is empty and a
        // press on it does nothing.
        if (!int.TryParse(ch1.text, out answer)) return;
        // The int answer is widened to float for the comparison, so it is equal only when the
        // button holds result.
        if(answer == result )
        {
            Debug.Log("Correct");

            correct();

            // Raising score makes Default see a changed score and skip its unanswered-round
            // penalty.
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
            // MonoBehaviour.Invoke calls pstf's fire method after one second; the life itself is
            // taken later in wrongAns, which SlowdownCA calls when a dart-tagged object collides.
            pstf.Invoke("fire",1);
            // Keeps Default from penalising this round again until wrongAns clears the flag.
            testWrong = true;

            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            // life has not been decremented yet, so Health acts on the current count; wrongAns
            // decrements it and calls Health again.
            Health();
            
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            
        }

        // Both outcomes end the round: the buttons stop taking input and MoneyHandlingCA hides the
        // three power-up buttons.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().Onquestionexit();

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
        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().Onquestionexit();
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
        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().Onquestionexit();
    }

    /// <summary>
    /// Syncs the life icons with life: it reacts only to 2, 1 and 0 and never changes life itself,
    /// so callers decrement first.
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
        if(life == 0)
        {
            health1.SetActive(false);
            // At zero lives control passes to ENDCA.retriesleft on _GM.
            end.GetComponent<ENDCA>().retriesleft();
        }


    }

    /// <summary>
    /// Penalty for a round that ends without an answer: it applies only if score and life still
    /// match the Start baseline, no skip was used and no wrong answer is pending; in every case it
    /// resets the skip flag and closes the question.
    /// </summary>
    public void Default()
    {
        // Example: baseline score 40 and life 3; a correct press lifts score to 60, so this block
        // is skipped.
        if ( (initscore == score) && (initlife == life) && skipquestion== false && testWrong==false)
        {
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke("fire",1);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();

            GameObject.Find("Fail").GetComponent<AudioSource>().Play();

        }

        skipquestion = false;

        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().Onquestionexit();

        
    }


    /// <summary>
    /// Skip power-up: pays 22 coins and 35 experience, shows the Skipped result and fades the
    /// question out without touching score or life.
    /// </summary>
    public void Skipquestion()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);

        resultNow.text = "Skipped !";
        // correct runs one second later and sets both Animator integers back to 0.
        Invoke("correct", 1);

        plus.text = "+22";

        LevelSystem.AddCurrentExp(35);

        MoneySystem.AddMoney(22);

        // Marks the round so the following Default call does not treat it as unanswered.
        skipquestion = true;

        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;

        answer = 0;
        
    }

    /// <summary>
    /// Half power-up: blanks one of the two wrong buttons at random; if not exactly one button
    /// equals result, nothing changes.
    /// </summary>
    public void half()
    {
        // int.Parse needs all three buttons to hold numbers, so half expects no button to be blank
        // yet.
        int choice1 = int.Parse(ch1.text);
        int choice2 = int.Parse(ch2.text);
        int choice3 = int.Parse(ch3.text);

        if(choice1 == result && choice2 != result && choice3 != result)
        {
            // The int Range gives 1 or 2, so each wrong button has an even chance; the default
            // branch is never reached.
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
        else if(choice1 != result && choice2 == result && choice3 != result)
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
        { }
    }

    /// <summary>
    /// Penalty for hitting an obstacle, called from HitCA and SlowdownCA: it takes 5 coins, or all
    /// coins if fewer, and costs a life only when the player has no coins.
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
            // Example: 3 coins left gives AddMoney(-3), the label "-3" and a balance of 0.
            int coins = MoneySystem.GetMoney();
            MoneySystem.AddMoney(-coins);
            plus.text = "-" + coins.ToString();
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1);

        }
        else
        {
            // With no coins the player loses a life instead, and Health updates the icons.
            life = life - 1;
            Health();
            
        }

       
        
    }

    /// <summary>
    /// Reward display for a correct answer: restarts the monkey generator, shows Correct on both
    /// labels, schedules correct to reset the Animator integers after one second and adds 70
    /// experience.
    /// </summary>
    void RandomCorrectAnim()
    {
        // 1 or 2; both add 70 experience, and only 1 also plays Goofy.
        int animChoice = UnityEngine.Random.Range(1, 3);

        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();

        Anim.GetComponent<Animator>().SetInteger("Add", 1);        
        Anim2.GetComponent<Animator>().SetInteger("res", 1);

        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;

        Invoke("correct", 1);

        plus.text = "+45";


        switch (animChoice)
        {
            case 1:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
                LevelSystem.AddCurrentExp(70);
                break;
            case 2:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
                LevelSystem.AddCurrentExp(70);
                break;
            default:
                break;
        }
    
    }

    /// <summary>
    /// Completes a wrong answer when SlowdownCA reports a dart collision: takes the life, picks the
    /// hit or falling animation, updates the icons and clears testWrong so Default works again next
    /// round.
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
            // On the last life the monkey's Animator gets IsFalling instead of the Hit animation.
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
    /// Resets both Animator integers to 0; scheduled through Invoke one second after each popup.
    /// </summary>
    public void correct()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);        
        Anim2.GetComponent<Animator>().SetInteger("res", 0);       
    }
}
