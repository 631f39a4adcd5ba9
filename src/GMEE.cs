/*
 * Runs the arithmetic quiz: Start draws operands and baselines, SetCurrentQuestion builds an
 * addition or subtraction and spreads the right answer and two wrong ones over three buttons, and
 * Ch1–Ch3 grade a tap. A right answer adds score, coins and experience; a wrong one sets testWrong
 * and invokes pstf's fire, leaving the life loss to wrongAns. Default handles TimerEE's timeout,
 * Skipquestion, half and hit serve power-ups and obstacles, and Health redraws the life icons for
 * the current life.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 

public class GMEE : MonoBehaviour
{
	public int life = 3;
	private int r = 3;
	public int score;
	private int initscore;
	private int initlife;

	private int a; //first no.
	private int b; //second no.
	private int minued;
	private int subtrahend;
	private int result; // Actual result
	private int answer;  //Ans from user
	/// <summary>
	/// Static, so all instances share it; holds the three choices for the current question.
	/// </summary>
	private static int[] ch = new int[3];
	private int cho;
	private int cho1;
	private int operation; //Operator
	public GameObject Anim;
	public GameObject Anim2;
	public Text plus;
	public Text resultNow;
	public Text resultNow2;
	public Press_Space_to_Fire pstf;

	/// <summary>
	/// Set by a wrong tap so Default skips its timeout penalty; wrongAns clears it.
	/// </summary>
	public bool testWrong;
	public GameObject health1;
	private GameObject end;

	[SerializeField] private Text factText; 
	[SerializeField] private Text ch1; 
	[SerializeField] private Text ch2; 
	[SerializeField] private Text ch3;
	[SerializeField] private Text Life;
	[SerializeField] private Text Score;
	private int money;
	private string operatorString;
	private bool skipquestion = false;

	public float sizeX = 100;
    public float sizeY = 40;
    public float offsetY = 40;
    public float offsetX = 40;
	private bool t1= false;
	public TutorialController tutor1;

	public TimeManager timeManager;
	public int tempppft;
	
	Animation animations;
	public void Start()
	{
		Anim.GetComponent<Animator>().SetInteger("Add", 0);
		Anim2.GetComponent<Animator>().SetInteger("res", 0);
		// Drawn only in Start, so each new operand pair needs another Start call, as SlowdownEE
		// makes. Int Random.Range excludes its maximum, giving 1..10.
		a = Random.Range(1, 11);
		b = Random.Range(1, 11);
		minued = Random.Range(1, 11);
		// minued 8 gives subtrahend 1..7, so the difference is at least 1; minued 1 makes both
		// bounds 1 and the difference 0.
		subtrahend = Random.Range(1, minued); //handling negative results
		animations = GameObject.Find("Question Generator").GetComponent<Animation>();
		money = 10;
		// Default treats an unchanged score and life as an unanswered question.
		initscore = score;
		initlife = life;
		// Offsets 1..9, so neither wrong choice equals the result.
		cho = Random.Range(1,10);
		cho1 =  Random.Range(1,10);
		GameObject.Find("_GM").GetComponent<TimerEE>().Start();
		SetCurrentQuestion();
	}

	/// <summary>
	/// Works on the static ch array in place, from the end down. j is drawn from 0..i-1, never i,
	/// so every entry moves: [r,x,y] becomes [x,y,r] or [y,r,x].
	/// </summary>
	public static void ShuffleArray<T>(T[] arr)   
	{         
		for(int i=ch.Length-1;i>0;i--)         
		{             
			//Random generator             
			int j = Random.Range(0, i);              
			int temp = ch[i];             
			ch[i] = ch[j];             
			ch[j] = temp;         
		}     
	}
	private void SetCurrentQuestion()
	{
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().questionloaded();
        // Every answer, skip and timeout path locks this panel, so each question unlocks it.
        GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = true;
		animations.Play("Fadein");//FadeIn anim
		GameObject.Find("_GM").GetComponent<MoneyHandlingEE>().OnquestionLoad();
		// Random.Range(1, 3) gives 1 or 2, so the default case is not reached.
		operation = Random.Range(1, 3);
		Debug.Log("operation" + operation);
		switch (operation)
		{
			//Give the question in both display order and store the result in a variable
			 case 1:
				GameObject.Find("Factquest").GetComponent<Text>().color = Color.red;
				result = a + b;  
				operatorString = "+";                 
				factText.text = a.ToString()+" "+operatorString+" "+b.ToString()+ " = ?";                  
				break;
			 
			 case 2:
				GameObject.Find("Factquest").GetComponent<Text>().color = Color.white;
				result = minued - subtrahend;
				operatorString = "-";
				factText.text = minued.ToString() + " " + operatorString + " " +  subtrahend.ToString() + " = ?"; 
				break;
			 
			 default:                      
				break;         
			 }
		
		Debug.Log(result);
		// Choice 0 is always the right answer; the shuffle and c1..c3 below decide which button
		// shows it.
		ch[0] =  result;
		ch[1]= result + cho;
		ch[2] = result + cho1;
		// If both offsets match, the second wrong choice grows by a and the third is put cho1
		// above it, e.g. result 7, offsets 3 and 3 give 10+a and 13+a.
		if (ch[1] == ch[2]) {
			ch[1] = ch[1] + a;
			ch[2] = ch[1] + cho1;
		}
		//Suffel method
		ShuffleArray<int>(ch);
		int c1;
		int c2;
		int c3;
		
		// Retries until c1, c2 and c3 are a permutation of 0, 1 and 2, so each choice shows on
		// exactly one button.
		do
		{
				c1 = Random.Range(0,3); 
				c2 = Random.Range(0,3);  
				c3 = Random.Range(0,3); 
				if (c1 == c2 || c2 == c3 || c3 == c1)
				{
						c1 = Random.Range(0,3); 
						c2 = Random.Range(0,3);  
						c3 = Random.Range(0,3);
						
				}
				else
				{
						
				}
		}while(c1 == c2 || c2 == c3 || c3 == c1);
		ch1.text = ch[c1].ToString(); 
		ch2.text = ch[c2].ToString(); 
		ch3.text = ch[c3].ToString(); 
	}
    
	//Button choices
	public void Ch1()
	{
			// An empty button, which half() leaves behind when it clears a choice, does nothing.
			if (!int.TryParse(ch1.text, out answer)) return;

			// Right: +20 score, the coin reward, the monkey's object destroyed and the success
			// animation. Wrong: testWrong set and pstf's fire invoked a second later; life is
			// untouched here, so Health redraws the icons for the current life and wrongAns takes
			// the life later.
			if(answer == result)
			{
					Debug.Log("Correct");
					correct();
					score = score + 20;
					animations.Play("Fadeout");//FadeOut anim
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
				animations.Play("Fadeout");//FadeOut anim
				timeManager.ResumeNormal();
				Health();
				answer = 0;
				GameObject.Find("Fail").GetComponent<AudioSource>().Play();
				GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
			}
			// Both branches end with the panel locked and power-up buttons hidden, so the question
			// takes one tap.
			GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("_GM").GetComponent<MoneyHandlingEE>().Onquestionexit();
	}
	public void Ch2()
	{
			if (!int.TryParse(ch2.text, out answer)) return;
			// Same grading as Ch1, for the second button.
			if(answer == result)
			{
					Debug.Log("Correct");
					correct();
					Debug.Log(initscore);
					score = score + 20;
					animations.Play("Fadeout");//FadeOut anim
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
				animations.Play("Fadeout");//FadeOut anim
				timeManager.ResumeNormal();
				Health();
				answer = 0;
				GameObject.Find("Fail").GetComponent<AudioSource>().Play();
				GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
			}
			GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("_GM").GetComponent<MoneyHandlingEE>().Onquestionexit();
	}

	public void Ch3()
	{
			if (!int.TryParse(ch3.text, out answer)) return;
			// Same grading as Ch1, for the third button.
			if(answer == result)
			{
					Debug.Log("Correct");
					correct();
					score = score + 20;
					animations.Play("Fadeout");//FadeOut anim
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
				animations.Play("Fadeout");//FadeOut anim
				timeManager.ResumeNormal();
				Health();
				answer = 0;
				GameObject.Find("Fail").GetComponent<AudioSource>().Play();
			}
			GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("_GM").GetComponent<MoneyHandlingEE>().Onquestionexit();
	}
	

	/// <summary>
	/// Reads life without changing it: at 2 the third icon goes, at 1 the second goes and health1
	/// shows, at 0 health1 hides and ENDEE.retriesleft on _GM takes over; 3 or more does nothing.
	/// </summary>
	public void Health()
	{
			end = GameObject.Find("_GM");
			if (life  == 2)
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
				end.GetComponent<ENDEE>().retriesleft();
			}
	}
	
	public void Default()
	{
		// Charges a penalty only for an untouched question: score and life still at the Start
		// baselines, no skip, no wrong tap pending. A right answer moving score 40 to 60 avoids
		// it. The flag and panel resets run either way.
		if(initscore == score && initlife == life && !skipquestion && !testWrong)
		{
			GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().removeC();
			pstf.Invoke("fire", 1f);
			animations.Play("Fadeout");//FadeOut anim
			timeManager.ResumeNormal();
			Health();
			 GameObject.Find("Fail").GetComponent<AudioSource>().Play();
		}
		skipquestion = false;
		GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("_GM").GetComponent<MoneyHandlingEE>().Onquestionexit();
	}

	/// <summary>
	/// Gives 10 experience and half the coin reward (5); skipquestion keeps the coming timeout from
	/// charging a penalty.
	/// </summary>
	public void Skipquestion()
	{
		Anim.GetComponent<Animator>().SetInteger("Add", 1);
		Anim2.GetComponent<Animator>().SetInteger("res", 1);
		resultNow.text = "Skipped !";
		resultNow2.text = "Skipped !";
		Invoke("correct",1f);
		plus.text = "+5";
		LevelSystem.AddCurrentExp(10);
		MoneySystem.AddMoney(money/2);
		skipquestion = true;
		animations.Play("Fadeout");//FadeOut anim
		timeManager.ResumeNormal();
		GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
		answer = 0;
	}

	/// <summary>
	/// Needs all three buttons to hold integers, as int.Parse throws on an empty one. When exactly
	/// one shows result, one of the other two is emptied at random; otherwise nothing changes.
	/// </summary>
	public void half()
	{
		int choice1 = int.Parse(ch1.text);
		int choice2 = int.Parse(ch2.text);
		int choice3 = int.Parse(ch3.text);
		if(choice1 == result && choice2 != result && choice3 != result)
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
		else if(choice1 != result && choice2 == result && choice3 != result)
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
		else if(choice1 != result && choice2 != result && choice3 == result)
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
		else{}
	}

	/// <summary>
	/// Costs 5 coins, all coins when 1..4 are left (3 coins shows "-3"), or with no coins a life
	/// followed by Health.
	/// </summary>
	public void hit()
	{
		if(MoneySystem.GetMoney() >= 5)
		{
				MoneySystem.AddMoney(-5);
				plus.text = "-5";
				Anim.GetComponent<Animator>().SetInteger("Add", 2);
				Invoke("correct",1f);
		}
		else if (MoneySystem.GetMoney() < 5 && MoneySystem.GetMoney() > 0)
		{
				int coins = MoneySystem.GetMoney();
				MoneySystem.AddMoney(-coins);
				plus.text = "-" + coins.ToString();
				Anim.GetComponent<Animator>().SetInteger("Add", 2);
				Invoke("correct",1f);
		}
		else
		{
				life = life - 1;
				
				Health();
		}
		GameObject.Find("Obstacle").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Both cases add 20 experience; only case 1 plays Goofy. correct() clears the banners a second
	/// later.
	/// </summary>
	private void RandomCorrectAnim()
	{
		int animChoice = Random.Range(1,3);
		GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
		Anim.GetComponent<Animator>().SetInteger("Add", 1);
		Anim2.GetComponent<Animator>().SetInteger("res", 1);
		resultNow.text = "Correct !";
		resultNow2.text = resultNow.text;
		Invoke("correct",1f);
		plus.text = "+10";
		switch(animChoice)
		{
				case 1:
					GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Goofy();
					LevelSystem.AddCurrentExp(20);
					break;
				case 2:
					GameObject.Find("monkey").GetComponent<MonkeyAnimationController>();
					LevelSystem.AddCurrentExp(20);
					break;
				default: break;
		}
	}

	/// <summary>
	/// Takes one life, plays Hit while life remains or sets IsFalling at 0, redraws icons, then
	/// clears pstf and testWrong so the next timeout is charged normally.
	/// </summary>
	public void wrongAns()
	{
		GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
			life = life - 1;
			if(life > 0)
			{
				GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
			}
			else {
				GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling",true);
			}
			Health();
		pstf.clear();
		testWrong = false;
			resultNow.text = "Wrong !";
			resultNow2.text = "Wrong !";
			Anim2.GetComponent<Animator>().SetInteger("res", 1);
			Invoke("correct",1f);
			Handheld.Vibrate();
	}
	/// <summary>
	/// Returns both feedback animators to state 0; invoked a second after each banner.
	/// </summary>
	public void correct()
	{
		Anim.GetComponent<Animator>().SetInteger("Add", 0);
		Anim2.GetComponent<Animator>().SetInteger("res", 0);
	}
	

}
