/*
 * Runs one round of the arithmetic quiz. Start draws the operands, restarts the TimerHH countdown
 * and calls SetCurrentQuestion, which picks one of 18 expression forms, stores its value in result
 * and fills three answer buttons with it and two distractors in random order. The Ch1, Ch2 and Ch3
 * handlers compare the pressed text with result and either reward score, coins and experience or
 * schedule the pstf fire call and set testWrong. Within this class, life drops only in hit and
 * wrongAns, which the collision scripts call, and Health then mirrors life onto the heart objects.
 * Default runs on timeout and penalises only if nothing has changed since the score and life
 * baseline that Start took.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;
using UnityEngine.SceneManagement;


public class GMHH : MonoBehaviour
{

    public GameObject Anim;
    public GameObject Anim2;
    public Text plus;
    public Text resultNow;
    public Text resultNow2;
    /// <summary>
    /// Its fire method is invoked by name one second after a wrong answer or an unanswered timeout.
    /// </summary>
    public Press_Space_to_Fire pstf;
    /// <summary>
    /// Set by a wrong button press and cleared by wrongAns; while it is set, Default does not apply
    /// its timeout penalty.
    /// </summary>
    public bool testWrong = false;
    public GameObject health1;

    //Score
    public int score = 0;

    //life
    public int life = 3;
    private int r = 3;


    /// <summary>
    /// Score and life as they were when Start last ran; Default compares against them to tell
    /// whether anything happened on this question.
    /// </summary>
    private int initscore;
    private int initlife;

    //Question variables
    private float a, b, c, d;
    /// <summary>
    /// Fixed at 2 in Start, so every ^ question squares d: d = 7 gives 49.
    /// </summary>
    private int expo;
    private int multiplicand, multiplier;
    private int minued, subtrahend;
    private int dividend, divisor;

    /// <summary>
    /// Value of the current expression. All operands are whole numbers, so it is whole, and it can
    /// be negative: case 8 with minued 10, subtrahend 6 and multiplier 3 gives 10 - 18 = -8.
    /// </summary>
    private float result;
    /// <summary>
    /// Holds the parsed button value; the comparison with result promotes it to float, which is
    /// exact for these whole values.
    /// </summary>
    private int answer;
    /// <summary>
    /// Offsets from 1 to 9 that are added to result for the two distractors; since they are at
    /// least 1, neither distractor can equal result.
    /// </summary>
    private int cho;
    private int cho1;
    private int operation;
    /// <summary>
    /// Coins paid per correct answer; the "+35" label in RandomCorrectAnim shows the same amount as
    /// a literal.
    /// </summary>
    private int money;
    private GameObject end;

    //String variables
    private string operatorStringpl, operatorStringsu, operatorStringmu, operatorStringdi;
    /// <summary>
    /// The three answer values, with slot 0 holding result before shuffling; static, so every GMHH
    /// instance shares the same array.
    /// </summary>
    private static float[] ch = new float[3];

    //For Timer
    private bool skipquestion = false;
    public TimeManager timeManager;

    //For animator
    private Animation animations;

    //For UI-text
    [SerializeField] private Text factText;
    [SerializeField] private Text ch1;
    [SerializeField] private Text ch2;
    [SerializeField] private Text ch3;
    [SerializeField] private Text Life;    
    [SerializeField] private Text Score;    
    public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;

    /// <summary>
    /// SlowdownHH calls this again for each trigger, so every question gets freshly drawn operands
    /// and a new baseline. Random.Range with int bounds excludes the maximum: a, b and c span 1 to
    /// 51, d spans 1 to 10, and multiplicand, multiplier and divisor span 2 to 10.
    /// </summary>
    public void Start()
    {

        // Return both result animators to their idle value 0 before a new question.
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
        a = Random.Range(1, 52);
        b = Random.Range(1, 52);
        c = Random.Range(1, 52);
        d = Random.Range(1, 11);
        expo = 2;
        multiplicand = Random.Range(2, 11);
        multiplier = Random.Range(2, 11);
        minued = Random.Range(1, 101);
        // The bound minued is exclusive, so when minued is above 1 the subtrahend is smaller and
        // minued minus subtrahend stays positive; minued 40 allows 1 to 39.
        subtrahend = Random.Range(1, minued);
        divisor = Random.Range(2, 11);
        var quotient = Random.Range(2, 11);
        // Building the dividend as divisor * quotient keeps a division result whole, for example
        // divisor 4 and quotient 7 give 28.
        dividend = divisor * quotient;
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();
        money = 35;  
        operatorStringpl = "+";
        operatorStringsu = "-";
        operatorStringmu = "*";
        operatorStringdi = "/";

        // Baseline for Default: any correct answer or lost life after this point changes one of
        // these values.
        initscore = score;
        initlife = life;

        cho = Random.Range(1, 10);
        cho1 = Random.Range(1, 10);


        // Restarts the ten-second countdown for this question.
        GameObject.Find("_GM").GetComponent<TimerHH>().Start();
        
        SetCurrentQuestion();

    }

    /// <summary>
    /// Shuffles the static ch array in place. It walks from the last slot down and swaps each slot
    /// with one drawn from Random.Range(0, i), whose exclusive bound always picks a lower index.
    /// </summary>
    public static void ShuffleArray<T> (T[] arr)
    {
        for (int i = ch.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i);
            float temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;

        }
    }
    /// <summary>
    /// Prepares the monkey and the question panel, builds the expression for a random form and
    /// fills the buttons. The operands are the ones Start drew, so they repeat until Start runs
    /// again.
    /// </summary>
    void SetCurrentQuestion()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");
        // Shows each power-up button only while its remaining count is above zero.
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().OnquestionLoad();
        //Questions
        operation = Random.Range(1, 19);
        Debug.Log("operation" + operation);
        switch (operation)
        {

            case 1:
                result = a + b + c;
                factText.text = a + " " + operatorStringpl + " " + b + " " + operatorStringpl + " " + c + " = ?";
                break;
            case 2:
                result = a + minued - subtrahend;
                factText.text = a + " " + operatorStringpl + " " + minued + " " + operatorStringsu + " " + subtrahend + " = ?";
                break;
            case 3:
                result = minued - subtrahend + c;
                factText.text = minued + " " + operatorStringsu + " " + subtrahend + " " + operatorStringpl + " " + c + "  = ?";
                break;
            case 4:
                result = minued - subtrahend + c;
                factText.text = "(" + minued + " " + operatorStringsu + " " + subtrahend + ") " + operatorStringpl + " " + c + "  = ?";
                break;
            case 5:
                result = a + (minued - subtrahend);
                factText.text = a + " " + operatorStringpl + " (" + minued + " " + operatorStringsu + " " + subtrahend + ") = ?";
                break;
            case 6:
                // The text has no parentheses, and result follows normal precedence: a 10, b 4 and
                // multiplier 3 give 10 + 12 = 22.
                result = a + (b * multiplier);
                factText.text = a + " " + operatorStringpl + " " + b + " " + operatorStringmu + " " + multiplier + " = ?";
                break;
            case 7:
                result = (multiplicand * a) + b;
                factText.text = multiplicand + " " + operatorStringmu + " " + a + " " + operatorStringpl + " " + b + "  = ?";
                break;
            case 8:
                result = minued - (subtrahend * multiplier);
                factText.text = minued + " " + operatorStringsu + " " + subtrahend + " " + operatorStringmu + " " + multiplier + " = ?";
                break;
            case 9:
                result = (multiplicand * minued) - subtrahend;
                factText.text = multiplicand + " " + operatorStringmu + " " + minued + " " + operatorStringsu + " " + subtrahend + "  = ?";
                break;
            case 10:
                result = (a + b) * multiplier;
                factText.text = "(" + a + " " + operatorStringpl + " " + b + ") " + operatorStringmu + " " + multiplier + " = ?";
                break;
            case 11:
                result = multiplicand * (b + a);
                factText.text = multiplicand + " " + operatorStringmu + " (" + a + " " + operatorStringpl + " " + b + " ) = ?";
                break;
            case 12:
                // Example: minued 50, subtrahend 20 and multiplier 3 give 30 * 3 = 90.
                result = (minued - subtrahend) * multiplier;
                factText.text = "(" + minued + " " + operatorStringsu + " " + subtrahend + ") " + operatorStringmu + " " + multiplier + " = ?";
                break;
            case 13:
                result = multiplicand * (minued - subtrahend);
                factText.text = multiplicand + " " + operatorStringmu + " (" + minued + " " + operatorStringsu + " " + subtrahend + " ) = ?";
                break;
            case 14:
                // d is at most 10 and expo is 2, so the float power is an exact whole number no
                // greater than 100.
                result = Mathf.Pow(d, expo);
                factText.text = d + "^" + expo + " = ?";
                break;
            case 15:
                result = a + Mathf.Pow(d, expo);
                factText.text = a + " " + operatorStringpl + " " + d + "^" + expo + " = ?";
                break;
            case 16:
                // This form can go negative: a 5 and d 9 give 5 - 81 = -76.
                result = a - Mathf.Pow(d, expo);
                factText.text = a + " " + operatorStringsu + " " + d + "^" + expo + " = ?";
                break;
            case 17:
                result = a + b - Mathf.Pow(d, expo);
                factText.text = a + " " + operatorStringpl + " " + b + " " + operatorStringsu + " " + d + "^" + expo + " = ?";
                break;
            case 18:
                result = a + b + Mathf.Pow(d, expo);
                factText.text = a + " " + operatorStringpl + " " + b + " " + operatorStringpl + " " + d + "^" + expo + " = ?";
                break;

            default:
                break;
        }
        Debug.Log(result);
        // Slot 0 is the true answer and the other two are offset above it, so all three values
        // differ.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // When cho equals cho1 the two distractors would match; ch[1] then gains a (1..51) and
        // ch[2] is put cho1 above it, so with a=5 and cho=cho1=3 a result of 10 gives 18 and 21.
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }

        // After this, result may sit in any slot.
        ShuffleArray(ch);
        int c1;
        int c2;
        int c3;

        // Redraws the three indices until they are pairwise distinct, which makes them a
        // permutation of 0, 1 and 2, so each ch value lands on exactly one button.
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
        } while (c1 == c2 || c2 == c3 || c3 == c1);

        // A whole float prints with no decimals (22 prints as "22", -8 as "-8"), and the
        // int.TryParse in the handlers accepts that form.
        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();

    }
   
    //Lists all the buttons with answer and correct answer,wrong answer details
    public void Ch1()
    {
        // A button whose text half() blanked is not an answer, so a press on it does nothing.
        if (!int.TryParse(ch1.text, out answer)) return;

        if (answer == result)
        {
            Debug.Log("Correct");
            correct();
            // Raising score moves it away from initscore, which stops a later timeout from
            // penalising this question.
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
            MoneySystem.AddMoney(money);
            // Removes the current obstacle on a correct answer; RandomCorrectAnim then restarts
            // the generator.
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Destroy();
            RandomCorrectAnim();
        }
        else
        {
            Debug.Log("Wrong");
            // Life is not lowered here. wrongAns, which SlowdownHH calls when a dart hits, lowers
            // life and clears testWrong.
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke("fire",1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            // With life unchanged, this only redraws the hearts for the current count.
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();

        }
        // Both branches lock the panel and hide the power-up buttons, so no second press or
        // power-up applies to an answered question.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().Onquestionexit();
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
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().Onquestionexit();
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
            pstf.Invoke("fire", 1f);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();  

        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().Onquestionexit();


    }
    //Loses health on failure
    public void Health()
    {
        // Only reflects life onto the hearts and never changes it: life 2 removes Life3, life 1
        // removes Life2 and shows health1, life 0 hides health1 and calls ENDHH.retriesleft, and
        // life 3 changes nothing.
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
            end.GetComponent<ENDHH>().retriesleft();

        }

    }

    /// <summary>
    /// TimerHH calls this when the countdown ends. It penalises only when score and life still
    /// match the Start baseline and neither a skip nor a pending wrong answer is flagged; after a
    /// correct answer score has risen, so nothing happens.
    /// </summary>
    public void Default()
    {
        if (initscore == score && initlife == life&&!skipquestion&&!testWrong)
        {
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke("fire", 1f);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        // Clear the skip flag so it covers only the question it was used on.
        skipquestion = false;

        // Whatever the branch, the timed-out question is locked and its power-ups are hidden.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().Onquestionexit();
    }
    /// <summary>
    /// Reached through MoneyHandlingHH.buypowerup. It pays 17 coins and 30 experience, sets
    /// skipquestion so the coming timeout is not punished, and fades the question out; correct
    /// resets the animators one second later.
    /// </summary>
    public void Skipquestion()
    {

        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Skipped !";
        Invoke("correct", 1f);
        plus.text = "+17";
        LevelSystem.AddCurrentExp(30);
        MoneySystem.AddMoney(17);
        skipquestion = true;
        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        answer = 0;

    }
    //Half powerup
    public void half()
    {
        // Reads all three buttons as integers and acts only when exactly one of them equals
        // result. Random.Range(1, 3) yields 1 or 2, which blanks one of the two wrong buttons and
        // leaves a single distractor.
        var choice1 = int.Parse(ch1.text);
        var choice2 = int.Parse(ch2.text);
        var choice3 = int.Parse(ch3.text);
        if (choice1 == result && choice2 != result && choice3 != result)
        {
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
        else if (choice1 != result && choice2 == result && choice3 != result)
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
        else if (choice1 != result && choice2 != result && choice3 == result)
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
    //On getting wrong
    public void hit()
    {
        // Obstacle penalty, paid from coins first: 5 or more coins costs 5, 1 to 4 coins costs all
        // of them (3 coins shows "-3" and leaves 0), and only at 0 coins does life drop and Health
        // update the hearts.
        if (MoneySystem.GetMoney() >= 5)
        {
            MoneySystem.AddMoney(-5);
            plus.text = "-5";
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1f);

        }
        else if (MoneySystem.GetMoney() < 5 && MoneySystem.GetMoney() > 0)
        {
            // Read once, so the label shows exactly the amount that was removed.
            var coins = MoneySystem.GetMoney();
            MoneySystem.AddMoney(-coins);
            plus.text= "-" + coins;
            Anim.GetComponent<Animator>().SetInteger("Add", 2);
            Invoke("correct", 1f);
        }
        else
        {
            life = life - 1;
            Health();
            
        }

    }

    //Random Important animations
    private void RandomCorrectAnim()
    {
        // Shows the correct-answer banner and its "+35" label. animChoice is 1 or 2, and both
        // branches give 60 experience, but only 1 plays Goofy.
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        int animChoice = Random.Range(1,3);
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;
        // Resets both animators to idle one second later.
        Invoke("correct", 1f);
        plus.text = "+35";

        switch (animChoice)
        {
            case 1:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
                LevelSystem.AddCurrentExp(60);
                break;
            case 2:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
                LevelSystem.AddCurrentExp(60);
                break;
            default:
                break;
        }

    }
    //Wrong answers(Falling tree ,dart)
    public void wrongAns()
    {
        // Takes a life, plays the hit animation while lives remain or sets the falling state at 0,
        // and then updates the hearts.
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
        // Clearing the flag lets Default apply its timeout penalty again on the next question.
        testWrong = false;
        resultNow.text = "Wrong !";
        resultNow2.text = resultNow.text;
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        Invoke("correct", 1f);
    }
    //Reset Anim
    public void correct()
    {
        // Invoked by name through Invoke("correct", 1f) from several methods, so renaming it
        // breaks those delayed calls.
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
    }



}
