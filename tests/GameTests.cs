using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each part of the game, then the rules they rest on.
/// </summary>
public class GameTests : Play
{
	[Fact]
	public void Map_unlocks_shops_by_saved_score_and_refuses_a_locked_one ()
	{
		// Saved before the load so the map reads it: at 10 shop 2 opens and shop 3 stays locked.
		PlayerPrefs.SetInt ("TotalScore", 10);
		Do ("load 1", "wait 2.2");
		Assert.Equal (1f, Find ("Shop4").transform.localScale.x);
		Assert.Equal (0.7381f, At ("Car3").x, 3);
		Assert.Equal (1f, Find ("Shop2").GetComponent<tk2dSprite> ().color.x);
		Assert.Equal (0, Order ("Lock1"));
		Assert.Equal (5, Order ("Lock2"));

		// A sorting order of 15 shows the locked-shop text and 0 hides it again after 1.5 s.
		Do ("click Shop3");
		Assert.Equal (15, Order ("SceneText"));
		Do ("wait 1.5");
		Assert.Equal (0, Order ("SceneText"));

		Do ("click Shop2");
		Assert.NotNull (Find ("Scene9"));
		// The first Escape goes back to the map, the second leaves it too, so Scene3 is gone while
		// Sound stays.
		Do ("key Escape", "key Escape");
		Assert.NotNull (Find ("Sound"));
		Assert.Null (Find ("Scene3"));
	}

	[Fact]
	public void Picking_a_level_starts_the_timer_and_brings_the_customer_and_an_item ()
	{
		Do ("load 2", "wait 1", "click Level3", "wait 1");
		Assert.Equal (6.32f, At ("Leve_Bg").y, 3);
		Assert.Equal ("Time: 88", Text ("Timer"));
		Do ("wait 2");
		Assert.Equal (2.02f, At ("Boy").x, 3);
		// An item's name begins with its price, so "7.5..." gives 7.5.
		Assert.Equal (float.Parse (Item ().name.Substring (0, 3)), State.Item_Price);
	}

