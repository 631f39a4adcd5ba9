/*
 * Generates arithmetic questions with three answer buttons and scores the picks. Start draws
 * operands for every operation once and records the current score and life. SetCurrentQuestion
 * then picks one of four operations, computes the result, builds two larger wrong choices and
 * spreads the three over the buttons in random order. Ch1, Ch2 and Ch3 compare their button's
 * number with the result, adding 20 points or taking a life through Health, and Default takes a
 * life when nothing changed since Start. Each answer path disables the "Question Generator" canvas
 * group, which SetCurrentQuestion re-enables.
 */
using UnityEngine;
using UnityEngine.UI;

public class GM : MonoBehaviour
{

    public int score;

    private int initscore;

    private int initlife;

    public TimeManager timeManager;

    /// <summary>
    /// result holds the correct answer of the current question and answer the last parsed pick; the
    /// rest are operands drawn in Start.
    /// </summary>
    private int a, b, multiplicand, multiplier, minued, subtrahend, dividend, divisor, result, answer, cho, cho1, operation;

    /// <summary>
    /// Static, so all GM instances share the same three choices.
    /// </summary>
    private static int[] ch = new int[3];

    public int life = 3;

    private int r = 3;

    private GameObject end;

    public float sizeX = 100.0f;
    public float sizeY = 40.0f;
    public float offsetY = 40.0f;
    public float offsetX = 40.0f;

    private string operatorString;

    Animation animations;

    [SerializeField]
    private Text factText;

    [SerializeField]
    private Text ch1;
    [SerializeField]
    private Text ch2;
    [SerializeField]
    private Text ch3;

    [SerializeField]
    private Text Life;

    [SerializeField]
    private Text Score;

    // Start is called before the first frame update
    public void Start()
    {
        // Integer Random.Range excludes its upper bound: a and b fall in 1 to 51, the
        // multiplication operands in 2 to 10 and minued in 1 to 100.
        a = Random.Range(1, 52);
        b = Random.Range(1, 52);
        multiplicand = Random.Range(2, 11);
        multiplier = Random.Range(2, 11);
        minued = Random.Range(1, 101);
        // Drawn below minued so the difference stays positive, e.g. 40 - 17 = 23.
        subtrahend = Random.Range(1, minued);
        divisor = Random.Range(2, 11);
        int quotient = Random.Range(2, 11);
        // Built from a whole quotient so integer division is exact: divisor 4 and quotient 7 give
        // 28 / 4 = 7.
        dividend = divisor * quotient;
        animations = GameObject.Find("Question Generator").GetComponent<Animation>();

        // Snapshot that Default compares against to tell whether anything happened on this
        // question.
        initscore = score;
        initlife = life;

        // Offsets of 1 to 9, so both wrong choices sit above the result.
        cho = Random.Range(1, 10);
        cho1 = Random.Range(1, 10);

        SetCurrentQuestion();
    }

    public static void ShuffleArray<T>(T[] arr)
    {
        // Walks the shared ch array from the end, swapping each entry with one at a random lower
        // index.
        for (int i = ch.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i);
            int temp = ch[i];
            ch[i] = ch[j];
            ch[j] = temp;
        }
    }

    void SetCurrentQuestion()
    {
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");

        // Yields 1 to 4, one per case, and each case also sets the question's text colour.
        operation = Random.Range(1, 5);
        Debug.Log("operation" + operation);

        switch (operation)
        {
            case 1:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.red;

                result = a + b;
                operatorString = "+";
                factText.text = a + " " + operatorString + " " + b + " = " + "?";
                break;
            case 2:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.white;
                result = minued - subtrahend;
                operatorString = "-";
                factText.text = minued + " " + operatorString + " " + subtrahend + " = " + "?";
                break;
            case 3:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.blue;
                result = multiplicand * multiplier;
                operatorString = "*";
                factText.text = multiplicand + " " + operatorString + " " + multiplier + " = " + "?";
                break;
            case 4:
                GameObject.Find("Factquest").GetComponent<Text>().color = Color.yellow;
                result = dividend / divisor;
                operatorString = "/";
                factText.text = dividend + " " + operatorString + " " + divisor + " = " + "?";
                break;
            default:
                break;
        }
        Debug.Log(result);
        // Example: result 12 with cho 3 and cho1 7 gives choices 12, 15 and 19.
        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // Equal offsets would show two identical choices. The first moves up by a and the second
        // is put cho1 above it, which separates them, since both are positive.
        if (ch[1] == ch[2])
        {
            // Example: 12, 15, 15 with a = 20 becomes 12, 35, 38.
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;

        }
        ShuffleArray(ch);

        int c1;
        int c2;
        int c3;
        // Redraws until the three indices differ, so the buttons show a permutation of ch and each
        // choice once; 2, 0, 1 puts ch[2] on the first button.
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

            }

        } while (c1 == c2 || c2 == c3 || c3 == c1);

        ch1.text = ch[c1].ToString();
        ch2.text = ch[c2].ToString();
        ch3.text = ch[c3].ToString();
    }

    public void Ch1()
    {

        // The button texts were written from ints, so the parsed value compares exactly with
        // result.
        answer = int.Parse(ch1.text);

        if (answer == result)
        {
            Debug.Log("Correct");
            // A correct pick adds 20 and updates the label, while a wrong one lowers life and lets
            // Health remove the matching icon.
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
            life--;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        // Blocks a second pick on the same question.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;

    }

    public void Ch2()
    {
        // Same flow as Ch1, for the second button.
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
            life--;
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
            life--;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }


    void Health()
    {
        // Removes one icon for the life just lost: 2 destroys Life3, 1 destroys Life2, and 0
        // destroys Life1 and calls Start on "_GM"'s END component; values below 0 do nothing.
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
            end.GetComponent<END>().Start();
        }
    }

    public void Default()
    {
        // Penalises only when score and life both still match the snapshot from the last Start;
        // otherwise the method just disables the group.
        if (initscore == score && initlife == life)
        {
            life--;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }

}
