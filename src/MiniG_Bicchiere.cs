/*
 * Coin minigame. starta shows every loose coin, empties the glass and records the glass rectangle,
 * and while a coin is held Update moves it with the pointer. On release, a coin whose local
 * position lies inside that rectangle is hidden and the next glass coin lights up. Filling the
 * last one, or the timer running out, calls fineGioco, which reports game 4 to Gestore and fills
 * the end panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class MiniG_Bicchiere : MonoBehaviour {
	public Gestore MyGestore;
	public Adviser MyAdviser;
	public GameObject BaseMinigamer;

	/// <summary>
	/// MoneteInterne are the coins shown inside the glass, lit in array order; MoneteSparse are the
	/// coins to drag.
	/// </summary>
	public GameObject[] MoneteInterne;
	public GameObject[] MoneteSparse;

	public GameObject objDestination;
	public GameObject objGameOver;
	public GameObject objPreGamePanel;
	public GameObject objButCloseMinigame;
	private int lastSelected;
	private float xposini;
	private float yposini;
	private float xpos;
	private float ypos;
	private bool inselezione;

	/// <summary>
	/// Bounds of the glass, set in starta from the destination's local position and rect size.
	/// </summary>
	private float x1;
	private float y1;
	private float x2;
	private float y2;
	private float timetoplay;
	public Text txtsecondi;
	public Text txtTitoloGame;
	public bool startedTime;
	public Text txtInfoPregame1;
	public Text txtInfoPregame2;
	public GameObject TVAdvLocale;

	public Text txtEndGame1;
	public Text txtEndGame2;
	public Text txtEndGame3;
	public Text txtEndGame4;
	public Text txtEndGame5;
	public Text txtEndGame6;

	public GameObject BillyBut;
	public GameObject Tvzzzz;

	public void starta(){
		objPreGamePanel.SetActive (true);
		objButCloseMinigame.SetActive (true);
		TVAdvLocale.SetActive (true);
		inselezione = false;
		startedTime = false;
		for (int x = 0; x < MoneteInterne.Length; x++) {
			MoneteInterne [x].SetActive (false);
		}
		for (int x = 0; x < MoneteSparse.Length; x++) {
			MoneteSparse [x].SetActive (true);
		}
		BaseMinigamer.SetActive (true);
		RectTransform myrect;
		myrect = objDestination.GetComponent<RectTransform> ();
		// The rect is taken as centred on its local position. At (0,0) with a size of 200 by 100,
		// this gives x from -100 to 100 and y from -50 to 50.
		x1 = objDestination.transform.localPosition.x - (myrect.rect.size.x / 2);
		y1 = objDestination.transform.localPosition.y - (myrect.rect.size.y / 2);
		x2 = x1 + myrect.rect.size.x;
		y2 = y1 + myrect.rect.size.y;
		// Shown with "n0", 12.48 reads as 12.
		timetoplay = 12f + 0.48f;
		txtsecondi.text = timetoplay.ToString ("n0");
		objGameOver.SetActive (false);
		txtTitoloGame.text = "Fill the glass with the Coins";
		txtInfoPregame1.text = "in 12 sec";
		txtInfoPregame2.text = "with an Adv or 1 Billy ...";
		txtEndGame6.text = "... in 36 sec";
		if (MyAdviser.prontoilVideo ()) {
			TVAdvLocale.SetActive (true);
			Tvzzzz.SetActive (false);
		} else {
			TVAdvLocale.SetActive (false);
			Tvzzzz.SetActive (true);
		}
		BillyBut.SetActive (true);
	}
	public void startaTime(){
		objPreGamePanel.SetActive (false);
		objButCloseMinigame.SetActive (false);
		startedTime = true;
	}
	public void IncrementaTimeconAdv(){
		TVAdvLocale.SetActive (false);
		timetoplay = 36f + 0.48f;
		txtsecondi.text = timetoplay.ToString ("n0");
		txtInfoPregame1.text = "in 36 sec";
		txtInfoPregame2.text =string.Empty;
		txtEndGame6.text =string.Empty;
		objButCloseMinigame.SetActive (false);
		BillyBut.SetActive (false);
		Tvzzzz.SetActive (false);
	}
	/// <summary>
	/// Lights the first hidden glass coin and stops, and the game is won when the lit one is the
	/// last slot. With no hidden coin left, nothing changes.
	/// </summary>
	private void incrementaMoneteBicchiere(){
		for (int x = 0; x < MoneteInterne.Length; x++) {
			if (!MoneteInterne [x].activeSelf) {
				MoneteInterne [x].SetActive (true);
				if (x == MoneteInterne.Length - 1) {
					fineGioco (true);
				}
				break;
			}
		}

	}
	void Update () {
		if(startedTime){
			if (timetoplay > 0) {
				timetoplay = timetoplay - Time.deltaTime;
				if (timetoplay <= 0f) {
					fineGioco (false);
				}
				if (timetoplay < 0) {
					timetoplay = 0;
				}
				txtsecondi.text = timetoplay.ToString ("n0");

			}
			if (inselezione) {
				xpos = Input.mousePosition.x;
				ypos = Input.mousePosition.y;
				MoneteSparse [lastSelected].transform.position = new Vector2 (xpos, ypos);
			}
		}
	}
	public void fineGioco(bool completo){
		MyGestore.revenueMiniGame (4, (int)timetoplay, completezza (), completo);
		int revenuoBase = MyGestore.revenueMinigameBase;
		int revenuoMore = MyGestore.revenueMinigameMore;
		objGameOver.SetActive (true);
		objButCloseMinigame.SetActive (true);
		// A coin still held when the game ends is put back where it was picked up.
		if (inselezione) {
			MoneteSparse [lastSelected].transform.position = new Vector2 (xposini, yposini);
		}

		startedTime = false;
		if (completo) {
			txtEndGame1.text = "Game Completed";
		} else {
			txtEndGame1.text = "Fit " + contatoregiusti ().ToString () + " of 20 coins";
		}
		if (completo) {
			txtEndGame2.text = "You Get Full Revenue for :";
		} else {
			txtEndGame2.text = "so you get Revenue for :";
		}
			
		txtEndGame3.text = "$ " + revenuoBase.ToString ("n0");
		if (completo) {
			txtEndGame4.text = "More Time Performance :";
		} else {
			txtEndGame4.text = string.Empty;
		}
		if (completo) {
			txtEndGame5.text = "$ " + revenuoMore.ToString ("n0");
		} else {
			txtEndGame5.text =string.Empty;
		}
	}
	private float completezza(){
		int controllaatt = 0;
		for (int x = 0; x < MoneteInterne.Length; x++) {
			if (MoneteInterne [x].activeSelf) {
				controllaatt++;
			}
		}
		// Share of lit glass coins, e.g. 5 of 20 gives 0.25; an empty array gives 0 divided by 0,
		// which is NaN.
		return (controllaatt/(MoneteInterne.Length*1f));
	}
	private int contatoregiusti(){
		int controllaatt = 0;
		for (int x = 0; x < MoneteInterne.Length; x++) {
			if (MoneteInterne [x].activeSelf) {
				controllaatt++;
			}
		}
		return(controllaatt);
	}

	public void SelezionataMoneta(int ind){
		lastSelected=ind;
		xposini=MoneteSparse[ind].transform.position.x;
		yposini=MoneteSparse[ind].transform.position.y;
		inselezione=true;
	}

	/// <summary>
	/// Compares the coin's local position with bounds built from the destination's local position,
	/// so the check is only meaningful when both share a parent. A coin exactly on an edge counts
	/// as outside.
	/// </summary>
	private bool testDentroBicc(){
		bool dentro = false;
		xpos = MoneteSparse [lastSelected].transform.localPosition.x;
		ypos = MoneteSparse [lastSelected].transform.localPosition.y;
		if (xpos > x1 && xpos < x2 && ypos > y1 && ypos < y2)
		{
			dentro = true;
		}
		return (dentro);
	}

	/// <summary>
	/// The inside test must run before the coin is moved back to its start spot; otherwise it would
	/// read the start position.
	/// </summary>
	public void RilasciaMoneta(){
		bool moneta_Dentro;
		moneta_Dentro = testDentroBicc ();
		inselezione=false;
		MoneteSparse [lastSelected].transform.position = new Vector2 (xposini, yposini);
		if (moneta_Dentro) {
			// The dropped coin is hidden, and the glass count shows it instead.
			MoneteSparse [lastSelected].SetActive (false);
			incrementaMoneteBicchiere ();
		}
	}
}
