/*
 * Runs a simpler quiz with addition and subtraction only. Start draws operands and offsets and
 * builds a question; SetCurrentQuestion colours the question text by operation and fills three
 * answer buttons in random order; Ch1, Ch2 and Ch3 grade a press. The wrong path here lowers life
 * itself before calling Health. At 0 lives Health removes the last icon and calls Endm.Start on
 * _GM, and there is no revive, money or experience.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GMElem : MonoBehaviour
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

    public int life = 3;
    public int score;
    int r = 3;
    int initscore, initlife;
    int a, b, minued, subtrahend, result, answer, cho, cho1, operation;
    public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;
    GameObject end;
    string operatorString;
    static int[] ch = new int[3];


    public TimeManager timeManager;

    private Animation animations;
    // Use this for initialization
    public void Start()
    {
        // Operands run from 1 to 51. When minued is 1, Range(1, 1) returns 1, so the question
        // becomes 1 - 1 with result 0.
        a = UnityEngine.Random.Range(1, 52);
        b = UnityEngine.Random.Range(1, 52);
        minued = UnityEngine.Random.Range(1, 52);
        subtrahend = UnityEngine.Random.Range(1, minued);
        animations = UnityEngine.GameObject.Find("Question Generator").GetComponent<Animation>();
        // Default reads this snapshot to detect an unanswered question.
        initscore = score;
        initlife = life;
        cho = UnityEngine.Random.Range(1, 10);
        cho1 = UnityEngine.Random.Range(1, 10);
        SetCurrentQuestion();
    }
    public static void ShuffleArray<T>(T[] arr)
    {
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
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
        animations.Play("Fadein");

        // Range(1, 3) gives only 1 or 2, so the default case is never reached.
        operation = UnityEngine.Random.Range(1, 3);
        UnityEngine.Debug.Log("operation" + operation);
        switch (operation)
        {
            case 1:
                // Addition is shown in red and subtraction in white on the Factquest text.
                UnityEngine.GameObject.Find("Factquest").GetComponent<Text>().color = UnityEngine.Color.red;
                result = a + b;
                operatorString = "+";
                factText.text = "" + a + " " + operatorString + " " + b + " = ?";
                break;
            case 2:
                UnityEngine.GameObject.Find("Factquest").GetComponent<Text>().color = UnityEngine.Color.white;
                result = minued - subtrahend;
                operatorString = "-";
                factText.text = "" + minued + " " + operatorString + " " + subtrahend + " = ?";
                break;
            default:
                break;
        }

        UnityEngine.Debug.Log(result);

        ch[0] = result;
        ch[1] = result + cho;
        ch[2] = result + cho1;
        // Equal distractors would show the same number twice, so they are shifted apart. Example:
        // result 12 with cho = cho1 = 4 and a = 7 gives 23 and 27.
        if (ch[1] == ch[2])
        {
            ch[1] = ch[1] + a;
            ch[2] = ch[1] + cho1;
        }
        ShuffleArray(ch);
        int c1, c2, c3;
        // Redraws until c1, c2 and c3 are three different indexes, so each value in ch appears on
        // exactly one button.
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
        // int.Parse needs numeric text. This class never blanks a button, so the three texts
        // always hold the numbers set in SetCurrentQuestion.
        answer = int.Parse(ch1.text);
        if (answer == result)
        {
            UnityEngine.Debug.Log("Correct");
          
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = "" + score;
            answer = 0;
            
            UnityEngine.GameObject.Find("Correct").GetComponent<AudioSource>().Play();
        }
        else
        {
            UnityEngine.Debug.Log("Wrong");
            // Life is lowered here, then Health updates the icons. From 3, a first mistake leaves
            // 2 and removes Life3.
            life = life - 1;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
    public void Ch2()
    {
        answer = int.Parse(ch2.text);
        if (answer == result)
        {
            UnityEngine.Debug.Log("Correct");
            UnityEngine.Debug.Log(initscore);
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = "" + score;
            answer = 0;
           
            UnityEngine.GameObject.Find("Correct").GetComponent<AudioSource>().Play();
        }
        else
        {
            UnityEngine.Debug.Log("Wrong");
            life = life - 1;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
    public void Ch3()
    {
        answer = int.Parse(ch3.text);
        if (answer == result)
        {
            UnityEngine.Debug.Log("Correct");
          
            score = score + 20;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Score.text = "" + score;
            answer = 0;
           
            UnityEngine.GameObject.Find("Correct").GetComponent<AudioSource>().Play();
        }
        else
        {
            UnityEngine.Debug.Log("Wrong");
            life = life - 1;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            answer = 0;
            
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
    void Health()
    {
        end = UnityEngine.GameObject.Find("_GM");
        if (life == 2)
        {
            Destroy(UnityEngine.GameObject.Find("Life3"));
        }
        if (life == 1)
        {
            Destroy(UnityEngine.GameObject.Find("Life2"));
        }
        // At 0 the last icon is removed and the end sequence starts on the Endm component of _GM.
        if (life == 0)
        {
            Destroy(UnityEngine.GameObject.Find("Life1"));
            end.GetComponent<Endm>().Start();
        }

    }
    public void Default()
    {
        // Counts as a miss only if neither score nor life has changed since Start. A miss lowers
        // life the same way a wrong answer does.
        if (initscore == score && initlife == life)
        {
            life = life - 1;
            animations.Play("Fadeout");
            timeManager.ResumeNormal();
            Health();
            
            UnityEngine.GameObject.Find("Fail").GetComponent<AudioSource>().Play();
        }
        UnityEngine.GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
    }
   
   
}
