/*
 * Shows a random true-or-false fact from a list set in the inspector, logs whether the player's
 * answer was right, and then reloads the scene to show the next fact. The pool of unanswered
 * questions is static, so it survives each reload. Start refills the pool from questions only when
 * it is null or empty, and each answer removes the current question before the reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

[System.Serializable]
public class Question
{
    public string fact;

    public bool isTrue;
    
    
}
public class GameManager : MonoBehaviour
{
    public Question[] questions;

    private static List<Question> unansweredQuestions;

    private Question currentQuestion;

    [SerializeField] private Text factText;

    [SerializeField] private float timeBetweenQuestions = 1f;
    
    void Start()
    {
        if (unansweredQuestions == null || unansweredQuestions.Count == 0)
        {
            unansweredQuestions = questions.ToList<Question>();

            
        }
        SetCurrentQuestion();
        Debug.Log(currentQuestion.fact + " is " + currentQuestion.isTrue);
    }

    void SetCurrentQuestion()
    {
        // Random.Range with int arguments leaves out the upper bound, so the index always falls
        // inside the list.
        int randomQuestionIndex = Random.Range(0, unansweredQuestions.Count);
        currentQuestion = unansweredQuestions[randomQuestionIndex];

        factText.text = currentQuestion.fact;
    }

    IEnumerator TransitiontoNextQuestion()
    {
        // The question is removed before the wait and reload, so the next Start picks only from
        // the questions that remain.
        unansweredQuestions.Remove(currentQuestion);
        yield return new WaitForSeconds(timeBetweenQuestions);
        
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void UserSelectTrue()
    {
        if (currentQuestion.isTrue)
        {
            Debug.Log("Correct");
        }
        else
        {
            Debug.Log("Wrong");
        }   
        StartCoroutine(TransitiontoNextQuestion());
    }
    public void UserSelectFalse()
    {
        if (!currentQuestion.isTrue)
        {
            Debug.Log("Correct");
        }
        else
        {
            Debug.Log("Wrong");
        }
        
        StartCoroutine(TransitiontoNextQuestion());
    }

    
}
