/*
 * Handles the checkout: the calculator keypad, the customer's cash or card payment, the card
 * terminal keypad, and leaving or replaying the level. Click1 fills the display positions and Val1
 * to Val3. Press_Plus or Equal_to then joins them into one number. Press_Plus checks it against
 * Item_Price and adds it to Amount_Due, while Equal_to checks it against the Cash_Received that
 * Click_Customer picked and turns Amount_Due into change or 0. On the card route, Click_Atm_Ok
 * compares the terminal total with Amount_Due. The counters and flags live on GameManager.Instance
 * and are shared with Update, which ends the round once Amount_Due is 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


public partial class Scene6 : MonoBehaviour
{


    /// <summary>
    /// Calculator keypad: 10 stands for the 0 key and 11 for the decimal point. Up to three
    /// positions, MyNum1 to MyNum3, fill left to right, and Count_Enternum counts them; presses
    /// after the third are ignored. With Enter_Cash false the item price is being entered;
    /// otherwise the cash amount is.
    /// </summary>
    void Click1 (int val)
    {


        // The click sound plays on every call, including presses that change nothing, such as a
        // fourth digit or a refused point.
        GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
        // Start leaves Enter_Cash true, and Move_Bag clears it once the calculator is in place;
        // Click_Clear clears it too. A correct price in Press_Plus sets it again, and so does
        // Click_Minus.
        if(GameManager.Instance.Enter_Cash==false)
        {
            if (GameManager.Instance.Count_Enternum == 0)
            {
                // The zero key arrives as 10 and is mapped to 0 before it is shown or stored, so
                // Val1 holds 0 for it; a point keeps 11.
                if (val == 10) {
                    val = 0;
                }
                if (val == 11) {
                    // Count_Press_Dot allows one point per entry. A refused point leaves
                    // Count_Enternum as it is, so the next digit still goes to this position.
                    // Press_Plus and Click_Clear reset it.
                    if (GameManager.Instance.Count_Press_Dot == 0) {
                        MyNum1.text = ".";
                        // Val1 keeps 11 for a point, but Press_Plus reads MyNum1.text, so the
                        // number is built from "." and not from 11.
                        GameManager.Instance.Val1 = val;
                        GameManager.Instance.Count_Enternum++;
                        GameManager.Instance.Count_Press_Dot++;
                        Plus.text = string.Empty;
                        // PL is enabled as soon as a position holds something; Press_Plus and
                        // Click_Clear disable it again.
                        GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
                    }
                } else {
                    // Order 9 brings the digit forward; Press_Plus after a correct price, and
                    // Click_Clear, push it back to 0.
                    MyNum1.GetComponent<Renderer> ().sortingOrder = 9;
                    MyNum1.text = string.Empty + val;
                    GameManager.Instance.Press_F1 = true;
                    GameManager.Instance.Val1 = val;
                    Plus.text = string.Empty;
                    GameManager.Instance.Count_Enternum += 1;
                    GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
                }
            } 
            else if (GameManager.Instance.Count_Enternum == 1) 
            {
                if (val == 10) {
                    val = 0;
                }
                if (val == 11) {
                    if (GameManager.Instance.Count_Press_Dot == 0) {
                        // A point at this position sets neither Val2 nor PL; Press_Plus still
                        // picks it up from MyNum2.text.
                        MyNum2.text = ".";
                        // Once two positions are in use, the digits are placed at fixed x values
                        // 0.15 apart, -2.56 and -2.41, and the third position adds -2.26. The
                        // entry then reads left to right even after Press_Plus or Click_Clear has
                        // moved MyNum1 elsewhere.
                        MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                        MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                        GameManager.Instance.Count_Enternum += 1;
                        MyNum2.GetComponent<Renderer> ().sortingOrder = 9;
                        GameManager.Instance.Count_Press_Dot += 1;
                    }
                } else {
                    MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                    MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                    MyNum2.GetComponent<Renderer> ().sortingOrder = 9;
                    MyNum2.text = string.Empty + val;
                    GameManager.Instance.Val2 = val;
                    GameManager.Instance.Press_F2 = true;
                    GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
                    GameManager.Instance.Count_Enternum += 1;
                }
            } 
            else if (GameManager.Instance.Count_Enternum == 2)
            {
                // An accepted press at this position brings the count to 3, after which Click1
                // does nothing until Press_Plus or Click_Clear sets it back to 0.
                if (val == 10) {
                    val = 0;
                }
                if (val == 11) {
                    if (GameManager.Instance.Count_Press_Dot == 0) {
                        MyNum3.text = ".";
                        MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                        MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                        MyNum3.transform.position = new Vector3 (-2.26f, 1.912082f, 0);
                        GameManager.Instance.Count_Enternum++;
                        MyNum3.GetComponent<Renderer> ().sortingOrder = 9;
                        GameManager.Instance.Count_Press_Dot += 1;

                    }
                } else {
                    MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                    MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                    MyNum3.transform.position = new Vector3 (-2.26f, 1.912082f, 0);
                    MyNum3.GetComponent<Renderer> ().sortingOrder = 9;
                    MyNum3.text = string.Empty + val;
                    // Press_Plus reads the third position from Val3, an int, rather than from
                    // MyNum3.text.
                    GameManager.Instance.Val3 = val;
                    GameManager.Instance.Press_F2 = true;
                    GameManager.Instance.Count_Enternum += 1;
                    GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
                }

            }
        }
        else
        {
            // Cash entry, used for the amount the customer pays. At the first position a point is
            // written and counted without looking at Count_Press_Dot, and Val1 is stored either
            // way.
            if (GameManager.Instance.Count_Enternum == 0)
            {
                if (val == 10) {
                    val = 0;
                }
                MyNum1.GetComponent<Renderer> ().sortingOrder = 9;
                if (val == 11) {
                    MyNum1.text = ".";
                    GameManager.Instance.Count_Press_Dot++;
                } else {
                    MyNum1.text = string.Empty + val;
                }
                // Unlike price entry, the first cash position leaves PL as it is.
                GameManager.Instance.Press_F1 = true;
                GameManager.Instance.Val1 = val;
                Plus.text = string.Empty;
                GameManager.Instance.Count_Enternum += 1;
            }

            else if (GameManager.Instance.Count_Enternum == 1)
            {
                // The zero key at the second position takes this separate branch, which also
                // raises Count_Press; Start and Click_Clear reset that counter.
                if (val == 10) {
                    val = 0;
                    MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                    MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                    MyNum2.GetComponent<Renderer> ().sortingOrder = 9;
                    MyNum2.text = string.Empty + val;
                    GameManager.Instance.Val2 = val;
                    GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
                    GameManager.Instance.Count_Enternum++;
                    GameManager.Instance.Count_Press++;
                }
                else if (val == 11) {
                    // A second point is refused and the count stays at 1.
                    if (GameManager.Instance.Count_Press_Dot == 0) {
                        MyNum2.text = ".";
                        MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                        MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                        GameManager.Instance.Count_Enternum += 1;
                        MyNum2.GetComponent<Renderer> ().sortingOrder = 9;
                        GameManager.Instance.Count_Press_Dot += 1;
                    }
                } else {
                    MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                    MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                    MyNum2.GetComponent<Renderer> ().sortingOrder = 9;
                    MyNum2.text = string.Empty + val;
                    GameManager.Instance.Val2 = val;
                    GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
                    GameManager.Instance.Count_Enternum += 1;
                }
            } 
            else if(GameManager.Instance.Count_Enternum == 2)
            {
                // After the third cash position the count is 3, and Equal_to builds its number
                // from MyNum1.text, Val2 and Val3.
                if (val == 10) {
                    val = 0;
                }
                MyNum1.transform.position = new Vector3 (-2.56f, 1.912082f, 0);
                MyNum2.transform.position = new Vector3 (-2.41f, 1.912082f, 0);
                MyNum3.transform.position = new Vector3 (-2.26f, 1.912082f, 0);
                MyNum3.GetComponent<Renderer> ().sortingOrder = 9;
                MyNum3.text = string.Empty + val;
                GameManager.Instance.Val3 = val;
                GameManager.Instance.Press_F2 = true;
                GameManager.Instance.Count_Enternum += 1;
                GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = true;
            }
        }
    }

    /// <summary>
    /// Parses the keyed positions into PressPlus and, during price entry, checks the result against
    /// Item_Price. A match adds it to Amount_Due and switches the keypad to cash entry; a mismatch
    /// shows an error and restarts the entry. Count_Press_Dot is cleared first so the next entry
    /// may take a point again.
    /// </summary>
    void Press_Plus()
    {
        GameManager.Instance.Count_Press_Dot = 0;
        GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
        GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = false;
        // Only two or three filled positions are parsed; with fewer, PressPlus keeps its previous
        // value. Parsing uses the invariant culture, so "." is the decimal separator on any device
        // locale.
        if (GameManager.Instance.Count_Enternum == 2) {
            // The first two positions are read from their text so a point there is kept: "4" and
            // "5" give "45"; "4", "." and "5" give "4.5"; "." and "5" give ".5".
            Plus.text = MyNum1.text + MyNum2.text;
            Plus.GetComponent<Renderer> ().sortingOrder = 0;
            GameManager.Instance.PressPlus = float.Parse (Plus.text, CultureInfo.InvariantCulture);
            GameManager.Instance.Count_Enternum = 0;
        } 
        else if (GameManager.Instance.Count_Enternum == 3)
        {
            // Three positions join the first two texts with Val3: "1", "2" and 0 give "120", and
            // "2", "." and 5 give "2.5".
            Plus.text = MyNum1.text + MyNum2.text + GameManager.Instance.Val3;
            Plus.GetComponent<Renderer> ().sortingOrder = 0;
            GameManager.Instance.PressPlus = float.Parse (Plus.text, CultureInfo.InvariantCulture);
            GameManager.Instance.Count_Enternum = 0;
        }
        // In cash entry the parse above still runs and resets the count, but nothing is compared
        // here.
        if (GameManager.Instance.Enter_Cash == false)
        {
            // Both sides come from float.Parse. An item whose name starts "2.5" therefore matches
            // the keys 2, point, 5, which give "2.5", but not 2, 5, which give 25.
            if (GameManager.Instance.Item_Price == GameManager.Instance.PressPlus) {
                // Amount_Due is the amount owed for the round and adds up each correctly priced
                // item.
                GameManager.Instance.Amount_Due = GameManager.Instance.Amount_Due + GameManager.Instance.PressPlus;
                Plus.GetComponent<Renderer> ().sortingOrder = 9;
                MyNum1.GetComponent<Renderer> ().sortingOrder = 0;
                MyNum2.GetComponent<Renderer> ().sortingOrder = 0;
                MyNum3.GetComponent<Renderer> ().sortingOrder = 0;
                Indicator.GetComponent<Renderer> ().sortingOrder = 12;
                // Plus then shows the running total: an item at 2.5 followed by one at 5 gives
                // "7.5".
                Plus.text = string.Empty + GameManager.Instance.Amount_Due;
                // Amount_Check is cleared here; Start and the timeout branch of Update set it
                // true.
                GameManager.Instance.Amount_Check = false;
                GameManager.Instance.Press_F1 = false;
                GameManager.Instance.Press_F2 = false;

                iTween.MoveTo(Bag, iTween.Hash("x", 3.2377f, "y", -1.0032f, "time", 0.5f, "easetype", iTween.EaseType.linear));

                // Indicator is put back at a fixed start before its looping move, so each loop
                // runs from the same point wherever an earlier tween had left it.
                Indicator.transform.position = new Vector2 (-2.8115f, -2.2504f);

                iTween.MoveTo(Indicator, iTween.Hash("x", 3.2377f, "y", -2.077f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
                // From here keypad presses take the cash branch of Click1 until Move_Bag or
                // Click_Clear clears Enter_Cash.
                GameManager.Instance.Enter_Cash = true;

            } else {

                // A wrong price restarts the entry at the first position. Count_Enternum returns
                // to 0, while the texts and Val fields stay until they are overwritten or
                // Click_Clear empties them.
                GameManager.Instance.Count_Enternum = 0;
                MyNum1.transform.position = new Vector3 (-2.53f, 1.912082f, 0);
                Text1.text = "incorrect value";

                // Indicator3 slides in to x -4.519 with the error; Click_Clear moves it back to
                // -6.519.
                iTween.MoveTo(Indicator3, iTween.Hash("x", -4.519f, "y", 1.3733f, "time", 0.4f, "easetype", iTween.EaseType.linear));
            }
        }
    }

    /// <summary>
    /// Abandons the current keypad entry and returns the keypad to price entry by clearing
    /// Enter_Cash. Amount_Due is kept and shown again in Plus, so items already priced stay
    /// counted.
    /// </summary>
    void Click_Clear()
    {
        GameManager.Instance.Count_Press_Dot = 0;
        GameManager.Instance.Count_Enternum = 0;
        GameObject.Find ("Button_Sound").GetComponent<AudioSource> ().Play ();
        MyNum1.transform.position =new Vector3 (-2.5655f,1.912082f,0);
        MyNum2.transform.position = new Vector3(-2.41f,1.912082f,0);
      
        GameObject.Find ("PL").GetComponent<tk2dButton> ().enabled = false;
        GameManager.Instance.Val1 = 0;
        GameManager.Instance.Val2 = 0;
        GameManager.Instance.Val3 = 0;
        MyNum1.text = string.Empty;
        MyNum2.text = string.Empty;
        MyNum3.text = string.Empty;
        Text1.text = string.Empty;
        Plus.text = string.Empty + GameManager.Instance.Amount_Due;
        Plus.GetComponent<Renderer> ().sortingOrder = 9;
        MyNum1.GetComponent<Renderer> ().sortingOrder = 0;
        MyNum2.GetComponent<Renderer> ().sortingOrder = 0;
        MyNum3.GetComponent<Renderer> ().sortingOrder = 0;
        GameManager.Instance.Count_Press = 0;
        GameManager.Instance.Press_F1 = false;
        GameManager.Instance.Enter_Cash = false;

        iTween.MoveTo(Indicator3, iTween.Hash("x", -6.519f, "y", 1.3733f, "time", 0.4f, "easetype", iTween.EaseType.linear));

    }

    /// <summary>
    /// Hands over the customer's payment. With cash chosen, it picks from a fixed table an amount
    /// at least as large as Amount_Due, moves matching note objects and records the amount in
    /// Cash_Received. With card chosen, it makes Card1 draggable. Each branch sets its flag back to
    /// true, so it runs once per choice made in Make_Payment_cash or Make_Payment_card.
    /// </summary>
    void Click_Customer()
    {
        if (GameManager.Instance.Payment_Cash == false)
        {
            // The first matching bound wins. For example, 8 gives $10 and 65 gives $70, while
            // exactly 70 fails "< 70" and gives $100. 120 gives $150, and 145 fails "< 140" and
            // gives $200. At 450 or more no branch runs, no notes move, and Cash_Received keeps
            // its earlier value, 0 from Start.
            if (GameManager.Instance.Amount_Due <= 10)
            {
                // Notes are scene objects found by name and slid to x 2.080103, at y 0.889, 0.417
                // or 0.
                iTween.MoveTo(GameObject.Find("Cash10"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                Cash_R.text = " $10";
                // Cash_Received is the amount Equal_to expects to be typed; Cash_R shows it with a
                // dollar sign.
                GameManager.Instance.Cash_Received = 10;
            }
            else if (GameManager.Instance.Amount_Due <= 20)
            {
                Cash_R.text = " $20";
                GameManager.Instance.Cash_Received = 20;
                iTween.MoveTo(GameObject.Find("Cash10"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("2Cash10"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }
            else if (GameManager.Instance.Amount_Due <= 50)
            {
                iTween.MoveTo(GameObject.Find("Cash50"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                Cash_R.text = " $50";
                GameManager.Instance.Cash_Received = 50;
            }
            else if (GameManager.Instance.Amount_Due <= 60)
            {
                iTween.MoveTo(GameObject.Find("Cash50"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Cash10"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                Cash_R.text = " $60";
                GameManager.Instance.Cash_Received = 60;

            }
            else if (GameManager.Instance.Amount_Due < 70)
            {
                iTween.MoveTo(GameObject.Find("Cash50"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Cash10"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("2Cash10"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                Cash_R.text = " $70";
                GameManager.Instance.Cash_Received = 70;

            }
            else if (GameManager.Instance.Amount_Due < 100)
            {
                Cash_R.text = " $100";
                GameManager.Instance.Cash_Received = 100;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            }
            else if (GameManager.Instance.Amount_Due == 100)
            {
                // Exactly 100 has its own branch, so it does not reach the "< 140" bound and get
                // $150.
                Cash_R.text = " $100";
                GameManager.Instance.Cash_Received = 100;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }
            else if (GameManager.Instance.Amount_Due < 140)
            {
                Cash_R.text = " $150";
                GameManager.Instance.Cash_Received = 150;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Cash50"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }
            else if (GameManager.Instance.Amount_Due < 200)
            {
                Cash_R.text = " $200";
                GameManager.Instance.Cash_Received = 200;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("1Cash100"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }
            else if (GameManager.Instance.Amount_Due < 250)
            {
                Cash_R.text = " $250";
                GameManager.Instance.Cash_Received = 250;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("1Cash100"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Cash50"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }
            else if (GameManager.Instance.Amount_Due < 300)
            {
                Cash_R.text = " $300";
                GameManager.Instance.Cash_Received = 300;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("1Cash100"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("2Cash100"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            }
            else if (GameManager.Instance.Amount_Due < 400)
            {
                Cash_R.text = " $400";
                GameManager.Instance.Cash_Received = 400;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("1Cash100"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("2Cash100"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("3Cash100"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }
            else if (GameManager.Instance.Amount_Due < 450)
            {
                Cash_R.text = " $450";
                GameManager.Instance.Cash_Received = 450;
                iTween.MoveTo(GameObject.Find("Cash100"), iTween.Hash("x", 2.080103f, "y", 0.8890951f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("1Cash100"), iTween.Hash("x", 2.080103f, "y", 0.4174f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("2Cash100"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("3Cash100"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("Cash50"), iTween.Hash("x", 2.080103f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

            }

            // Boy's button is disabled so the hand-over is not repeated, and Min is enabled so
            // Click_Minus can switch the keypad to cash entry. Text2 slides up to y 6.19 until
            // Amount_Customer brings it back.
            Wallet.GetComponent<Renderer> ().sortingOrder = 6;
            iTween.MoveTo(Text2, iTween.Hash("x", -0.3995759f, "y", 6.19334f, "time", 0.3f, "easetype", iTween.EaseType.linear));
            Boy.GetComponent<tk2dButton> ().enabled = false;
            GameObject.Find ("Min").GetComponent<tk2dButton> ().enabled = true;
            GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
            // Starting by name finds Amount_Customer on this component; renaming the method
            // without changing this string stops it starting.
            StartCoroutine ("Amount_Customer");
            GameManager.Instance.Payment_Cash = true;


        }

        // Card route: Card1 is drawn at order 8 and given a Drag component and an enabled collider
        // so it can be moved, and Indicator6 loops until Swipe_Card stops it.
        if (GameManager.Instance.Payment_Card == false)
        {
            GameObject.Find("Card1").GetComponent<Renderer>().sortingOrder = 8;
            GameObject.Find("Card1").AddComponent<Drag>();
            GameObject.Find("Card1").GetComponent<BoxCollider>().enabled = true;
            GameManager.Instance.Payment_Card = true;
            GameObject.Find("Indicator6").GetComponent<Renderer>().sortingOrder = 10;
            iTween.MoveTo(GameObject.Find("Indicator6"), iTween.Hash("x", 2.493126f, "y", -1.545823f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", "loop"));

        }

        // Boy's collider is disabled whichever route ran.
        Boy.GetComponent<BoxCollider> ().enabled = false;

    }

    /// <summary>
    /// Half a second after the cash hand-over, enables the Equal button, which Equal_to disables
    /// again on a correct amount. It also brings Text2 back with the "enter-amount-=" sprite at a
    /// smaller scale.
    /// </summary>
    IEnumerator Amount_Customer()
    {
        yield return new WaitForSeconds (0.5f);
        GameObject.Find ("Equal").GetComponent<tk2dButton> ().enabled = true;
        Text2.GetComponent<tk2dSprite> ().SetSprite ("enter-amount-=");
        Text2.transform.localScale = new Vector2 (0.4f, 0.6f);
        iTween.MoveTo(Text2, iTween.Hash("x", -0.3995759f, "y", 2.19334f, "time", 0.3f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Switches the keypad to cash entry for the amount the customer handed over. Disabling Min
    /// limits this to once until Click_Customer enables it again.
    /// </summary>
    void Click_Minus()
    {
        GameManager.Instance.Enter_Cash = true;
        GameObject.Find("Min").GetComponent<tk2dButton>().enabled = false;

    }

    /// <summary>
    /// Checks the cash amount typed in cash entry against Cash_Received. With Count_Enternum other
    /// than 2 or 3 nothing happens, not even the click sound.
    /// </summary>
    void Equal_to()
    {
        if (GameManager.Instance.Count_Enternum == 2)
        {
            GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
            MyNum1.GetComponent<Renderer>().sortingOrder = 0;
            MyNum2.GetComponent<Renderer>().sortingOrder = 0;
            // Two positions: "5" and "0" give 50.
            Plus.text = MyNum1.text + MyNum2.text;
            Plus.GetComponent<Renderer>().sortingOrder = 9;
            GameManager.Instance.PressEqual = float.Parse(Plus.text, CultureInfo.InvariantCulture);
            // Exact float match: typing 5 and 0 gives 50, which equals a Cash_Received of 50.
            if (GameManager.Instance.PressEqual == GameManager.Instance.Cash_Received)
            {
                // Exact payment leaves nothing owed, so Amount_Due becomes 0 and Update can
                // finish the round. Put_in_Counter is cleared only on this path.
                if (GameManager.Instance.Amount_Due == GameManager.Instance.Cash_Received)
                {

                    GameManager.Instance.Amount_Due = GameManager.Instance.Amount_Due - GameManager.Instance.Cash_Received;
                    Plus.text = string.Empty + GameManager.Instance.Amount_Due;
                    iTween.MoveTo(Counter, iTween.Hash("x", 3.07f, "y", -1.504142f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    // Calculate_Total is cleared and Equal disabled on both success paths.
                    GameManager.Instance.Calculate_Total = false;
                    GameManager.Instance.Put_in_Counter = false;
                    GameObject.Find("Equal").GetComponent<tk2dButton>().enabled = false;
                    Indicator2.GetComponent<Renderer>().sortingOrder = 20;
                    // Indicator2 is put at a fixed start before its looping move, as Indicator is
                    // in Press_Plus.
                    Indicator2.transform.position = new Vector2(3.25f, 0.6196f);
                    iTween.MoveTo(Indicator2, iTween.Hash("x", 3.2377f, "y", -1.5893f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
                    Text1.GetComponent<Renderer>().sortingOrder = 0;

                }
                else
                {

                    GameManager.Instance.Amount_Due = GameManager.Instance.Amount_Due - GameManager.Instance.Cash_Received;
                    // The float is turned into text with the device's current culture and parsed
                    // back below with that same culture, unlike the invariant parses elsewhere.
                    Plus.text = string.Empty + GameManager.Instance.Amount_Due;
                    // Click_Customer picks a Cash_Received at least as large as the Amount_Due it
                    // saw, so here the difference is negative and its text starts with the minus
                    // sign that Remove drops: 45 - 50 gives "-5", then "5".
                    Plus.text = Plus.text.Remove(0, 1);
                    // Amount_Due now holds the change still owed, and Update ends the round only
                    // once it is back to 0.
                    GameManager.Instance.Amount_Due = float.Parse(Plus.text);
                    iTween.MoveTo(Counter, iTween.Hash("x", 3.07f, "y", -1.504142f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    GameManager.Instance.Calculate_Total = false;
                    GameObject.Find("Equal").GetComponent<tk2dButton>().enabled = false;
                    Indicator2.GetComponent<Renderer>().sortingOrder = 20;
                    Indicator2.transform.position = new Vector2(3.25f, 0.6196f);
                    iTween.MoveTo(Indicator2, iTween.Hash("x", 3.2377f, "y", -1.5893f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
                    Text1.GetComponent<Renderer>().sortingOrder = 0;
                }
            }
            else
            {
                // A wrong amount leaves Amount_Due, Count_Enternum and the Equal button as they
                // are, shows the error text and slides Indicator3 in as for a wrong price.
                Text1.GetComponent<Renderer>().sortingOrder = 9;
                Text1.text = "incorrect value";
                iTween.MoveTo(Indicator3, iTween.Hash("x", -4.519f, "y", 1.3733f, "time", 0.4f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (GameManager.Instance.Count_Enternum == 3)
        {
            GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
            MyNum1.GetComponent<Renderer>().sortingOrder = 0;
            MyNum2.GetComponent<Renderer>().sortingOrder = 0;
            MyNum3.GetComponent<Renderer>().sortingOrder = 0;
            // Three positions, the first read from its text so a point there is kept: "1", 0 and 0
            // give 100.
            Plus.text = MyNum1.text + GameManager.Instance.Val2 + GameManager.Instance.Val3;
            Plus.GetComponent<Renderer>().sortingOrder = 9;
            GameManager.Instance.PressEqual = float.Parse(Plus.text, CultureInfo.InvariantCulture);
            if (GameManager.Instance.PressEqual == GameManager.Instance.Cash_Received)
            {
                if (GameManager.Instance.Amount_Due == GameManager.Instance.Cash_Received)
                {

                    GameManager.Instance.Amount_Due = GameManager.Instance.Amount_Due - GameManager.Instance.Cash_Received;
                    Plus.text = string.Empty + GameManager.Instance.Amount_Due;
                    iTween.MoveTo(Counter, iTween.Hash("x", 3.07f, "y", -1.504142f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    GameManager.Instance.Calculate_Total = false;
                    GameManager.Instance.Put_in_Counter = false;
                    GameObject.Find("Equal").GetComponent<tk2dButton>().enabled = false;
                    Indicator2.GetComponent<Renderer>().sortingOrder = 20;
                    Indicator2.transform.position = new Vector2(3.25f, 0.6196f);
                    iTween.MoveTo(Indicator2, iTween.Hash("x", 3.2377f, "y", -1.5893f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
                    Text1.GetComponent<Renderer>().sortingOrder = 0;

                }
                else
                {

                    GameManager.Instance.Amount_Due = GameManager.Instance.Amount_Due - GameManager.Instance.Cash_Received;
                    Plus.text = string.Empty + GameManager.Instance.Amount_Due;
                    // Drops the leading minus as in the two-position case: 80 - 100 gives "-20",
                    // then "20".
                    Plus.text = Plus.text.Remove(0, 1);
                    GameManager.Instance.Amount_Due = float.Parse(Plus.text);
                    iTween.MoveTo(Counter, iTween.Hash("x", 3.07f, "y", -1.504142f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("Equal").GetComponent<tk2dButton>().enabled = false;
                    GameManager.Instance.Calculate_Total = false;
                    Indicator2.GetComponent<Renderer>().sortingOrder = 20;
                    Indicator2.transform.position = new Vector2(3.25f, 0.6196f);
                    iTween.MoveTo(Indicator2, iTween.Hash("x", 3.2377f, "y", -1.5893f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", "loop"));
                    Text1.GetComponent<Renderer>().sortingOrder = 0;

                }
            }
            else
            {
                Text1.GetComponent<Renderer>().sortingOrder = 9;
                Text1.text = "incorrect value";
                iTween.MoveTo(Indicator3, iTween.Hash("x", -4.519f, "y", 1.3733f, "time", 0.4f, "easetype", iTween.EaseType.linear));
            }
        }
    }

    /// <summary>
    /// Prompts for the payment 0.3 seconds after Make_Payment_cash, Make_Payment_card or Update
    /// starts it. The two checks are separate, so with both flags false the "receive" sprite is set
    /// last and stays. Boy's button is enabled again here after Click_Customer disabled it.
    /// </summary>
    IEnumerator Receive_Cash()
    {
        yield return new WaitForSeconds(0.3f);
        if (GameManager.Instance.Payment_Cash == false)
        {
            Text2.GetComponent<tk2dSprite>().SetSprite("text");
        }
        if (GameManager.Instance.Payment_Card == false)
        {
            Text2.GetComponent<tk2dSprite>().SetSprite("receive");
        }

        Boy.GetComponent<tk2dButton>().enabled = true;
        iTween.MoveTo(Text2, iTween.Hash("x", -0.3995759f, "y", 2.52f, "time", 0.5f, "easetype", iTween.EaseType.linear));


    }


    /// <summary>
    /// Card terminal keypad with four positions, ATnum1 to ATnum4, counted by Enter_Atm_Num. Each
    /// position takes 1 to 9, 10 as 0 and 11 as a single decimal point; later positions ignore
    /// other values. Presses after the fourth only play the sound.
    /// </summary>
    void Enter_Atm_Amount(int Num)
    {

        // The first position accepts whatever Num arrives, maps 10 to 0 and 11 to a point, and
        // advances on every press. A point here is counted, so later positions refuse another.
        if(GameManager.Instance.Enter_Atm_Num==0)
        {
            if (Num == 10)
            {
                Num = 0;
            }
            if (Num == 11)
            {
                ATnum1.text = ".";
                GameManager.Instance.Atm_Press_Dot++;
            }
            else
            {
                ATnum1.text = string.Empty + Num;
            }
            GameManager.Instance.Enter_Atm_Num += 1;
        }
        else if(GameManager.Instance.Enter_Atm_Num==1)
        {
            // At later positions a refused press leaves Enter_Atm_Num unchanged, so the next press
            // tries the same position again.
            if (GameManager.Instance.Atm_Press_Dot == 0 && Num == 11)
            {
                ATnum2.text = ".";
                GameManager.Instance.Enter_Atm_Num++;
                GameManager.Instance.Atm_Press_Dot++;
            }
            else if(Num>0 && Num<10)
            {
                ATnum2.text = string.Empty + Num;
                GameManager.Instance.Enter_Atm_Num += 1;

            }
            else if (Num == 10)
            {
                Num = 0;
                ATnum2.text = string.Empty + Num;
                GameManager.Instance.Enter_Atm_Num += 1;

            }
        }
        else if(GameManager.Instance.Enter_Atm_Num==2)
        {
            if (GameManager.Instance.Atm_Press_Dot == 0 && Num == 11)
            {
                GameManager.Instance.Atm_Press_Dot++;
                GameManager.Instance.Enter_Atm_Num++;
                ATnum3.text = ".";
            }
            else if (Num > 0 && Num < 10)
            {
                ATnum3.text = string.Empty + Num;
                GameManager.Instance.Enter_Atm_Num += 1;

            }
            else if (Num == 10)
            {
                Num = 0;
                ATnum3.text = string.Empty + Num;
                GameManager.Instance.Enter_Atm_Num += 1;

            }
        }
        else if(GameManager.Instance.Enter_Atm_Num==3)
        {
            if (GameManager.Instance.Atm_Press_Dot == 0 && Num == 11)
            {
                GameManager.Instance.Atm_Press_Dot++;
                GameManager.Instance.Enter_Atm_Num++;
                ATnum4.text = ".";
            }
            else if (Num > 0 && Num < 10)
            {
                ATnum4.text = string.Empty + Num;
                GameManager.Instance.Enter_Atm_Num += 1;

            }
            else if (Num == 10)
            {
                Num = 0;
                ATnum4.text = string.Empty + Num;
                GameManager.Instance.Enter_Atm_Num += 1;

            }
        }
        // Text_1 is pushed back to order 0 on every press; Clear_Atm raises it to 20 again.
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("Text_1").GetComponent<Renderer>().sortingOrder = 0;
    }

    /// <summary>
    /// Joins the terminal positions typed so far into Total_A and compares the parsed value with
    /// Amount_Due. A match closes the terminal and sets up the receipt and the card's return; a
    /// mismatch shows Incorrect_Val. Both outcomes reset Enter_Atm_Num and Atm_Press_Dot, so typing
    /// starts again at the first position.
    /// </summary>
    void Click_Atm_Ok()
    {
        // Example: keys 1, 2, point, 5 leave Enter_Atm_Num at 4 and give "12.5".
        if (GameManager.Instance.Enter_Atm_Num == 1)
        {
            Total_A.text = ATnum1.text;
        }
        else if (GameManager.Instance.Enter_Atm_Num == 2)
        {
            Total_A.text = ATnum1.text + ATnum2.text;
        }
        else if (GameManager.Instance.Enter_Atm_Num == 3)
        {
            Total_A.text = ATnum1.text + ATnum2.text + ATnum3.text;
        }
        else if (GameManager.Instance.Enter_Atm_Num == 4)
        {
            Total_A.text = ATnum1.text + ATnum2.text + ATnum3.text + ATnum4.text;
        }

        // With no position typed, Total_A is not rebuilt and Atm_Total_Val keeps its previous
        // value, 0 from Start.
        if(GameManager.Instance.Enter_Atm_Num>0)
        {
            GameManager.Instance.Atm_Total_Val = float.Parse(Total_A.text, CultureInfo.InvariantCulture);
        }

        // Exact float match, so 12.5 typed equals an Amount_Due of 12.5. The invariant parse reads
        // the point the same on every locale.
        if(GameManager.Instance.Amount_Due== GameManager.Instance.Atm_Total_Val)
        {
            ATnum1.GetComponent<Renderer>().sortingOrder = 0;
            ATnum2.GetComponent<Renderer>().sortingOrder = 0;
            ATnum3.GetComponent<Renderer>().sortingOrder = 0;
            ATnum4.GetComponent<Renderer>().sortingOrder = 0;
            GameManager.Instance.Enter_Atm_Num = 0;
            GameManager.Instance.Atm_Press_Dot = 0;
            Incorrect_Val.GetComponent<Renderer>().sortingOrder = 0;
            Text2.GetComponent<tk2dSprite>().SetSprite("place-receipt");
            GameObject.Find("Voucher").transform.position = new Vector2(1.322312f, -0.3661375f);
            iTween.ScaleTo(GameObject.Find("Voucher"), iTween.Hash("scale", new Vector3(0.3f, 0.2f, 0), "time", 0.6f, "easetype", iTween.EaseType.easeInOutSine));
            // Micro_Atm slides out to x 7.84; Swipe_Card is what brings it in to x 2.15.
            iTween.MoveTo(Micro_Atm, iTween.Hash("x", 7.84f, "y", -0.71f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("Card1").GetComponent<tk2dSprite>().SetSprite("atm-card");
            GameObject.Find("Card1").transform.localScale = new Vector3(0.4f, 0.4f, 0);
            // Card1 gets a Drag component again and a collider size to go with its "atm-card"
            // sprite and 0.4 scale; cardto_customer, true since Start, is cleared.
            GameObject.Find("Card1").AddComponent<Drag>();
            GameObject.Find("Card1").GetComponent<BoxCollider>().size = new Vector3(2.36f, 1.38f, 1);
            GameManager.Instance.cardto_customer = false;
            GameObject.Find("Indicator7").GetComponent<Renderer>().sortingOrder = 10;
            iTween.MoveTo(GameObject.Find("Indicator7"), iTween.Hash("x", 2.442675f, "y", 1.025815f, "time", 0.7f, "easetype", iTween.EaseType.linear, "looptype", "loop"));

        }
        else
        {
            // On a mismatch the digits are pushed back but their texts are kept; Clear_Atm empties
            // them and returns them to order 15.
            Incorrect_Val.GetComponent<Renderer>().sortingOrder = 15;
            ATnum1.GetComponent<Renderer>().sortingOrder = 0;
            ATnum2.GetComponent<Renderer>().sortingOrder = 0;
            ATnum3.GetComponent<Renderer>().sortingOrder = 0;
            ATnum4.GetComponent<Renderer>().sortingOrder = 0;
            GameManager.Instance.Enter_Atm_Num = 0;
            GameManager.Instance.Atm_Press_Dot = 0;
            GameObject.Find("Text_1").GetComponent<Renderer>().sortingOrder = 0;

        }
        GameObject.Find("Click2_Sound").GetComponent<AudioSource>().Play();

    }

    /// <summary>
    /// Flips and places Card1, stops Indicator6 and slides the card down over one second. The
    /// terminal Micro_Atm is brought in at 0.7 seconds, before that move ends. Being public, it can
    /// be started from outside this class.
    /// </summary>
    public IEnumerator Swipe_Card()
    {
        GameObject.Find("Machine_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("Card1").GetComponent<tk2dSprite>().SetSprite("turned-card");
        GameObject.Find("Card1").transform.localScale = new Vector3(0.8f, 0.8f, 0);
        GameObject.Find("Card1").transform.position = new Vector2(2.040702f, -0.2740791f);
        GameObject.Find("Indicator6").GetComponent<Renderer>().sortingOrder = 0;
        // Lowering Indicator6's order alone would leave its looping tween from Click_Customer
        // running; Stop ends its MoveTo tweens.
        iTween.Stop(GameObject.Find("Indicator6"), "MoveTo");
        iTween.MoveTo(GameObject.Find("Card1"), iTween.Hash("x", 2.03f, "y", -2.1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        iTween.MoveTo(Micro_Atm, iTween.Hash("x", 2.15f, "y", -0.71f, "time", 0.1f, "easetype", iTween.EaseType.linear));

    }

    /// <summary>
    /// Resets the terminal keypad. It brings the digits back to order 15 after Click_Atm_Ok pushed
    /// them to 0, and raises Text_1 to 20.
    /// </summary>
    void Clear_Atm()
    {
        ATnum1.text = string.Empty;
        ATnum2.text = string.Empty;
        ATnum3.text = string.Empty;
        ATnum4.text = string.Empty;
        Total_A.text = string.Empty;
        ATnum1.GetComponent<Renderer>().sortingOrder = 15;
        ATnum2.GetComponent<Renderer>().sortingOrder = 15;
        ATnum3.GetComponent<Renderer>().sortingOrder = 15;
        ATnum4.GetComponent<Renderer>().sortingOrder = 15;
        GameManager.Instance.Atm_Press_Dot = 0;
        GameManager.Instance.Enter_Atm_Num = 0;
        Incorrect_Val.GetComponent<Renderer>().sortingOrder = 0;
        GameObject.Find("Click2_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("Text_1").GetComponent<Renderer>().sortingOrder = 20;
    }

    /// <summary>
    /// The 0.4 second wait lets the level sound play before build index 0 is loaded.
    /// </summary>
    IEnumerator Home()
    {
        GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Reloads the current scene by build index, chosen by which marker object exists: Scene6 gives
    /// 2, Scene9 3, Scene5 4 and Scene11 5. The checks are separate ifs, so every marker present
    /// requests its own load.
    /// </summary>
    IEnumerator Replay()
    {
        GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.4f);
        if (GameObject.Find("Scene6"))
        {
            Application.LoadLevel(2);
        }
        if (GameObject.Find("Scene9"))
        {
            Application.LoadLevel(3);
        }
        if (GameObject.Find("Scene5"))
        {
            Application.LoadLevel(4);
        }
        if (GameObject.Find("Scene11"))
        {
            Application.LoadLevel(5);
        }
        // These lines run in the same step after any load request: Level_Failed slides away to y
        // 6.32 and ShowAdWhenReady starts.
        iTween.MoveTo(Level_Failed, iTween.Hash("x", 0f, "y", 6.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        StartCoroutine(ShowAdWhenReady());

    }
}
