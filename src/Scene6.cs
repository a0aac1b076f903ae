/*
 * Sets up and runs one checkout round. Start resets the shared GameManager state and slides in the
 * level picker. Update then calls items in through Move_Bag, opens the payment panel after level +
 * 2 orders, runs the timer and ends the round as won or failed. The same class serves several
 * scenes, told apart by which object named Scene6, Scene9, Scene5 or Scene11 exists; that choice
 * sets the customer's height, the star component and the level Replay reloads. Move_Bag prices
 * each item from its name, and the checkout handlers then change Amount_Due and the flags Update
 * watches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.Advertisements;
using UnityEngine;

public partial class Scene6 : MonoBehaviour
{

    public GameObject Boy, Bag, Text2, Calculator;
    public tk2dTextMesh MyNum1, MyNum2, MyNum3;
    /// <summary>
    /// Plus shows the keyed number and then the running Amount_Due; Cash_R shows the amount handed
    /// over, and Timer the seconds left.
    /// </summary>
    public tk2dTextMesh Text1, Plus, Cash_R, Timer, Cash_Returned;
    /// <summary>
    /// Item prefabs Move_Bag spawns from. At least one is needed, as Random.Range(0, 0) returns 0
    /// and indexing an empty array throws.
    /// </summary>
    public GameObject[] MyObj;
    /// <summary>
    /// Holds the price prefix cut from the last spawned item's name.
    /// </summary>
    public string Get_name;
    public GameObject Counter, Wallet, Indicator, Indicator2, Indicator3;
    public GameObject Payment, Leve_Bg, Level_Comp, Level_Failed, Micro_Atm;
    /// <summary>
    /// Card terminal display: four positions, with Total_A for their joined text and Incorrect_Val
    /// for a wrong total.
    /// </summary>
    public tk2dTextMesh ATnum1, ATnum2, ATnum3, ATnum4, Total_A, Incorrect_Val;

    private void Awake()
    {
        // Start calls VisibleAdmob again after InitializeAdmobInterstitial.
        AdsHandler.Instance.VisibleAdmob();

    }

    /// <summary>
    /// Puts every GameManager field this round reads into its starting state. Several flags lock
    /// something while true. Stop_Time holds the timer. Call_Next and Customer_Bill keep the
    /// round-complete check in Update from firing. Enter_Cash sends keypad presses to the cash
    /// branch of Click1 rather than price entry.
    /// </summary>
    void Start()
    {
        GameManager.Instance.Returned_Amount = 1;
        GameManager.Instance.Amount_Check = true;
        GameManager.Instance.Enter_amount = true;
        GameManager.Instance.Enter_Cash = true;
        GameManager.Instance.Call_Next = true;
        GameManager.Instance.Put_in_Counter = true;
        GameManager.Instance.Press_Val = true;
        GameManager.Instance.Calculate_Total = true;
        GameManager.Instance.Stop_Time = true;
        GameManager.Instance.Customer_Bill = true;
        GameManager.Instance.Count_Enternum = 0;
        GameManager.Instance.Count_Order = 0;
        GameManager.Instance.Cash_Received = 0;
        GameManager.Instance.Count_Press = 0;
        GameManager.Instance.Total_Amount = 0;
        GameManager.Instance.Count_Press_Dot = 0;
        // 90 seconds, held still by Stop_Time until Select_Level clears it.
        GameManager.Instance.Remaining_Time = 90;
        GameManager.Instance.Returned_Total = 0;
        GameManager.Instance.Enter_Atm_Num = 0;
        GameManager.Instance.Atm_Nums = 0;
        GameManager.Instance.Atm_Total_Val = 0;
        GameManager.Instance.Atm_Press_Dot = 0;
        GameManager.Instance.Put_Card = 0;
        GameManager.Instance.cardto_customer = true;
        GameManager.Instance.Selected_Level = 0;
        GameManager.Instance.Item_Called = false;

        MyNum1.text = string.Empty;
        MyNum2.text = string.Empty;
        MyNum3.text = string.Empty;
        Plus.text = string.Empty;
        Text1.text = string.Empty;
        Cash_Returned.text = string.Empty;
        ATnum1.text = string.Empty;
        ATnum2.text = string.Empty;
        ATnum3.text = string.Empty;
        ATnum4.text = string.Empty;
        Total_A.text = string.Empty;
        Incorrect_Val.text = "Incorrect Value";
        Incorrect_Val.GetComponent<Renderer>().sortingOrder = 0;
         
            GameManager.Instance.Press_F1 = false;
        GameManager.Instance.Press_F2 = false;
        GameManager.Instance.Payment_Card = true;
        GameManager.Instance.Payment_Cash = true;
        GameManager.Instance.Swp_card = false;

        GameObject.Find("Particle_2").GetComponent<Renderer>().sortingOrder = 15;
        GameObject.Find("Particle_3").GetComponent<Renderer>().sortingOrder = 30;
        GameObject.Find("Particle_9").GetComponent<Renderer>().sortingOrder = 5;

        Text2.transform.localScale = new Vector2(0.5f, 0.6f);
        Cash_R.text = string.Empty;
        Cash_Returned.text = string.Empty + GameManager.Instance.Returned_Total;
        GameObject.Find("PL").GetComponent<tk2dButton>().enabled = false;
        GameManager.Instance.Val1 = 0;
        GameManager.Instance.Val2 = 0;
        GameManager.Instance.Amount_Due = 0;
        GameManager.Instance.PressPlus = 15;

         Boy.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Min").GetComponent<tk2dButton>().enabled = false;
        iTween.ScaleTo(Indicator3, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0), "time", 0.6f, "easetype", iTween.EaseType.easeInOutSine, "looptype", "pingpong"));

        // The level picker slides in; Select_Level slides it back to y 6.32.
        iTween.MoveTo(Leve_Bg, iTween.Hash("x", 0f, "y", 0.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        GameObject.Find("Equal").GetComponent<tk2dButton>().enabled = false;

        AdsHandler.Instance.InitializeAdmobInterstitial();
        AdsHandler.Instance.VisibleAdmob();
    }

    /// <summary>
    /// Calls in one item. Boy moves to a height set by the scene marker, then a random item is
    /// spawned, priced from its name and slid to the counter. Next the calculator slides in and the
    /// keypad switches to price entry. The waits add up to 3.6 seconds before Enter_Cash is
    /// cleared.
    /// </summary>
    public IEnumerator Move_Bag()
    {

        yield return new WaitForSeconds(1);
        if(GameObject.Find("Scene5"))
        {
            iTween.MoveTo(Boy, iTween.Hash("x", 2.02f, "y", -0.03f, "time", 0.8f, "easetype", iTween.EaseType.linear));

        }
        else if (GameObject.Find("Scene11") || GameObject.Find("Scene9"))
        {
            iTween.MoveTo(Boy, iTween.Hash("x", 2.02f, "y", 0.26f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(Boy, iTween.Hash("x", 2.02f, "y", 0.69f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        }
      
        yield return new WaitForSeconds(1.3f);
        // The first three characters of the spawned object's name are its price. Every prefab in
        // MyObj must therefore start with a three-character number: "2.5..." gives 2.5 and
        // "120..." gives 120, read with a point whatever the device's locale. Anything else makes
        // float.Parse throw and ends the coroutine.
        int index = Random.Range(0, MyObj.Length);
        // Instantiate names the copy after the prefab with "(Clone)" appended, so the first three
        // characters are still the prefab's.
        GameObject item = Instantiate(MyObj[index]);
        Get_name = item.GetComponent<tk2dSprite>().name;
        Get_name = Get_name.Substring(0, 3);
        GameManager.Instance.Item_Price = float.Parse(Get_name, CultureInfo.InvariantCulture);
        iTween.MoveTo(item, iTween.Hash("x", -3.088384f, "y", -1.4573833f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        iTween.MoveTo(Calculator, iTween.Hash("x", -3.2052f, "y", 1.06f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        // Cleared last, so presses made before the calculator arrives still take Click1's cash
        // branch.
        GameManager.Instance.Enter_Cash = false;
        iTween.MoveTo(Text2, iTween.Hash("x", -0.3995759f, "y", 2.19334f, "time", 0.5f, "easetype", iTween.EaseType.linear));

       
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so build index 1 is requested on each of
        // those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }

        int level = GameManager.Instance.Selected_Level;
        if (level >= 1 && level <= 5)
        {
            // Level 3 gives 5, so items may be called while Count_Order is below 5, and at 5 the
            // payment panel opens.
            int paymentOrder = level + 2;
            // Item_Called makes this start Move_Bag only once until it is cleared again.
            if (GameManager.Instance.Count_Order < paymentOrder && !GameManager.Instance.Item_Called)
            {
                StartCoroutine("Move_Bag");
                GameManager.Instance.Item_Called = true;
            }
            if (GameManager.Instance.Count_Order == paymentOrder && GameManager.Instance.Remaining_Time > 0)
            {
                GameManager.Instance.Returned_Amount = 0;
                iTween.MoveTo(Payment, iTween.Hash("x", 0f, "y", 0.51f, "time", 0.3f, "easetype", iTween.EaseType.linear));
                Text2.GetComponent<tk2dSprite>().SetSprite("make-payment");
                iTween.MoveTo(Text2, iTween.Hash("x", -0.3995759f, "y", 2.52f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                GameObject.Find("PL").GetComponent<tk2dButton>().enabled = false;
                // At level 1, Receive_Cash waits for Make_Payment_cash or Make_Payment_card;
                // higher levels start it and enable Boy's button straight away.
                if (level > 1)
                {
                    Boy.GetComponent<tk2dButton>().enabled = true;
                    StartCoroutine("Receive_Cash");
                }
                // Moving Count_Order past paymentOrder makes both checks above false, so the panel
                // opens once and no further item is called.
                GameManager.Instance.Count_Order = paymentOrder + 1;
            }
        }

        if (GameManager.Instance.Remaining_Time > 0 && !GameManager.Instance.Stop_Time)
        {
            GameManager.Instance.Remaining_Time -= Time.deltaTime;
            // The label shows whole seconds by truncation: 89.7 shows "Time: 89".
            Timer.text = "Time: " + (int)GameManager.Instance.Remaining_Time;
        }
        else if (GameManager.Instance.Remaining_Time <= 0 && !GameManager.Instance.Stop_Time)
        {
            // Setting Stop_Time makes this run once. The won check below needs time left, so it
            // cannot fire after a timeout.
            iTween.MoveTo(Level_Failed, iTween.Hash("x", 0f, "y", 0.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            Indicator.GetComponent<Renderer>().sortingOrder = 0;
            Indicator2.GetComponent<Renderer>().sortingOrder = 0;
            Indicator3.GetComponent<Renderer>().sortingOrder = 0;
            GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder = 0;
            GameManager.Instance.Amount_Check = true;
            GameManager.Instance.Stop_Time = true;
        }

        // The round is won when the amount owed, Amount_Due, is back to 0 with time left.
        // Call_Next and Customer_Bill must both have been cleared for this to fire, and they are
        // set again below so it fires once.
        if (GameManager.Instance.Amount_Due == 0 && !GameManager.Instance.Call_Next && GameManager.Instance.Remaining_Time > 0 && !GameManager.Instance.Customer_Bill)
        {
            GameObject.Find("Particle_3").GetComponent<ParticleSystem>().Play();
            // Each scene marker has its own star component; only the first marker found in this
            // order gets Assign_Stars.
            if (GameObject.Find("Scene6"))
            {
                GameObject.Find("Scene6").GetComponent<Get_Star>().StartCoroutine("Assign_Stars");
            }
            else if (GameObject.Find("Scene9"))
            {
                GameObject.Find("Scene9").GetComponent<Get_Star2>().StartCoroutine("Assign_Stars");
            }
            else if (GameObject.Find("Scene5"))
            {
                GameObject.Find("Scene5").GetComponent<Get_Star5>().StartCoroutine("Assign_Stars");
            }
            else if (GameObject.Find("Scene11"))
            {
                GameObject.Find("Scene11").GetComponent<Get_Star6>().StartCoroutine("Assign_Stars");
            }
            iTween.MoveTo(Level_Comp, iTween.Hash("x", 0f, "y", 0.32f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
            // Parenting Bag to Boy makes it follow his move to x 8.535765, which starts after 0.9
            // seconds.
            Bag.transform.parent = Boy.transform;
            iTween.MoveTo(Boy, iTween.Hash("x", 8.535765f, "time", 0.7f, "delay", 0.9f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Call_Next = true;
            GameManager.Instance.Stop_Time = true;
            GameManager.Instance.Customer_Bill = true;
            Timer.GetComponent<Renderer>().sortingOrder = 0;
            Indicator.GetComponent<Renderer>().sortingOrder = 0;
        }
    }

    /// <summary>
    /// Three seconds after being started, runs a completion sequence like the one in Update:
    /// Level_Comp slides in, the bag shrinks and goes with Boy, and the timer stops. It leaves
    /// Customer_Bill and the stars alone.
    /// </summary>
    IEnumerator Show_Bill()
    {
        yield return new WaitForSeconds (3f);
         
     iTween.MoveTo(Level_Comp, iTween.Hash("x", 0f, "y", 0.32f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
        Bag.transform.localScale = new Vector3 (0.6f, 0.6f, 0);
        Bag.transform.parent = Boy.transform;

        iTween.MoveTo(Bag, iTween.Hash("x", 1.535765f, "y", 0.06139523f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Boy, iTween.Hash("x", 8.535765f, "time", 0.7f, "delay", 0.9f, "easetype", iTween.EaseType.linear));
        
        GameManager.Instance.Call_Next = true;
        GameManager.Instance.Stop_Time = true;
        Timer.GetComponent<Renderer>().sortingOrder = 0;
    }

    /// <summary>
    /// Polls once per frame until Unity Ads reports an ad ready, then shows it; Replay starts it.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }

}
