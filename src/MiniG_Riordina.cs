/*
 * Reorder minigame on 12 tiles. starta shuffles the indices 0 to 11 over the slots and marks each
 * slot right or wrong, startaTime starts the countdown, and Update moves a held tile with the
 * pointer. Dropping a tile swaps its index with the slot whose start spot is nearest, and then the
 * marks are checked again. Reaching 12 right slots, or the timer running out, calls fineGioco,
 * which reports game 1 to Gestore and fills the end panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class MiniG_Riordina : MonoBehaviour {
	public Gestore MyGestore;
	public Adviser MyAdviser;

	public GameObject[] objBus;
	public GMiniBusRiord[] myGMiniBus;
	public MondoCentro myMondoCentro;

	private float timetoplay;
	public Text txtsecondi;
	public Text txtTitoloGame;
	private bool inselezione;
	private int lastSelected;

	public GameObject objGameOver;
	public GameObject BaseMinigamer;
	public GameObject objPreGamePanel;
	public GameObject objButCloseMinigame;
	private float xpos;
	private float ypos;
	private float xposini;
	private float yposini;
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
		inselezione=false;
		startedTime = false;
		int casuale = 0;
		int indtrovato = 0;
		int postrovata = 0;
		inselezione = false;
		objGameOver.SetActive (false);
		BaseMinigamer.SetActive (true);
		// Clearing all indices to -1 first lets the shuffle find the free slots.
		for (int x = 0; x < 12; x++) {
			myGMiniBus [x].annulla ();
		}
		// Value x goes to the casuale-th free slot, counted from 0; with free slots 3 and 8 and
		// casuale 1, it goes to slot 8. Each slot ends up with a distinct value.
		for (int x = 0; x < 12; x++) {
			casuale=Random.Range(0,12-x);
			indtrovato=-1;
			for (int y = 0; y < 12; y++) {
				if(myGMiniBus [y].indice<0){
					indtrovato++;
				}
				if(indtrovato==casuale){
					postrovata=y;
					break;
				}
			}
			myGMiniBus [postrovata].imposta (x,MyGestore.mondoCorrente);
		}
		// Sets the marks at once, so a shuffle that leaves every index in its own slot ends the
		// game as completed before the timer starts.
		controllaEsattezza ();
		timetoplay = 12f + 0.48f;
		txtsecondi.text = timetoplay.ToString ("n0");
		objGameOver.SetActive (false);
		txtTitoloGame.text = "Reorder all the 12 business";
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
	/// A slot is right when its index equals its position; the end check fires when all 12 are
	/// right.
	/// </summary>
	private void controllaEsattezza(){
		int controllaatt;
		controllaatt = 0;
		for (int x=0;x<12;x++){
			if (myGMiniBus [x].indice == x) {
				myGMiniBus [x].assegnaYesNo (true);
				controllaatt++;
			} else {
				myGMiniBus [x].assegnaYesNo (false);
			}
		}
		if (controllaatt >= 12) {
			fineGioco (true);
		}
	}
	private float completezza(){
		int controllaatt;
		controllaatt = 0;
		for (int x=0;x<12;x++){
			if (myGMiniBus [x].indice == x) {
				controllaatt++;
			}
		}
		return (controllaatt/12f);
	}
	private int contatoregiusti(){
		int controllaatt;
		controllaatt = 0;
		for (int x=0;x<12;x++){
			if (myGMiniBus [x].indice == x) {
				controllaatt++;
			}
		}
		return (controllaatt);
	}

	/// <summary>
	/// Counts down and stops at 0: after clamping, the &gt; 0 test fails, so fineGioco(false) runs
	/// once.
	/// </summary>
	void Update () {

		if (startedTime) {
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

				objBus [lastSelected].transform.position = new Vector2 (xpos, ypos);
			}


		}
	}
	public void fineGioco(bool completo){
		// The (int) cast drops the fraction, so 3.7 seconds left is sent as 3.
		MyGestore.revenueMiniGame (1, (int)timetoplay, completezza (), completo);
			
		int revenuoBase = MyGestore.revenueMinigameBase;
		int revenuoMore = MyGestore.revenueMinigameMore;
		objGameOver.SetActive (true);
		objButCloseMinigame.SetActive (true);
		// A tile still held when time ends goes back and is let go, so its release swaps nothing.
		if (inselezione) {
			objBus [lastSelected].transform.position = new Vector2 (xposini, yposini);
			inselezione = false;
		}
		startedTime = false;
		if (completo) {
			txtEndGame1.text = "Game Completed";
		} else {
			txtEndGame1.text = "reordered " + contatoregiusti ().ToString () + " of 12 Items";
		}
		if (completo) {
			txtEndGame2.text = "You Get Full Revenue for :";
		}else {
			txtEndGame2.text = "so you get Revenue for :";
		}

		txtEndGame3.text = "$ " + revenuoBase.ToString ("n0");
		if (completo) {
			txtEndGame4.text = "More Time Performance :";
		} else {
			txtEndGame4.text =string.Empty;
		}
		if (completo) {
			txtEndGame5.text = "$ " + revenuoMore.ToString ("n0");
		} else {
			txtEndGame5.text =string.Empty;
		}
	}
		public void SelezionataBusser(int ind){
		lastSelected=ind;
		xposini=objBus[ind].transform.position.x;
		yposini=objBus[ind].transform.position.y;
		inselezione=true;
	}
	/// <summary>
	/// Nearest start position wins with no distance limit, so every drop of a held tile swaps with
	/// some tile, possibly itself.
	/// </summary>
	public void RilasciaBusser(){
		// Ignores a release after fineGioco has already let the tile go.
		if (!inselezione) {
			return;
		}
		xpos=Input.mousePosition.x;
		ypos=Input.mousePosition.y;
		int indvicino = 0;
		float dist=10000000;
		float distcur=0f;
		for (int x = 0; x < 12; x++) {
			distcur=((xpos-myGMiniBus[x].xinipos)*(xpos-myGMiniBus[x].xinipos))+
					((ypos-myGMiniBus[x].yinipos)*(ypos-myGMiniBus[x].yinipos));
			if(distcur<dist){
				indvicino=x;
				dist=distcur;
			}
		}
		// The target's index is saved before it is overwritten, so the two slots trade values. For
		// example, held slot 2 holding 5 is dropped near slot 7 holding 2: slot 7 gets 5 and slot
		// 2 gets 2, which is now right.
		int pscambio=myGMiniBus [indvicino].indice;

		myGMiniBus [indvicino].imposta (myGMiniBus [lastSelected].indice,MyGestore.mondoCorrente);
		myGMiniBus [lastSelected].imposta (pscambio,MyGestore.mondoCorrente);
		// The held tile goes back to its own spot; only the indices and sprites moved.
		objBus [lastSelected].transform.position = new Vector2 (xposini, yposini);
		inselezione=false;
		controllaEsattezza ();
	}
}
