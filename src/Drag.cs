/*
 * Lets the player drag sprites with the mouse and, on every drag frame, checks whether the object
 * sits inside a fixed world-space box chosen by its tag or name; entering a box runs one step of
 * the shop round. Press saves the grab offset and the start position in the shared GameManager,
 * and release tweens the object back to that position. Flags on GameManager keep a step from
 * repeating while the object stays held. Most steps also remove this component, which ends the
 * drag and the snap-back.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the box
/// collider is needed for any of this to run.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour
{
	private Vector3 screenPoint;
	/// <summary>
	/// The object's position minus the pointer's world point at press time; it is added back on
	/// each drag frame so the object keeps its place relative to the pointer instead of jumping
	/// onto it.
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// Raised after press, after each move and after release; each is null-checked first, so having
	/// no subscribers is allowed.
	/// </summary>
	public event Action ActionDownEvent;  
	public event Action ActionMoveEvent;  
	public event Action ActionUpEvent;

	void OnMouseDown ()
	{
		 
		offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 
			this.screenPoint.z)
		);
		Cursor.visible = false;
		if (ActionDownEvent != null)  
		{  
			ActionDownEvent();  
		} 
		// Old_Pos is one shared slot, so it holds the start of whichever object was pressed last;
		// OnMouseUp tweens back to it.
		GameManager.Instance.Old_Pos = transform.position;

	}
	/// <summary>
	/// Runs on every frame while the button is held, so a zone test can pass on many frames in a
	/// row. Only the GameManager flags and the removal of this component stop a step from
	/// repeating.
	/// </summary>
	void OnMouseDrag ()
	{

		var curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);
		var curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}

		// Item zone: x between 1.97 and 4.37 and y between -1.41 and 0.48, with all bounds
		// exclusive. Only one item is bagged until Amount_Check is cleared elsewhere.
		if(gameObject.transform.tag=="Items")
		{
			if(gameObject.transform.position.x>1.97f)
			{
				if(gameObject.transform.position.x<4.37f)
				{
					if(gameObject.transform.position.y>-1.41f)
					{
						if(gameObject.transform.position.y<0.48f)
						{
							if(!GameManager.Instance.Amount_Check)
							{
								GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
								GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();


								gameObject.transform.position=new Vector2(3.373741f,0.9459946f);
								gameObject.transform.parent=GameObject.Find("Bag").transform;
							

								iTween.MoveTo(gameObject,iTween.Hash("x", 3.267926f,"y",-1.75f,"time",0.5f,"easetype",iTween.EaseType.easeInBounce));
								iTween.ScaleTo(gameObject,iTween.Hash("scale", new Vector3(0f,0f,0f),"time",0.5,"easetype",iTween.EaseType.easeInOutSine));
								iTween.MoveTo(GameObject.Find("Bag"),iTween.Hash("x",7.267926f,"y",-1.0032f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.easeInBounce));
								gameObject.GetComponent<Renderer>().sortingOrder=6;
								// Destroy is deferred to the end of the frame, so the rest of this
								// frame still runs. Once this component is gone, OnMouseUp no
								// longer pulls the item back, and the object itself goes two
								// seconds later.
								Destroy (this.gameObject.GetComponent<Drag>());

								Destroy(gameObject,2f);
							
								iTween.MoveTo(GameObject.Find("Indicator"),iTween.Hash("x",-8.2377f,"y",-2.077f,"time",0.5f,"easetype",iTween.EaseType.linear));
								GameManager.Instance.Amount_Check=true;
								GameManager.Instance.Item_Called=false;
								GameManager.Instance.Count_Order++;
							}
						}
					}
				}
			}

		}
		// Note zone for tags 5, 10, 50 and 100: x between 1.78 and 4.19 and y between -1.8 and
		// -0.38, open only while Calculate_Total is false. The tag's face value is added to
		// Total_Amount, and the note tweens to its own slot.
		if(gameObject.transform.tag=="5" || gameObject.transform.tag=="10" || gameObject.transform.tag =="50" || gameObject.transform.tag=="100")
		{
			if(gameObject.transform.position.x>1.78f)
			{
				if(gameObject.transform.position.x<4.19f)
				{
					if(gameObject.transform.position.y>-1.8f)
					{
						if(gameObject.transform.position.y<-0.38f)
						{
							if(!GameManager.Instance.Calculate_Total)
							{
								if(gameObject.transform.tag=="5")
								{
										GameManager.Instance.Total_Amount=GameManager.Instance.Total_Amount+5;
									iTween.MoveTo(gameObject,iTween.Hash("x", 2.639285f,"y",-0.7767872f,"time",0.5f,"easetype",iTween.EaseType.spring));
								}
								if(gameObject.transform.tag=="10")
								{
										GameManager.Instance.Total_Amount=GameManager.Instance.Total_Amount+10;
									iTween.MoveTo(gameObject,iTween.Hash("x", 3.549559f,"y",-1.574361f,"time",0.5f,"easetype",iTween.EaseType.spring));
								}
								if(gameObject.transform.tag=="50")
								{
										GameManager.Instance.Total_Amount=GameManager.Instance.Total_Amount+50;
									iTween.MoveTo(gameObject,iTween.Hash("x", 3.497543f,"y",-1.188841f,"time",0.5f,"easetype",iTween.EaseType.spring));
								}
								if(gameObject.transform.tag=="100")
								{
										GameManager.Instance.Total_Amount=GameManager.Instance.Total_Amount+100;
									iTween.MoveTo(gameObject,iTween.Hash("x", 3.47587f,"y",-0.8290658f,"time",0.5f,"easetype",iTween.EaseType.spring));
								}


								// Compares the float Cash_Received exactly with the int
								// Total_Amount. Example: with Cash_Received 60, dropping a 50
								// makes the total 50 and nothing happens; a following 10 makes it
								// 60 and clears Put_in_Counter, which opens the change step.
								if(GameManager.Instance.Cash_Received==GameManager.Instance.Total_Amount)
								{
									GameObject.Find ("Text1").GetComponent<tk2dSprite> ().SetSprite ("return-balance");
									iTween.MoveTo(GameObject.Find("Indicator2"),iTween.Hash("x",6.2377f,"time",0.8f,"easetype",iTween.EaseType.linear));
									GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder=20;
									GameObject.Find("Indicator4").transform.position = new Vector2(2.5323f,-1.5477f);
									iTween.MoveTo(GameObject.Find("Indicator4"),iTween.Hash("x",1.8994f,"y",0.6543f,"time",0.7f,"easetype",iTween.EaseType.linear,"looptype","loop"));
									GameManager.Instance.Put_in_Counter=false;
								}
								// Because the note is destroyed, later frames never reach this
								// code for it, so its value is added once; the destroy is
								// deferred, so the check below still runs this frame.
								Destroy(this.gameObject);
								// Amount_Due 0 means no change is due, so the change step is
								// skipped and the receipt step starts at once.
								if(GameManager.Instance.Amount_Due==0 && (GameManager.Instance.Cash_Received==GameManager.Instance.Total_Amount))
								{
									// Runs after the block above in the same frame, so
									// place-receipt replaces the return-balance sprite and
									// Indicator4 is sent off to x 8.8994 instead of looping.
									GameObject.Find ("Text1").GetComponent<tk2dSprite> ().SetSprite ("place-receipt");
									iTween.ScaleTo(GameObject.Find("Voucher"),iTween.Hash("scale",new Vector3(0.3f,0.3f,0f),"time",0.3f,"easetype",iTween.EaseType.linear));
									GameObject.Find("Indicator5").GetComponent<Renderer>().sortingOrder=15;
									iTween.MoveTo(GameObject.Find("Indicator5"),iTween.Hash("x",2.82f,"y",-0.1516f,"time",0.6f,"easetype",iTween.EaseType.linear,"looptype","loop"));

									GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder=20;
									iTween.MoveTo(GameObject.Find("Indicator4"),iTween.Hash("x",8.8994f,"time",0.7f,"easetype",iTween.EaseType.linear));
									GameManager.Instance.Call_Next=false;
									GameObject.Find ("Thank_Sound").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("Cash_Sound").GetComponent<AudioSource> ().Play ();
								}
							}
						}
					}
				}
			}
		}


		// Change zone for the coin and small-note tags: x between 1.2 and 2.52 and y between 0.51
		// and 1.56, open only after the note branch clears Put_in_Counter. Every tag in this test
		// matches one of the assignments below, so Returned_Amount is always set.
		if(gameObject.transform.tag=="5rupee" || gameObject.transform.tag=="10rupee" || gameObject.transform.tag =="50rupee" || gameObject.transform.tag=="01rupee" || gameObject.transform.tag =="02rupee" || gameObject.transform.tag =="50paisa" || gameObject.transform.tag =="25paisa")
		{
			if(gameObject.transform.position.x>1.2f)
			{
				if(gameObject.transform.position.x<2.52f)
				{
					if(gameObject.transform.position.y>0.51f)
					{
						if(gameObject.transform.position.y<1.56f)
						{
							if(!GameManager.Instance.Put_in_Counter)
							{
								// Returned_Amount holds only the current piece; Returned_Total
								// is the running total shown on screen.
								if(gameObject.transform.tag=="5rupee")
								GameManager.Instance.Returned_Amount=5;
								if(gameObject.transform.tag=="10rupee")
								GameManager.Instance.Returned_Amount=10;
								if(gameObject.transform.tag=="50rupee")
								GameManager.Instance.Returned_Amount=50;
								if(gameObject.transform.tag=="01rupee")
								GameManager.Instance.Returned_Amount=1;
								if(gameObject.transform.tag=="02rupee")
								GameManager.Instance.Returned_Amount=2;
								if(gameObject.transform.tag=="50paisa")
								GameManager.Instance.Returned_Amount=0.5f;
								if(gameObject.transform.tag=="25paisa")
								GameManager.Instance.Returned_Amount=0.25f;

								// A piece larger than the change still due is refused: it keeps
								// this component, and OnMouseUp tweens it back to Old_Pos.
								// Example: with 7.5 due, a 10 is refused; then a 5 leaves 2.5, a 2
								// leaves 0.5 and a 50paisa leaves 0.
								if(GameManager.Instance.Returned_Amount<=GameManager.Instance.Amount_Due)
								{
									GameManager.Instance.Amount_Due=GameManager.Instance.Amount_Due-GameManager.Instance.Returned_Amount;
									gameObject.transform.parent = GameObject.Find("Boy").transform;
									GameManager.Instance.Returned_Total = GameManager.Instance.Returned_Total + GameManager.Instance.Returned_Amount;
									// Only the first scene object found, in the order Scene6,
									// Scene9, Scene5, Scene11, gets the new text; each is read
									// through a Scene6 component.
									if(GameObject.Find("Scene6"))
									{
										GameObject.Find("Scene6").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder=15;
										GameObject.Find("Scene6").GetComponent<Scene6>().Cash_Returned.text ="Cash Returned = "+GameManager.Instance.Returned_Total;
									}
									else if(GameObject.Find("Scene9"))
									{
										GameObject.Find("Scene9").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder=15;
										GameObject.Find("Scene9").GetComponent<Scene6>().Cash_Returned.text ="Cash Returned = "+GameManager.Instance.Returned_Total;
									}
									else if (GameObject.Find("Scene5"))
									{
										GameObject.Find("Scene5").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder=15;
										GameObject.Find("Scene5").GetComponent<Scene6>().Cash_Returned.text ="Cash Returned = "+GameManager.Instance.Returned_Total;
									}
									else if(GameObject.Find("Scene11"))
									{
										GameObject.Find("Scene11").GetComponent<Scene6>().Cash_Returned.GetComponent<Renderer>().sortingOrder=15;
										GameObject.Find("Scene11").GetComponent<Scene6>().Cash_Returned.text ="Cash Returned = "+GameManager.Instance.Returned_Total;
									}

									
									Destroy (this.gameObject.GetComponent<Drag>());
									iTween.MoveTo(gameObject,iTween.Hash("x",1.810494f,"y",1.185447f,"time",0.5f,"easetype",iTween.EaseType.spring));
									gameObject.GetComponent<Renderer>().sortingOrder=7;
				           
				// The exact test can reach 0 because every piece value here is a whole number, 0.5
				// or 0.25, all exact in binary floating point, as long as the amount due is made
				// of such values too.
				if(GameManager.Instance.Amount_Due==0)
				{
					GameObject.Find ("Text1").GetComponent<tk2dSprite>().SetSprite("place-receipt");
					iTween.ScaleTo(GameObject.Find("Voucher"),iTween.Hash("scale",new Vector3(0.3f,0.3f,0f),"time",0.3f,"easetype",iTween.EaseType.linear));
										GameObject.Find("Indicator5").GetComponent<Renderer>().sortingOrder=15;
										iTween.MoveTo(GameObject.Find("Indicator5"),iTween.Hash("x",2.82f,"y",-0.1516f,"time",0.6f,"easetype",iTween.EaseType.linear,"looptype","loop"));
										GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder=20;
											iTween.MoveTo(GameObject.Find("Indicator4"),iTween.Hash("x",8.8994f,"time",0.7f,"easetype",iTween.EaseType.linear));
										GameManager.Instance.Call_Next=false;
										GameObject.Find ("Thank_Sound").GetComponent<AudioSource> ().Play ();
									}
									// Only a taken piece sounds: a refused one keeps its Drag and
									// would restart the sound on every frame it hovers here.
									GameObject.Find ("Cash_Sound").GetComponent<AudioSource> ().Play ();
								}

							}
						}
					}
				}
			}
		}

		// Receipt zone, matched by object name: x between 1.41 and 2.7 and y between 0.1 and 1.56.
		// It has no flag guard; removing this component is what keeps later frames from repeating
		// it.
		if(gameObject.transform.name=="Voucher")
		{
			if(gameObject.transform.position.x>1.41f)
			{
				if(gameObject.transform.position.x<2.7f)
				{
					if(gameObject.transform.position.y>0.1f)
					{
						if(gameObject.transform.position.y<1.56f)
						{
							GameObject.Find ("Cash_Sound").GetComponent<AudioSource> ().Play ();

							gameObject.transform.parent = GameObject.Find("Boy").transform;
							Destroy (this.gameObject.GetComponent<Drag>());
							gameObject.GetComponent<Renderer>().sortingOrder=6;
							iTween.MoveTo(gameObject,iTween.Hash("x",2.06f,"y",0.27f,"time",0.5f,"easetype",iTween.EaseType.spring));
						
							iTween.MoveTo(GameObject.Find("Indicator5"),iTween.Hash("x",7.82f,"y",-0.1516f,"time",0.6f,"easetype",iTween.EaseType.linear));
							GameManager.Instance.Customer_Bill=false;
							// Only when Put_Card is 1 does handing over the receipt lead on to the
							// card step: Indicator7 is hidden and stopped, and Indicator8 starts
							// looping.
							if (GameManager.Instance.Put_Card == 1) {

								GameObject.Find ("Indicator7").GetComponent<Renderer> ().sortingOrder = 0;
								iTween.Stop(GameObject.Find ("Indicator7"),"MoveTo");

								GameObject.Find ("Text1").GetComponent<tk2dSprite> ().SetSprite ("place");


								GameObject.Find("Indicator8").GetComponent<Renderer>().sortingOrder=10;
								iTween.MoveTo(GameObject.Find("Indicator8"),iTween.Hash("x",2.442675f,"y",1.025815f,"time",0.7f,"easetype",iTween.EaseType.linear,"looptype","loop"));
							
							}
						}
					}
				}
			}
		}

		// Card handed to the customer, in the same box as the receipt, only while cardto_customer
		// is false; setting Amount_Due to 0 clears any change still owed.
		if(gameObject.transform.name=="Card1")
		{
			if(gameObject.transform.position.x>1.41f)
			{
				if(gameObject.transform.position.x<2.7f)
				{
					if(gameObject.transform.position.y>0.1f)
					{
						if(gameObject.transform.position.y<1.56f)
						{
							if(!GameManager.Instance.cardto_customer)
							{
								GameObject.Find ("Cash_Sound").GetComponent<AudioSource> ().Play ();

								gameObject.transform.parent = GameObject.Find("Boy").transform;
								iTween.MoveTo(gameObject,iTween.Hash("x",2.06f,"y",0.27f,"time",0.5f,"easetype",iTween.EaseType.spring));
								Destroy (this.gameObject.GetComponent<Drag>());
								gameObject.GetComponent<Renderer>().sortingOrder=6;

								GameManager.Instance.Call_Next=false;
								GameManager.Instance.Amount_Due=0;
								GameManager.Instance.cardto_customer=true;
								GameObject.Find("Indicator8").GetComponent<Renderer>().sortingOrder=0;
								iTween.Stop(GameObject.Find("Indicator8"),"MoveTo");

							}
						}
					}
				}
			}
		}
		// Swipe zone: x between 0.59 and 2.59 and y between -1.85 and -0.41, which does not
		// overlap the hand-over box. These are separate ifs, not an else-if chain, so Swipe_Card
		// starts on every scene object present.
		if(gameObject.transform.name=="Card1")
		{
			if(gameObject.transform.position.x>0.59f)
			{
				if(gameObject.transform.position.x<2.59f)
				{
					if(gameObject.transform.position.y>-1.85f)
					{
						if(gameObject.transform.position.y<-0.41f)
						{
							if(!GameManager.Instance.Swp_card)
							{
								if(GameObject.Find("Scene11"))
								{
									GameObject.Find("Scene11").GetComponent<Scene6>().StartCoroutine("Swipe_Card");
								}
								if(GameObject.Find("Scene6"))
								{
									GameObject.Find("Scene6").GetComponent<Scene6>().StartCoroutine("Swipe_Card");
								}
								if(GameObject.Find("Scene9"))
								{
									GameObject.Find("Scene9").GetComponent<Scene6>().StartCoroutine("Swipe_Card");
								}
								if(GameObject.Find("Scene5"))
								{
									GameObject.Find("Scene5").GetComponent<Scene6>().StartCoroutine("Swipe_Card");
								}


								Destroy (this.gameObject.GetComponent<Drag>());
								GameManager.Instance.Swp_card=true;


							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Not called for objects whose Drag was removed during the drag, so only objects that were not
	/// placed spring back, over 0.6 seconds, to the Old_Pos saved at press.
	/// </summary>
	void OnMouseUp ()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null)  
		{  
			ActionUpEvent();  
		} 
		 iTween.MoveTo (gameObject, iTween.Hash ("x", GameManager.Instance.Old_Pos.x, "y", GameManager.Instance.Old_Pos.y, "time", 0.6f, "easetype", iTween.EaseType.spring));
	}

}
