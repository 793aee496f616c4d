/*
 * Runs the in-app store screen: it shows the saved coin and cash balances, shows either the coin
 * or the cash panel, starts purchases through InAppHandler and refreshes the labels when a
 * purchase event arrives. Handlers are attached in OnEnable and removed in OnDisable, so callbacks
 * reach the screen only while it is active.
 */
using UnityEngine;

public class InAppScreenHandler : MonoBehaviour {

	public TextMesh coinCurrency;
	public TextMesh cashCurrency;

	public GameObject CoinsPanel;
	public GameObject CashPanel;

	void Start ()
	{

		InAppHandler.initialize();
		reloadCash();

	}


	void OnEnable()
	{
		Debug.Log(Constants.CashSelected);
		if(Constants.CashSelected)
		{
			CashPanel.SetActive(true);
			CoinsPanel.SetActive(false);
		}
		else
		{
			CoinsPanel.SetActive(true);
			CashPanel.SetActive(false);
		}
		LeanTween.moveLocalY(gameObject,20f,1f).setEase(LeanTweenType.easeInBack);
		InAppHandler.AdStatusRecieved +=AdStatus;
		InAppHandler.CashPurchased +=updateCash;
	}

	void OnDisable()
	{
		InAppHandler.AdStatusRecieved -=AdStatus;
		InAppHandler.CashPurchased -=updateCash;

	}
	
	/// <summary>
	/// The amount c is only logged; the labels are re-read from PreferenceManager, which holds the
	/// saved balances.
	/// </summary>
	void updateCash(int c)
	{
			print("Coins bought"+c);
			reloadCash();
	}

	void reloadCash()
	{
		coinCurrency.text=string.Empty+PreferenceManager.getPlayerCoins();
		cashCurrency.text=string.Empty+PreferenceManager.getPlayerCash();

	}

	void AdStatus(bool status)
	{
		print("Ad Status = "+status);
		// Only a true status changes anything; false leaves the ad setting and banner as they are.
		if(status)
		{
			PreferenceManager.AdsRemoved=true;
			AdManager.hideAdmob();
		}
	}

	void Offer1Selected()
	{
		InAppHandler.Purchase_Cash1();
		// The event name joins the saved level number and the offer label, so level 3 gives
		// Level3:Store:Coins25.
		GA.API.Design.NewEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Coins25");
	}
	void Offer2Selected()
	{
		InAppHandler.Purchase_Cash2();
		GA.API.Design.NewEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Coins75");

	}void Offer3Selected()
	{
		InAppHandler.Purchase_Cash3();
		GA.API.Design.NewEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Coins150");
	}void Offer4Selected()
	{
		InAppHandler.Purchase_Cash4();
		GA.API.Design.NewEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Coins275");

	}void Offer5Selected()
	{
		InAppHandler.Purchase_Cash5();
		GA.API.Design.NewEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Cash50000");

	}

	public void OnClosePressed()
	{
		LeanTween.moveLocalY(gameObject,500f,1f).setEase(LeanTweenType.easeSpring);
		gameObject.SetActive(false);
		AdManager.showAdmob();

	}

}
