/*
 * Holds the round's shared flags, amounts and counters in one object that any script reaches
 * through GameManager.Instance. It is a plain class, not a component, so its values persist across
 * scene loads until code resets them.
 */
using UnityEngine;

public class GameManager {
	
	private static GameManager instance = null;

	public bool Press_F1;
	public bool Press_F2;
	public bool Amount_Check;
	public bool Enter_amount;
	public bool Enter_Cash;
	public bool Calculate_Total;
	public bool Call_Next;
	public bool Put_in_Counter;

	public int Count_Press;
	public float PressPlus;

	public bool Press_Val;
	public int Shop_Val;

	public float Returned_Amount;
	public int Count_Order;
	public int Total_Amount;
	public int Val1,Val2,Val3;
	public float Cash_Received;

	public float PressEqual;

	/// <summary>
	/// The amount owed for the round, then the change still due. It is a float because change can
	/// include 0.5 and 0.25 coins.
	/// </summary>
	public float Amount_Due;
	public int Val2_assign;

	public float Item_Price;


	public float Remaining_Time;
	public bool Stop_Time;

	public Vector3 Old_Pos;

	public int Count_Enternum,Count_Press_Dot;

	public bool Item_Called;
	public int Selected_Level;
	public float Returned_Total;
	public bool Payment_Cash,Payment_Card;
	public int Enter_Atm_Num,Atm_Nums,Atm_Press_Dot;
	public float Atm_Total_Val;
	public bool Swp_card;
	public bool cardto_customer;
	public int Put_Card;
	public bool Customer_Bill;

    public bool Showads;


	public bool IsAdReady;



	public float TimeObject=60f;

	private GameManager() {
	}
	
	/// <summary>
	/// Created on first access. The private constructor leaves this getter as the only way to get
	/// an instance, so all callers share one set of values.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			
			return instance;
		}
	}
}
