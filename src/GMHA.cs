/*
 * Runs a timed arithmetic quiz. Each question picks one of fourteen expression shapes from
 * randomly drawn operands and places the correct value and two larger wrong values on three answer
 * labels in random order. Start must run before each question: it draws the operands, records
 * score and life, restarts the timer on the "_GM" object and then calls SetCurrentQuestion. Ch1,
 * Ch2 and Ch3 check a label and either give score, money and experience, or schedule pstf's fire
 * and set testWrong. Life itself drops later, in wrongAns or hit, and Health then updates the life
 * icons; Default handles a timeout, while Skipquestion and half serve the power-ups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GMHA : MonoBehaviour
{
    /// <summary>
    /// Anim and Anim2 show feedback through the animator integers "Add" and "res". Anim's "Add" is
    /// set to 1 for a correct or skipped answer and to 2 for a coin loss, and correct() sets both
    /// back to 0.
    /// </summary>
    public GameObject Anim;
    public GameObject Anim2;
    public Text plus;
    public Text resultNow, resultNow2;
    /// <summary>
    /// Lowered by one in wrongAns, and in hit once the coins are gone; Health reacts only to the
    /// exact values 2, 1 and 0.
    /// </summary>
    public int life =3;
    public Press_Space_to_Fire pstf;
    public bool testWrong;
    public GameObject health1;
    private int r = 3;
    public int score;
    /// <summary>
    /// initscore and initlife are recorded in Start for each question, and Default compares them
    /// with score and life to tell whether the question ended unanswered.
    /// </summary>
    private int initscore;
    private int initlife;
    private float a;
    private float b;
    private float c;
    private float d;
    int expo;
    int multiplicand;
    int multiplier;
    int minued;
    int subtrahend;
    int dividend;
    int divisor;
    /// <summary>
    /// Always holds a whole number, because every operand comes from the int overload of
    /// Random.Range. That lets the int answer compare with it exactly.
    /// </summary>
    float result;
    int answer;
    private int cho;
    private int cho1;
    int operation;
    /// <summary>
    /// Static, so it is shared by every instance; SetCurrentQuestion fills it and ShuffleArray
    /// reorders it in place.
    /// </summary>
    static float[] ch = new float[3];
    public float sizeX =100, sizeY = 40, offsetY = 40, offsetX = 40;
    int money;
    private GameObject end;
    string operatorStringpl = "+";
    string operatorStringsu = "-";
    string operatorStringmu = "*";
    string operatorStringdi = "/";
    string operatorString;
    public TimeManager timeManager;
    Animation animations;
    [SerializeField] Text factText, ch1, ch2, ch3, Life, Score;
    /// <summary>
    /// Set by Skipquestion and cleared by Default, so a skipped question is not also punished when
    /// its timer runs out.
    /// </summary>
    bool skipquestion;
	/// <summary>
	/// Public because SlowdownHA calls it again on each trigger collision, and each call starts a
	/// fresh question. The int Random.Range excludes its upper bound: a, b and c fall in 1..51, d
	/// in 1..10, multiplicand in 2..10 and multiplier in 2..5. subtrahend uses minued as its upper
	/// bound, which keeps minued - subtrahend at or above zero.
	/// </summary>
	public void Start()
	{
        Anim.GetComponent<Animator>().SetInteger("Add",0);
        Anim2.GetComponent<Animator>().SetInteger("res",0);
        a = Random.Range(1, 52);
        b = Random.Range(1, 52);
        c= Random.Range(1, 52);
        d = Random.Range(1, 11);
        expo = 2;
        multiplicand = Random.Range(2, 11);
        multiplier = Random.Range(2, 6);
        minued = Random.Range(1, 101);
        subtrahend = Random.Range(1, minued);
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();
        money = 30;
        // These snapshots are taken per question, so one correct answer (+20 score) is enough to
        // make Default treat the question as answered.
        initscore = score;
        initlife = life;
        // cho and cho1 fall in 1..9 and are added to the result, so both wrong choices are always
        // larger than the correct one and never equal to it.
        cho  = Random.Range(1, 10);
        cho1 = Random.Range(1, 10);
        operatorStringpl = "+";
        operatorStringsu = "-";
        operatorStringmu = "*";
        operatorStringdi = "/";
        // Restarts the 10-second countdown for this question. SetCurrentQuestion must come after
        // the operand draws above, because it reads them.
        GameObject.Find("_GM").GetComponent<TimerHA>().Start();
        SetCurrentQuestion();
 
    }
    

    /// <summary>
    /// Makes the answer panel interactable, fades it in, lets MoneyHandlingHA show the available
    /// power-ups, then builds the expression text and the three choices.
    /// </summary>
    void SetCurrentQuestion()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true; 
        animations.Play("Fadein");
        GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().OnquestionLoad();
        // Range(1, 15) yields 1..14, so every case can occur and default is never taken. For
        // example, case 7 with multiplicand 3, a 12 and b 5 gives 3 * 12 + 5 = 41, shown as "3 *
        // 12 + 5 = ?".
        operation = UnityEngine.Random.Range(1, 15);
        Debug.Log("operation" + operation);
        switch (operation)
        {
            case 1:
                result = a + b + c;
                factText.text = a.ToString() +" "+ operatorStringpl+" " + b.ToString() + " "+ operatorStringpl + " " + c.ToString() + " = ?";
                break;
            case 2:
                result = a + minued - subtrahend;
                factText.text = a.ToString() +" "+ operatorStringpl+" " + minued.ToString() + " "+ operatorStringsu + " " + subtrahend.ToString() + " = ?";
                break;
            case 3:
                result = minued - subtrahend + c;
                factText.text = minued.ToString() +" "+ operatorStringsu+" " + subtrahend.ToString() + " "+ operatorStringpl + " " + c.ToString() + "  = ?";
                break;
            case 4:
                // Produces the same value as case 3; only the shown text differs, with parentheses
                // added.
                result = minued - subtrahend + c;
                factText.text = "(" + minued.ToString() +" "+ operatorStringsu + " " + subtrahend.ToString() + ") " + operatorStringpl + " " + c.ToString() + "  = ?";
                break;
            case 5:
                result = a + (minued - subtrahend);
                factText.text = a.ToString() +" "+ operatorStringpl+" (" + minued.ToString() + " "+ operatorStringsu + " " + subtrahend.ToString() + ") = ?";
                break;
            case 6:
                // The text has no parentheses, and result follows the usual precedence: a 10, b 4
                // and multiplier 3 give 10 + 12 = 22.
                result = a + (b * multiplier);
                factText.text = a.ToString() +" "+ operatorStringpl+" " + b.ToString() + " "+ operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 7:
                result = (multiplicand * a) + b;
                factText.text = multiplicand.ToString() +" "+ operatorStringmu+" " + a.ToString() +" "+ operatorStringpl+" " + b.ToString() + "  = ?";
                break;
            case 8:
                // Can go negative: minued 20, subtrahend 15 and multiplier 4 give 20 - 60 = -40.
                result =minued- (subtrahend * multiplier);
                factText.text = minued.ToString() +" "+ operatorStringsu+ " " + subtrahend.ToString() +" "+ operatorStringmu + " " + multiplier.ToString() + " = ?";
                break;
            case 9:
                result = (multiplicand * minued) - subtrahend;
                factText.text = multiplicand.ToString() +" "+ operatorStringmu+" " + minued.ToString() +" "+ operatorStringsu + " " + subtrahend.ToString() + "  = ?";
                break;
            case 10:
                // Squaring a whole d gives a whole value, e.g. d 7 gives 49, shown as "7^2 = ?".
                result = Mathf.Pow(d, expo);
                factText.text = d.ToString() + "^" + expo+ " = ?";
                break;
            case 11:
                result = a + Mathf.Pow(d, expo);
                factText.text = a.ToString() + " "+ operatorStringpl+" " + d.ToString() +"^"+ expo + " = ?";
                break;
            case 12:
                result = a - Mathf.Pow(d, expo);
                factText.text = a.ToString() + " "+ operatorStringsu+" " + d.ToString() + "^" + expo + " = ?";
                break;
            case 13:
                result = a +b - Mathf.Pow(d, expo);
                factText.text = a.ToString() + " "+ operatorStringpl+" " + b.ToString() + " "+ operatorStringsu + " " + d.ToString() + "^" + expo+ " = ?";
                break;
            case 14:
                result = a + b + Mathf.Pow(d, expo);
                factText.text = a.ToString() + " " + operatorStringpl + " " + b.ToString() + " " + operatorStringpl + " " + d.ToString() + "^" + expo + " = ?";
                break;
            default:
                break;
        }
        Debug.Log(result);
        // Slot 0 starts with the correct answer; the shuffle and the index draw below decide which
        // label finally shows it.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result +cho1;
        // Equal offsets would show the same wrong value twice; e.g. result 20 with cho = cho1 = 4
        // gives 24 and 24, changed to 24 + a and 28 + a.
        if (ch[1] == ch[2])
        { 
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }
        ShuffleArray<float>(ch);
        // Loops until c1, c2 and c3 are three distinct indices, so each label shows a different array
        // slot.
        int c1,c2,c3;
        do
        {
             c1 = UnityEngine.Random.Range(0, 3);
             c2 = UnityEngine.Random.Range(0, 3);
             c3 = UnityEngine.Random.Range(0, 3);
            if ((c1 == c2) || (c2 == c3) || (c3 == c1))
            {
                c1 = UnityEngine.Random.Range(0, 3);
                c2 = UnityEngine.Random.Range(0, 3);
                c3 = UnityEngine.Random.Range(0, 3);
            }
        } while ((c1 == c2) || (c2 == c3) || (c3 == c1));

        // A whole float prints with no decimal part, for example 41, so int.TryParse in Ch1 to Ch3
        // and int.Parse in half can read these labels back.
        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();
    }

    /// <summary>
    /// Walks ch from its last index down to 1, swapping each slot with a random lower slot.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr)
    {
        for (int i = ch.Length - 1; i > 0; i--)
        {
            // The upper bound is exclusive, so j is 0..i-1 and an element never stays in place on
            // its own step.
            int j = Random.Range(0, i);
            float temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }

    /// <summary>
    /// Handles a tap on the first label. On either outcome it then locks the answer panel and hides
    /// the power-up buttons.
    /// </summary>
    public void Ch1()
    {
        // Labels hold whole numbers here; a label blanked by half() is not an answer.
        if (!int.TryParse(ch1.text, out answer)) return;
        
        // True only when this label shows the ch slot that holds result.
        if (answer == result)
        {
            Debug.Log("Correct");
           correct();
 
            // Awards 20 score and money (30 coins); RandomCorrectAnim adds the experience and the
            // feedback.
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
            // Invoke calls pstf's "fire" method by name one second later. testWrong stops Default
            // from punishing the same question again if the timer expires before wrongAns clears
            // the flag.
            pstf.Invoke("fire", 1);
            testWrong = true;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            // life has not changed yet at this point, so Health only reapplies the icons for the
            // current count.
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
        }
        
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().Onquestionexit();

    }
    /// <summary>
    /// Same flow as Ch1, for the second label.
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
        GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().Onquestionexit();

    }
    /// <summary>
    /// Same flow as Ch1, for the third label.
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
        GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().Onquestionexit();
    }
    /// <summary>
    /// Each check is a separate exact match. A life of 3 or more changes nothing, and a value below
    /// 0 matches no branch.
    /// </summary>
    public void Health()
    {
        end=GameObject.Find("_GM");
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
            // Once no lives are left, control passes to ENDHA on "_GM".
            end.GetComponent<ENDHA>().retriesleft();
        }

    }
    /// <summary>
    /// Called by TimerHA when time runs out. The penalty applies only if score and life still match
    /// Start's snapshot and the question was neither skipped nor already answered wrongly. The
    /// penalty itself leaves life unchanged; the life loss comes later.
    /// </summary>
    public void Default()
    {
        if (initscore == score && initlife == life && !skipquestion && !testWrong)
        {
            GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
            pstf.Invoke("fire", 1);
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        // Cleared on every timeout so the next question starts unskipped; testWrong is left for
        // wrongAns to clear.
        skipquestion = false;
         GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().Onquestionexit();

    }
    /// <summary>
    /// Triggered by the skip power-up in MoneyHandlingHA. With money at 30, money/2 gives 15 coins,
    /// matching the "+15" text, along with 27 experience.
    /// </summary>
    public void Skipquestion()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Skipped !";
        // correct is invoked by name after one second to reset the animators; the same reset
        // follows every feedback in this class.
        Invoke("correct", 1f);
        plus.text ="+15";
        LevelSystem.AddCurrentExp(27);
        MoneySystem.AddMoney(money/2);
        skipquestion = true;
        animations.Play("Fadeout");
        timeManager.ResumeNormal();
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
        answer = 0;
    }
    /// <summary>
    /// Blanks one of the two wrong labels at random; Range(1, 3) yields 1 or 2. If no label, or
    /// more than one label, matches result, nothing is blanked.
    /// </summary>
    public void half()
    {
        int choice1 = int.Parse(ch1.text);
        int choice2 = int.Parse(ch2.text);
        int choice3 = int.Parse(ch3.text);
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
    /// <summary>
    /// Called on obstacle collisions from HitHA and SlowdownHA. The cost is 5 coins, or every coin
    /// left if fewer remain: with 3 coins the player pays 3 and sees "-3".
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
            // Only a hit with no coins left costs a life.
            life = life - 1;
            Health();
        }
    }
    

    /// <summary>
    /// Runs after each correct answer: it restarts the monkey's generator, shows "Correct !" on
    /// both result labels with "+30" matching the money award, and resets the animators a second
    /// later.
    /// </summary>
    private void RandomCorrectAnim()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // animChoice is 1 or 2; both branches give the same 55 exp.
        int animChoice = UnityEngine.Random.Range(1,3);
        Anim.GetComponent<Animator>().SetInteger("Add", 1);
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        resultNow.text = "Correct !";
        resultNow2.text = resultNow.text;
        Invoke("correct", 1f);
        plus.text = "+30";
        // Branch 1 plays the Goofy animation; branch 2 vibrates the device instead.
        switch (animChoice)
        {
            case 1:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
                LevelSystem.AddCurrentExp(55);
                break;
            case 2:
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
                LevelSystem.AddCurrentExp(55);
                Handheld.Vibrate();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Called by SlowdownHA when a "dart"-tagged object hits; this is where a wrong answer finally
    /// costs a life. The last life plays a fall instead of a hit.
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
        // Cleared so that Default can punish an unanswered later question again.
        testWrong = false;
        resultNow.text = "Wrong !";
        resultNow2.text = resultNow.text;
        Anim2.GetComponent<Animator>().SetInteger("res", 1);
        Invoke("correct", 1f);
    }
    /// <summary>
    /// Invoked by name from several methods, so renaming it would silently stop the animator reset.
    /// </summary>
    public void correct()
    {
        Anim.GetComponent<Animator>().SetInteger("Add", 0);
        Anim2.GetComponent<Animator>().SetInteger("res", 0);
    }

}
