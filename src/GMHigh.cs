/*
 * Runs the arithmetic quiz. Start draws operands for addition, subtraction, multiplication and
 * division, and SetCurrentQuestion picks one operation, shows it, and puts the correct result and
 * two larger wrong values on three buttons. Ch1, Ch2 and Ch3 grade the pressed button, adding 20
 * points or removing a life, and Default removes a life if the question left score and life
 * unchanged. Health removes heart icons and, at zero lives, triggers Endh's game-over. Each graded
 * answer plays Fadeout and calls timeManager.ResumeNormal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GMHigh : MonoBehaviour
{
    public int life = 3;
    private int r = 3;

    private int a, b, multiplicand, multiplier, minued, subtrahend, dividend, divisor, result, answer, cho, cho1, operation;
    private GameObject end;
    private string operatorString;
    [SerializeField] private Text factText, ch1, ch2, ch3, Life, Score;
    /// <summary>
    /// Static buffer of the three choices; ShuffleArray reorders it directly.
    /// </summary>
    private static int[] ch = new int[3];
    public TimeManager timeManager;
    Animation animations;
    public int score;
    /// <summary>
    /// Score and lives as they stood when Start last ran; Default compares against them to tell
    /// whether the question was graded.
    /// </summary>
    private int initscore;
    private int initlife;
    public float sizeX = 100, sizeY = 40, offsetY = 40, offsetX = 40;

    public void Start()
    {
        // Operands are drawn again on every Start: a and b from 1 to 51, and factors from 2 to 5,
        // so products fall between 4 and 25.
        a = Random.Range(1, 52);
        b = Random.Range(1, 52);
        multiplicand = Random.Range(2, 6);
        multiplier = Random.Range(2, 6);
        minued = Random.Range(1, 101);
        // The integer upper bound is exclusive, so subtrahend falls between 1 and minued - 1.
        subtrahend = Random.Range(1, minued);
        divisor = Random.Range(2, 6);
        int quotient = Random.Range(2, 6);
        // Building the dividend from a whole quotient keeps division exact: divisor 4 and quotient
        // 3 give 12 / 4 = 3.
        dividend = divisor * quotient;
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();
        initscore = score;
        initlife = life;

        // Offsets from 1 to 9 that are added to the result to build the two wrong choices.
        cho = Random.Range(1, 10);
        cho1 = Random.Range(1, 10);
        SetCurrentQuestion();
    }



    public static void ShuffleArray<T>(T[] arr)
    {
        // Works on the static ch buffer: for i = 2 and then 1, it swaps ch[i] with a position
        // drawn from 0 to i - 1.
        for (int i = ch.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i);
            int temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }

    private void SetCurrentQuestion()
    {
        // Re-enables answer input, which each graded answer turns off.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");
        // Operations 1 to 4 are add, subtract, multiply and divide, and the question text colour
        // marks which one is shown.
        operation = Random.Range(1, 5);
        Debug.Log("operation" + operation);
        switch (operation)
        {
            case 1:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.red;
                result = a + b;
                operatorString = "+";
                factText.text = a.ToString() + " " + operatorString + " " + b.ToString() + " = ?";
                break;
            case 2:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.white;
                result = minued - subtrahend;
                operatorString = "-";
                factText.text = minued.ToString() + " " + operatorString + " " + subtrahend.ToString() + " = ?";
                break;
            case 3:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.blue;
                result = multiplicand * multiplier;
                operatorString = "*";
                factText.text = multiplicand.ToString() + " " + operatorString + " " + multiplier.ToString() + " = ?";
                break;
            case 4:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.yellow;
                result = dividend / divisor;
                operatorString = "/";
                factText.text = dividend.ToString() + " " + operatorString + " " + divisor.ToString() + " = ?";
                break;
        }
        Debug.Log(result);
        // Index 0 holds the right answer before shuffling; result 12 with offsets 3 and 7 gives
        // 12, 15 and 19.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // Equal offsets would give two identical wrong choices, so both are pushed apart: ch[2]
        // ends cho1 above ch[1].
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }
        ShuffleArray(ch);
        // The loop repeats until c1, c2 and c3 differ, so each button shows a different choice.
        int c1, c2, c3;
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
            }
        } while (c1 == c2 || c2 == c3 || c3 == c1);
        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();
    }
    public void Ch1()
    {
        // The button label is parsed back to an int and compared with result, so labels must stay
        // plain integer text.
        answer = int.Parse(ch1.text);
        if (answer == result)
        {
            Debug.Log("Correct");
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
        }
        else
        {
            Debug.Log("Wrong");
            life = life - 1;

            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();

        }
        // Input is locked after any answer until SetCurrentQuestion opens it again, so each
        // question is graded only once.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
    public void Ch2()
    {
        answer = int.Parse(ch2.text);
        if (answer == result)
        {
            Debug.Log("Correct");
            Debug.Log(initscore);
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
        }
        else
        {
            Debug.Log("Wrong");
            life = life -1;
      
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();

        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
    public void Ch3()
    {
        answer = int.Parse(ch3.text);
        if (answer == result)
        {
            Debug.Log("Correct");
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = score.ToString();
            answer = 0;
            GameObject.Find("Correct").GetComponent<AudioSource>().Play();
        }
        else
        {
            Debug.Log("Wrong");
            life = life - 1;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
    /// <summary>
    /// Maps the new life count to a heart icon: 2 removes Life3, 1 removes Life2, and 0 removes
    /// Life1 and calls Start on the Endh component of "_GM" to show the game-over screen.
    /// </summary>
    private void Health()
    {
        end = GameObject.Find("_GM");
   
        if (life == 2)
        {
            Destroy(GameObject.Find("Life3"));
        }
        if (life == 1)
        {
            Destroy(GameObject.Find("Life2"));
        }
        if (life == 0)
        {
            Destroy(GameObject.Find("Life1"));
            end.GetComponent<Endh>().Start();
   
        }
    }
    /// <summary>
    /// Treats the question as unanswered when score and life still match the values from Start, and
    /// then costs a life just as a wrong answer does.
    /// </summary>
    public void Default()
    {
        if (initscore == score && initlife == life )
        {
            life = life - 1;

            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();

        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
}
