/*
 * Shows the current money and lets the player buy a skip for 10 or a half for 5, calling the GMEE
 * component on _GM when MoneySystem.BuyItem succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyHandling : MonoBehaviour
{
    int valueskip;
    int valuehalf;
    [SerializeField] private Text Money;
    [SerializeField] private Button Skip;
    [SerializeField] private Button Half;
    /// <summary>
    /// Re-checks every frame: Skip needs at least 10 money and Half needs at least 5, the same
    /// prices the buy methods charge.
    /// </summary>
    private void Update()
    {
        Money.text = MoneySystem.GetMoney().ToString();
        if(MoneySystem.GetMoney() > 9)
        {
            Skip.interactable = true;
        }else
        {
            Skip.interactable=false;
        }
        if(MoneySystem.GetMoney() > 4)
        {
            Half.interactable=true;
        }else
        {
            Half.interactable=false;
        }
    }



    public void buyskip()
    {
            valueskip = 10;

        
        if (MoneySystem.BuyItem(valueskip))
        {
            GameObject.Find("_GM").GetComponent<GMEE>().Skipquestion();

            Skip.interactable = false;
        }
    }
    /// <summary>
    /// Disables both buttons whether or not the purchase went through; Update turns them back on
    /// the next frame if money still allows.
    /// </summary>
    public void buyhalf()
    {
            valuehalf = 5;
        if (MoneySystem.BuyItem(valuehalf))
        {
            GameObject.Find("_GM").GetComponent<GMEE>().half();
        }
        Half.interactable = false;
        Skip.interactable = false;

    }
}
