/*
 * Runs the gun shop. The static counter holds which of guns 1–4 is being viewed, and PlayerPrefs
 * holds ownership flags "gun1" to "gun4", the chosen "selectedgun" and the "cash" total. Update
 * rebuilds the label, the buy, select and play buttons and the cash text from those values every
 * frame, so button handlers only need to change the stored values. SelectGun moves the highlight,
 * BuyGuns spends cash or falls back to the Android reward call, and SeleGuns makes the viewed gun,
 * if owned, the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunsUnlock : MonoBehaviour
{
	//total guns counter from 1 - 4
	public static int counter=1;

	//textual content
	public Text Seletext;
	public Text Buytext;
	
	//Ad unit integration for unlocking guns
	public GameObject Video;

	//Buyer page buttons
	public GameObject selectbtn;
	public GameObject buybtn;	
	public GameObject play;

	//Guns gameobjects
	public GameObject gun1;	
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;

	//Cash text
	public Text cash;


	//selection borders for the guns
	public GameObject[] Biankuang;
	void Start()
	{
		// Every time the shop starts, the selection resets to gun 1 and gun 1 is marked owned.
		PlayerPrefs.SetInt("selectedgun", 1);
		PlayerPrefs.SetInt("gun1", 1);
		
	}
	void Update ()
	{
		// Only gun 1 can switch play on here, and the blocks below overwrite this choice for
		// whichever gun is being viewed.
		if(counter == 1 && PlayerPrefs.GetInt("selectedgun") == 1)
		{
			play.SetActive(true);
		}
		else if(counter == 2 && PlayerPrefs.GetInt("selectedgun") == 2)
		{
			play.SetActive(false);
		}
		else if(counter == 3 && PlayerPrefs.GetInt("selectedgun") == 3 )
		{
			play.SetActive(false);
		}
		else if(counter == 4 && PlayerPrefs.GetInt("selectedgun") == 4)
		{
			play.SetActive(false);
		}
		else
		{
			play.SetActive(false);
		}
		// The integer total is shown with no decimals.
		cash.text = PlayerPrefs.GetInt("cash").ToString("F0");
		if(counter == 1 && PlayerPrefs.GetInt("gun1") == 1)
		{
			if(PlayerPrefs.GetInt("selectedgun") == 1)
			{
				Seletext.text = "选择";
				selectbtn.SetActive(true);
				play.SetActive(true);
				buybtn.SetActive(false);
			}
			else
			{
				Seletext.text = "点击选择";
				selectbtn.SetActive(true);
				play.SetActive(false);
				buybtn.SetActive(false);

			}
		}

		if(counter == 2)
		{
			if(PlayerPrefs.GetInt("gun2") == 1)
			{
				if(PlayerPrefs.GetInt("selectedgun") == 2)
				{
					Seletext.text = "选择";
					selectbtn.SetActive(true);
					play.SetActive(true);
					buybtn.SetActive(false);
				}
				else
				{
					Seletext.text = "点击选择";
					selectbtn.SetActive(true);
					play.SetActive(false);
					buybtn.SetActive(false);
				}
			}
			else
			{
				// Prices in stored cash are 10000, 25000 and 35000 for guns 2, 3 and 4, and
				// BuyGuns deducts the same amounts.
				Buytext.text = "10000￥";
				buybtn.SetActive(true);
				selectbtn.SetActive(false);
				play.SetActive(false);
			}
		}

		if(counter == 3)
		{
			if(PlayerPrefs.GetInt("gun3") == 1)
			{
				if(PlayerPrefs.GetInt("selectedgun") == 3)
				{
					Seletext.text = "选择";
					selectbtn.SetActive(true);
					play.SetActive(true);
					buybtn.SetActive(false);

				}
				else
				{
					Seletext.text = "点击选择";
					selectbtn.SetActive(true);
					play.SetActive(false);
					buybtn.SetActive(false);
				}
			}
			else
			{
				Buytext.text = "25000￥";
				buybtn.SetActive(true);
				selectbtn.SetActive(false);
				play.SetActive(false);
			}
		}

		if(counter == 4)
		{
			if(PlayerPrefs.GetInt("gun4") == 1)
			{
				if(PlayerPrefs.GetInt("selectedgun") == 4)
				{
					Seletext.text = "选择";
					selectbtn.SetActive(true);
					play.SetActive(true);
					buybtn.SetActive(false);
				}
				else
				{
					Seletext.text = "点击选择";
					selectbtn.SetActive(true);
					play.SetActive(false);
					buybtn.SetActive(false);
				}
			}
			else
			{
				Buytext.text = "35000￥";
				buybtn.SetActive(true);
				selectbtn.SetActive(false);
				play.SetActive(false);
			}
		}
	}

	//Final play button after selecting a gun 
	public void FinallyPLay()
	{
		if (PlayerPrefs.GetInt("selectedgun") >= 1)
		{
			// Start always writes 1 to selectedgun, so this check passes once the shop has
			// started.
			Application.LoadLevel(21);
		}
	}

	//Select a gun function
	public void SelectGun(int index)
	{
		// An index outside 1–4 leaves counter unchanged and simply reapplies the current
		// highlight.
		switch(index)
		{
		case 1:
			counter = 1;
			break;

		case 2:
			counter = 2;
			break;

		case 3:
			counter = 3;
			break;

		case 4:
			counter = 4;
			break;
		}

		if(counter == 1)
		{
			// Biankuang must hold at least four borders, one per gun, in gun order.
			Biankuang[0].SetActive(true);
			Biankuang[1].SetActive(false);
			Biankuang[2].SetActive(false);
			Biankuang[3].SetActive(false);
		}
		else if(counter == 2)
		{
			Biankuang[0].SetActive(false);
			Biankuang[1].SetActive(true);
			Biankuang[2].SetActive(false);
			Biankuang[3].SetActive(false);
		}
		else if(counter == 3)
		{
			Biankuang[0].SetActive(false);
			Biankuang[1].SetActive(false);
			Biankuang[2].SetActive(true);
			Biankuang[3].SetActive(false);
		}
		else if(counter == 4)
		{
			Biankuang[0].SetActive(false);
			Biankuang[1].SetActive(false);
			Biankuang[2].SetActive(false);
			Biankuang[3].SetActive(true);
		}
	}

	//Buy guns function ; gun unlocked with cash, otherwise a reward video is offered
	public void BuyGuns()
	{
		// Example: viewing gun 2 with 12000 cash marks gun2 owned and leaves 2000. With 8000 cash,
		// the Video object is shown and Jili runs 1 second later (scaled time), and nothing is
		// deducted.
		if(counter == 2 && PlayerPrefs.GetInt("gun2") == 0)
		{
			if(PlayerPrefs.GetInt("cash") >= 10000)
			{
				PlayerPrefs.SetInt("gun2",1);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") - 10000);
				Video.SetActive(false);
			}
			else
			{
				Video.SetActive(true);
                Invoke("Jili", 1);
            }
		}
		if(counter == 3 && PlayerPrefs.GetInt("gun3") == 0)
		{
			if(PlayerPrefs.GetInt("cash") >= 25000)
			{
				PlayerPrefs.SetInt("gun3",1);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") - 25000);
				Video.SetActive(false);
			}
			else
			{
				Video.SetActive(true);
				Invoke("Jili", 1);
			}
		}
		if(counter == 4 && PlayerPrefs.GetInt("gun4") == 0)
		{
			if(PlayerPrefs.GetInt("cash") >= 35000)
			{
				PlayerPrefs.SetInt("gun4",1);
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") - 35000);
				Video.SetActive(false);
			}
			else
			{
				Video.SetActive(true);
				Invoke("Jili", 1);
			}
		}
		// Runs after any purchase, so a gun bought just now is selected at once.
		SeleGuns();
	}

	//Select a gun after unlocking one
	public void SeleGuns()
	{
		// Gun 1 is always owned after Start, so viewing it and pressing the button simply makes it
		// the selection.
		if(counter == 1)
		{
			if(PlayerPrefs.GetInt("selectedgun") == 1)
			{
				Seletext.text = "选择";
			}
			else
			{
				Seletext.text = "点击选择";
			}
			if(Seletext.text == "点击选择")
			{
				Seletext.text = "选择";
				PlayerPrefs.SetInt("selectedgun",1);
			}

		}
		if(counter == 2)
		{
			// For guns 2–4 the labels are swapped here, so "选择" marks a gun that is owned but not
			// yet chosen. Example: counter 3, gun3 owned, selectedgun 1 → label "选择" → selectedgun
			// becomes 3. Update then sets the final label on the next frame.
			if(PlayerPrefs.GetInt("gun2") == 1)
			{
				if(PlayerPrefs.GetInt("selectedgun") == 2)
				{
					Seletext.text = "点击选择";
				}
				else
				{
					Seletext.text = "选择";
				}
			}
			if(Seletext.text == "选择" && PlayerPrefs.GetInt("gun2") == 1)
			{
				PlayerPrefs.SetInt("selectedgun",2);
				Seletext.text = "点击选择";
			}
		}
		if(counter == 3)
		{
			if(PlayerPrefs.GetInt("gun3") == 1)
			{
				if(PlayerPrefs.GetInt("selectedgun") == 3)
				{
					Seletext.text = "点击选择";
				}
				else
				{
					Seletext.text = "选择";
				}
			}
			if(Seletext.text == "选择" && PlayerPrefs.GetInt("gun3") == 1)
			{
				PlayerPrefs.SetInt("selectedgun",3);
				Seletext.text = "点击选择";
			}
		}
		if(counter == 4)
		{
			if(PlayerPrefs.GetInt("gun4") == 1)
			{
				if(PlayerPrefs.GetInt("selectedgun") == 4)
				{
					Seletext.text = "点击选择";
				}
				else
				{
					Seletext.text = "选择";
				}
			}
			if(Seletext.text == "选择" && PlayerPrefs.GetInt("gun4") == 1)
			{
				PlayerPrefs.SetInt("selectedgun",4);
				Seletext.text = "点击选择";
			}
		}
	}


    //激励视频加钱
    public void Jili()
    {

        Debug.Log("加金币");
        // Calls the Java method "PurchaseCashReward" on the current Android activity; no cash is
        // added on the C# side here.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
               
                jo.Call("PurchaseCashReward");
            }
        }
    }
}