	[Fact]
	public void Price_entry_adds_the_right_price_refuses_a_wrong_one_and_clears ()
	{
		Open_Shop (2, "Scene6", 1);
		Do ("click Level1", "wait 3.7");
		Type ("Key", "75");
		Do ("click PL");
		Assert.Equal ("incorrect value", Text ("Text1"));
		Assert.True (State.Amount_Check);

		Do ("click Clear");
		Assert.Equal ("", Text ("MyNum1"));
		Assert.Equal ("", Text ("Text1"));
		Assert.Equal ("0", Text ("Plus"));

		Price_Item ();
		Do ("wait 0.5");
		Assert.Equal ("7.5", Text ("Plus"));
		Assert.False (State.Amount_Check);
		Assert.Equal (3.2377f, At ("Bag").x, 3);

		// A device whose locale writes 7,5 still reads the item's 7.5 and the typed 7 . 5.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo ("fr-FR");
		try {
			Open_Shop (2, "Scene6", 1);
			Do ("click Level1", "wait 3.7");
			Price_Item ();
			Assert.Equal (7.5f, State.Amount_Due);
		} finally {
			// Restored in finally, since the tests run one after another and would otherwise
			// inherit fr-FR.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void Keypad_fills_three_positions_with_one_point ()
	{
		Do ("load 2", "click Level1", "wait 3.7");
		// Three positions hold at most one point: the second point and the 7 are dropped, leaving
		// 1.5.
		Type ("Key", "1..57");
		Assert.Equal ("1", Text ("MyNum1"));
		Assert.Equal (".", Text ("MyNum2"));
		Assert.Equal ("5", Text ("MyNum3"));
		Do ("click PL");
		Assert.Equal (1.5f, State.PressPlus);
	}

	[Fact]
	public void Level_plus_two_bagged_items_bring_the_payment_panel ()
	{
		Open_Shop (2, "Scene6", 1);
		Do ("click Level1");
		// Level 1 needs three items: two leave the panel off screen, the third brings it in, and 3
		// × 7.5 = 22.5 is due.
		Bag_Items (2);
		Do ("wait 1");
		Assert.Equal (6.51f, At ("Payment").y, 3);
		Bag_Items (1);
		Do ("wait 1");
		Assert.Equal (0.51f, At ("Payment").y, 3);
		Assert.Equal (22.5f, State.Amount_Due);
	}

	[Fact]
	public void An_item_bags_only_when_priced_and_inside_the_bag_zone ()
	{
		Do ("load 2", "click Level1", "wait 3.7");
		string item = Item ().name;
		// Dropped unpriced, the item springs back to where it lay.
		Do ("drag " + item + " 3 -0.5", "wait 0.6");
		Assert.Equal (-3.088384f, At (item).x, 3);
		Price_Item ();
		// The bag zone's edge lies between x 1.97 and 1.98.
		Do ("drag " + item + " 1.97 0", "wait 0.6");
		Assert.Equal (-3.088384f, At (item).x, 3);
		Assert.Equal (0, State.Count_Order);
		Do ("drag " + item + " 1.98 0");
		Assert.Equal (1, State.Count_Order);
		Assert.Same (Find ("Bag").transform, Find (item).transform.parent);
	}

	[Fact]
	public void Cash_payment_takes_the_customers_notes_and_leaves_the_change_due ()
	{
		// Level 1 milk: 22.5 due, the customer hands 50, and 50 − 22.5 = 27.5 is left as change.
		Pay_Cash (1, 1);
		Assert.Equal (" $50", Text ("Cash_R"));
		Assert.Equal (2.080103f, At ("Cash50").x, 3);
		Assert.Equal ("27.5", Text ("Plus"));
		Assert.Equal (27.5f, State.Amount_Due);
		Assert.Equal (3.07f, At ("Counter").x, 3);
	}

	[Fact]
	public void Notes_in_the_till_add_up_to_the_cash_received_and_open_the_change_step ()
	{
		Pay_Cash (1, 1);
		Fill_Till ();
		Assert.Equal (50, State.Total_Amount);
		Assert.Equal ("return-balance", Sprite ("Text1"));
		Assert.False (State.Put_in_Counter);
		Assert.Null (Find ("Cash50"));
	}

	[Fact]
	public void Exact_cash_skips_the_change_step ()
	{
		// Level 2 soap: 4 × 2.5 = 10 due and the customer hands exactly 10, so no change is owed.
		Pay_Cash (2, 0);
		Assert.Equal (0, State.Amount_Due);
		Fill_Till ();
		Assert.Equal ("place-receipt", Sprite ("Text1"));
		Assert.False (State.Call_Next);
	}

	[Fact]
	public void Change_counts_down_and_refuses_a_piece_larger_than_due ()
	{
		Pay_Cash (1, 1);
		Fill_Till ();
		Vector3 start = At ("50rupee1");
		// A 50 is larger than the 27.5 due, so it returns to its place and the due is unchanged.
		Do ("drag 50rupee1 1.8 1", "wait 0.6");
		Assert.Equal (start.x, At ("50rupee1").x, 3);
		Assert.Equal (27.5f, State.Amount_Due);

		Do ("drag 10rupee1 1.8 1");
		Assert.Equal ("Cash Returned = 10", Text ("Cash_Returned"));
		Assert.Equal (17.5f, State.Amount_Due);
		Give_Change ();
		Assert.Equal ("Cash Returned = 27.5", Text ("Cash_Returned"));
		Assert.Equal ("place-receipt", Sprite ("Text1"));
		Assert.False (State.Call_Next);
	}

	[Fact]
	public void The_receipt_completes_the_round_with_stars_for_the_time_left ()
	{
		Pay_Cash (1, 1);
		Fill_Till ();
		Give_Change ();
		Do ("drag Voucher 2 1", "wait 2");
		Assert.Equal (0.32f, At ("Level_Comp").y, 3);
		Assert.Equal (20, Order ("Star3"));
		Assert.Equal (8.535765f, At ("Boy").x, 3);
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalScore"));
		Assert.True (State.Stop_Time);
	}

	[Theory]
	[InlineData (3, 45f, "TotalScore_2", 2)]
	[InlineData (4, 30f, "TotalScore_3", 1)]
	[InlineData (5, 61f, "TotalScore_4", 3)]
	public void Each_shop_saves_its_stars_under_its_own_key (int scene, float time_left, string key, int stars)
	{
		// Starting at 4 shows that stars are added to the saved total, not written over it.
		PlayerPrefs.SetInt (key, 4);
		Do ("load " + scene, "wait 0.1");
		State.Remaining_Time = time_left;
		State.Call_Next = false;
		State.Customer_Bill = false;
		Do ("wait 1.5");
		// With 61 s left 3 stars are added, with 45 two, with 30 one.
		Assert.Equal (4 + stars, PlayerPrefs.GetInt (key));
		// Order 20 shows a star and 0 hides it.
		Assert.Equal (stars == 3 ? 20 : 0, Order ("Star3"));
		Assert.Equal (stars >= 2 ? 20 : 0, Order ("Star2"));
		Assert.Equal (20, Order ("Star1"));
	}

	[Fact]
	public void Card_payment_runs_through_the_terminal_and_completes_with_card_and_receipt ()
	{
		To_Payment (2, 1);
		Do ("click Pay_Card", "wait 0.5", "click Boy");
		Assert.Equal (8, Order ("Card1"));
		Do ("drag Card1 1.5 -1", "wait 1");
		Assert.Equal (2.15f, At ("Micro_Atm").x, 3);

		// Level 2 milk is 4 × 7.5 = 30, so 3 is refused and 30 accepted.
		Type ("Atm", "3");
		Do ("click AtmOk");
		Assert.Equal (15, Order ("Incorrect_Val"));
		Do ("click AtmClear");
		Assert.Equal ("", Text ("ATnum1"));
		Assert.Equal (0, Order ("Incorrect_Val"));

		Type ("Atm", "30");
		Do ("click AtmOk", "wait 0.6");
		Assert.Equal ("place-receipt", Sprite ("Text2"));
		Assert.Equal (0.3f, Find ("Voucher").transform.localScale.x, 3);
		// The receipt alone leaves the completion panel off screen; it comes in only once the card
		// is back with the customer.
		Do ("drag Voucher 2 1", "wait 1");
		Assert.Equal (6.32f, At ("Level_Comp").y, 3);
		Do ("drag Card1 2 1", "wait 1.5");
		Assert.Equal (0.32f, At ("Level_Comp").y, 3);
		Assert.Same (Find ("Boy").transform, Find ("Card1").transform.parent);
	}

	[Fact]
	public void At_time_out_the_failure_panel_shows_and_nothing_more_is_bagged ()
	{
		Do ("load 2", "click Level1", "wait 3.7");
		Price_Item ();
		Do ("wait 90");
		Assert.Equal ("Time: 0", Text ("Timer"));
		Assert.Equal (0.32f, At ("Level_Failed").y, 3);
		// After time out a priced item dropped in the bag zone is not counted.
		Do ("drag " + Item ().name + " 3 -0.5");
		Assert.Equal (0, State.Count_Order);
	}

	[Fact]
	public void Replay_after_a_time_out_with_an_item_on_the_counter_brings_a_customer_again ()
	{
		Do ("load 2", "click Level1", "wait 3", "wait 90", "click Replay", "wait 0.5");
		Assert.Equal (7.84f, At ("Boy").x, 3);
		Do ("click Level1", "wait 2.5");
		Assert.Equal (2.02f, At ("Boy").x, 3);
		Assert.NotNull (Item ());
	}

	[Fact]
	public void Replay_reloads_the_shop_Home_loads_the_start_and_Escape_the_map ()
	{
		Do ("load 4", "wait 0.1");
		GameObject marker = Find ("Scene5");
		Do ("click Replay", "wait 0.5");
		// A destroyed object tests false, so the old marker must be gone while a new Scene5
		// exists.
		Assert.False (marker);
		Assert.NotNull (Find ("Scene5"));
		Do ("key Escape");
		Assert.NotNull (Find ("Scene3"));
		Do ("load 5", "click Home", "wait 0.5");
		Assert.Null (Find ("Scene11"));
		Assert.NotNull (Find ("Sound"));
	}

	[Fact]
	public void The_sound_object_survives_every_scene_load ()
	{
		Do ("load 0", "wait 0.1");
		// FindLast takes the newest Sound; the same object must still be alive and listed after
		// three loads.
		GameObject sound = Array.FindLast (Engine.Objects, o => o.name == "Sound");
		Do ("load 1", "load 3", "load 1");
		Assert.True (sound);
		Assert.Contains (sound, Engine.Objects);
	}

	[Theory]
	[InlineData (10f, 10)]
	[InlineData (20f, 20)]
	[InlineData (50f, 50)]
	[InlineData (60f, 60)]
	[InlineData (65f, 70)]
	[InlineData (70f, 100)]
	[InlineData (100f, 100)]
	[InlineData (139.5f, 150)]
	[InlineData (140f, 200)]
	[InlineData (200f, 250)]
	[InlineData (250f, 300)]
	[InlineData (300f, 400)]
	[InlineData (400f, 450)]
	public void The_customer_hands_the_cash_of_the_table (float owed, int received)
	{
		Do ("load 2", "wait 0.1");
		State.Amount_Due = owed;
		State.Payment_Cash = false;
		Find ("Scene6").SendMessage ("Click_Customer");
		Assert.Equal (received, State.Cash_Received);
		Assert.Equal (" $" + received, Text ("Cash_R"));
	}

	[Theory]
	[InlineData (37.5f, 50, "50", 12.5f, "12.5")]
	[InlineData (87.5f, 100, "100", 12.5f, "12.5")]
	[InlineData (50f, 50, "50", 0f, "0")]
	[InlineData (37.5f, 50, "60", 37.5f, "incorrect value")]
	public void Equal_turns_the_cash_typed_into_the_change_due (float owed, int received, string typed, float due, string shown)
	{
		Do ("load 2", "wait 0.1");
		State.Amount_Due = owed;
		State.Cash_Received = received;
		Type ("Key", typed);
		Find ("Scene6").SendMessage ("Equal_to");
		Assert.Equal (due, State.Amount_Due);
		Assert.Equal (shown, shown == "incorrect value" ? Text ("Text1") : Text ("Plus"));
		Assert.Equal (shown == "incorrect value", State.Calculate_Total);
	}
}
