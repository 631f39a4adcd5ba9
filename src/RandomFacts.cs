using UnityEngine;
using System;//for serializiton

using UnityEngine.UI;


public class RandomFacts : MonoBehaviour
{
    GUIStyle style;
    public float timer = 0f;//Sets a float timer to a value of 0
    public float secondaryTimer = 0f;//Sets a float secondarytimer to a value of 0

    private bool hasTextRun = false;//sets a bool to false
    /// <summary>
    /// Must be assigned in the Inspector, since Update writes to it every frame.
    /// </summary>
    public Text Randomtext;//Gets a pubic text to use
    private string[] randomText = //Array of different strings for the text to pick from
    {
       "Multiplication is the same repeated additions",
       "“Times” means group of",
       "You can reverse the order of the factors and the product slays the same (commutative property)",
       "A number x1 stays the same (identify property)",
       "When you multiply 2 numbers the product is larger than the factors unless one of the factors is zero, one or negative",
       "Any number multiplied by 0 equals zero (zero property)",
       "The number of 0’s in the product is equal to the number of 0’s in the factors. If they are multiples of 10.",

        "The word MATHEMATICS came from a greek word mathema which means learning, study, science.",
        "Dsycalculia means difficulty in learning mathematics, such as difficulty in understanding numbers, and learning math facts.",
        "Math is used a lot in physical theraphy.",
        "Over 70% of all jobs requires maths.",
        "On average maths graduates earn more than any other profession.",
        "2,520 is the smallest number that can be exactly divided by all number 1 to 10.",
        "The bible contains 3, 566, 480 letters or 810, 697 words.",
        "MATHEMATICS is not about numbers, equations, computations, or algorithms : its about UNDERSTANDING.",
        "When you multiply 1089 by 9, the answer you get is 9801, which is the exact reverse of the number 1089.",
        "When you multiply 111,111,111 by 111,111,111  you get 12,345,678,987,654,321"

    };

    string myText = " ";



    void Start()
    {
        // Start and the first Update run in the same frame, so that frame's delta counts twice
        // toward the first 3 s pick.
        timer = timer + Time.deltaTime;// adds the delta time method to timer
        // Range with ints excludes the upper bound, so the index runs 0 to Length-1.
        myText = randomText[UnityEngine.Random.Range(0, randomText.Length)];// sets my text to a random number and 
                                                                            //gets the range so all text in the array is picked
    }

    void Update()
    {
        timer = timer + Time.deltaTime;// adds the delta time method to timer
        if (timer>=3f)// if timer is equal to or is greater than 3f
        {
            //if the timer reaches 3 seconds it picks a new text
            myText = randomText[UnityEngine.Random.Range(0, randomText.Length)];// sets my text to a random number and gets the range so all text in the array is picked

            hasTextRun = true;// sets the bool to true
            timer = 0; //then it will reset the value back to 0
        }
        // This runs after the pick above, so in a frame where both fire the fresh fact is cleared
        // at once.
        if (hasTextRun==true)// if Hastextran is true
        {
            // Later picks do not reset this timer, so it counts from the first pick after a clear.
            // For example, a pick at 3 s is cleared near 18 s, and the next 3 s pick refills the
            // blank.
            secondaryTimer = secondaryTimer + Time.deltaTime;// adds the delta time method to second timer
            if (secondaryTimer >= 15f)// if second timer is equal to or is greater than 15f
            {
                myText = " "; // set the text to nothing(" ")
                secondaryTimer = 0;/* then sets the value of secondarytimer back to 0 */
                hasTextRun = false; //as well as setting the value of hasTextRun to false 
            }
        }
        Randomtext.text = myText;
    }

}
