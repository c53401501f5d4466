/*
 * Pairing minigame with two rows of 12 tiles. starta shuffles the indices 0 to 11 into each row
 * and shows the pregame panel, startaTime starts the countdown, and while a tile is held Update
 * makes it follow the pointer. Releasing a tile over the start spot of the other row's tile with
 * the same index hides both. When all top tiles are hidden, or time runs out, fineGioco reports
 * the result to Gestore and fills the end panel. Each Selezionata call is expected to be followed
 * by the Rilascia call for the same row.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniG_Accoppia : MonoBehaviour {
	public Gestore MyGestore;
	public Adviser MyAdviser;

	public GameObject[] objBusSu;
	public GameObject[] objBusGiu;
	public GminiGBusAccoppia[] myGMiniBusSu;
	public GminiGBusAccoppia[] myGMiniBusgiu;
	private float timetoplay;
	public Text txtsecondi;
	public Text txtTitoloGame;

	/// <summary>
	/// True while a top tile is held, and lastSelectedUp is its slot; the Down pair works the same
	/// way for the bottom row.
	/// </summary>
	private bool inselezioneUp;
	private bool inselezioneDown;
	private int lastSelectedUp;
	private int lastSelectedDown;

	public GameObject objGameOver;
	public GameObject BaseMinigamer;
	private float xpos;
	private float ypos;
	private float xposini;
	private float yposini;
	public GameObject objPreGamePanel;
	public GameObject objButCloseMinigame;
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

		startedTime = false;
		inselezioneUp = false;
		inselezioneDown = false;
		objGameOver.SetActive (false);
		objGameOver.SetActive (false);
		BaseMinigamer.SetActive (true);
		// These hold one shuffle step: the random rank, the count of free slots seen, and the
		// chosen slot.
		int casuale = 0;
		int postrovata = 0;
		int indtrovato = 0;
		// Every index must be -1 first, because the shuffle below only places values on free
		// slots.
		for (int x = 0; x < 12; x++) {
			myGMiniBusSu [x].annulla ();
			myGMiniBusgiu [x].annulla ();
		}
		for (int x = 0; x < 12; x++) {
			objBusSu [x].SetActive (true);
			objBusGiu [x].SetActive (true);
		}
		// Value x goes to the casuale-th free slot, counting from 0. With 2 free slots left at 3
		// and 8 and casuale 1, the scan reaches 0 at slot 3 and 1 at slot 8, so slot 8 gets x.
		// Each value lands on a distinct slot, which gives a random order of 0 to 11.
		for (int x = 0; x < 12; x++) {
			casuale=Random.Range(0,12-x);
			indtrovato=-1;
			for (int y = 0; y < 12; y++) {
				if(myGMiniBusSu [y].indice<0){
					indtrovato++;
				}
				if(indtrovato==casuale){
					postrovata=y;
					break;
				}
			}
			myGMiniBusSu [postrovata].imposta (x,MyGestore.mondoCorrente);
		}
		// The bottom row is shuffled on its own, so the two halves of a pair sit at unrelated
		// places.
		for (int x = 0; x < 12; x++) {
			casuale=Random.Range(0,12-x);
			indtrovato=-1;
			for (int y = 0; y < 12; y++) {
				if(myGMiniBusgiu [y].indice<0){
					indtrovato++;
				}
				if(indtrovato==casuale){
					postrovata=y;
					break;
				}
			}
			myGMiniBusgiu [postrovata].imposta (x,MyGestore.mondoCorrente);
		}
		// Shown with "n0", 12.48 reads as 12.
		timetoplay = 12f + 0.48f;
		txtsecondi.text = timetoplay.ToString ("n0");
		objGameOver.SetActive (false);
		txtTitoloGame.text = "Make 12 Couples";
		txtInfoPregame1.text = "in 12 sec";
		txtInfoPregame2.text = "with an Adv or 1 Billy ...";
		txtEndGame6.text = "... in 36 sec";
		// The ad screen shows only if a video is ready; otherwise the placeholder shows.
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
	/// The clock stops at 0 and fineGioco(false) runs once: the value is clamped to 0, so the
	/// timetoplay &gt; 0 test stays false, and fineGioco also clears startedTime.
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
			if (inselezioneUp) {
				xpos = Input.mousePosition.x;
				ypos = Input.mousePosition.y;
				objBusSu [lastSelectedUp].transform.position = new Vector2 (xpos, ypos);
			}
			if (inselezioneDown) {
				xpos = Input.mousePosition.x;
				ypos = Input.mousePosition.y;
				objBusGiu [lastSelectedDown].transform.position = new Vector2 (xpos, ypos);
			}
		}
	}
	public void fineGioco(bool completo){
		// Reports game 2, the whole seconds left (2.9 becomes 2) and the share of pairs made.
		MyGestore.revenueMiniGame (2, (int)timetoplay, completezza (), completo);
			
		int revenuoBase = MyGestore.revenueMinigameBase;
		int revenuoMore = MyGestore.revenueMinigameMore;
		objGameOver.SetActive (true);
		objButCloseMinigame.SetActive (true);
		// A tile still held when time ends is sent back to its start and let go, so its release
		// matches nothing.
		if (inselezioneUp) {
			myGMiniBusSu [lastSelectedUp].riposizionaOrigine ();
			inselezioneUp = false;
		}
		if (inselezioneDown) {
			myGMiniBusgiu [lastSelectedDown].riposizionaOrigine ();
			inselezioneDown = false;
		}
		startedTime = false;
		if (completo) {
			txtEndGame1.text = "Game Completed";
		} else {
			txtEndGame1.text = "Made " + contatoregiusti ().ToString () + " of 12";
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
	public void SelezionataBusserUp(int ind){
		lastSelectedUp=ind;
		xposini=objBusSu[ind].transform.position.x;
		yposini=objBusSu[ind].transform.position.y;
		inselezioneUp=true;
	}
	public void SelezionataBusserDown(int ind){
		lastSelectedDown=ind;
		xposini=objBusGiu[ind].transform.position.x;
		yposini=objBusGiu[ind].transform.position.y;
		inselezioneDown=true;
	}
	/// <summary>
	/// Finds the nearest start spot over both rows by squared distance. A bottom tile sets
	/// indvicino to its slot, but a top tile that is strictly nearer sets it to -1, so a drop near
	/// the top row matches nothing. For example, a drop 10 px from bottom slot 4 and 30 px from top
	/// slot 2 keeps 4.
	/// </summary>
	public void RilasciaBusserUp(){
		xpos=Input.mousePosition.x;
		ypos=Input.mousePosition.y;
		int indvicino = 0;
		float dist=10000000;
		float distcur=0f;
		for (int x = 0; x < 12; x++) {
			distcur=((xpos-myGMiniBusgiu[x].xinipos)*(xpos-myGMiniBusgiu[x].xinipos))+
					((ypos-myGMiniBusgiu[x].yinipos)*(ypos-myGMiniBusgiu[x].yinipos));
			if(distcur<dist){
				indvicino=x;
				dist=distcur;
			}
		}
		for (int x = 0; x < 12; x++) {
			distcur=((xpos-myGMiniBusSu[x].xinipos)*(xpos-myGMiniBusSu[x].xinipos))+
				((ypos-myGMiniBusSu[x].yinipos)*(ypos-myGMiniBusSu[x].yinipos));
			if(distcur<dist){
				indvicino=-1;
				dist=distcur;

			}
		}
		myGMiniBusSu [lastSelectedUp].riposizionaOrigine ();
		// inselezioneUp is false if fineGioco already let the tile go, so no pair is made then.
		if (indvicino>=0 && inselezioneUp) {
			int indicevicino = myGMiniBusgiu [indvicino].indice;
			if (indicevicino == myGMiniBusSu [lastSelectedUp].indice) {
				objBusSu [lastSelectedUp].SetActive (false);
				objBusGiu [indvicino].SetActive (false);
			}
		}
		controllaCompletezza ();
		inselezioneUp=false;
	}
	/// <summary>
	/// Only matches hide top tiles, so 12 hidden top tiles means every pair is made.
	/// </summary>
	public void controllaCompletezza(){
		int controllaatt = 0;
		for (int x = 0; x < 12; x++) {
			if (!objBusSu [x].activeSelf) {
				controllaatt++;
			}
		}
		if (controllaatt>=12) {
			fineGioco (true);
		}
	}
	private int contatoregiusti(){
		int controllaatt = 0;
		for (int x = 0; x < 12; x++) {
			if (!objBusSu [x].activeSelf) {
				controllaatt++;
			}
		}
		return(controllaatt);
	}
	private float completezza(){
		int controllaatt = 0;
		for (int x = 0; x < 12; x++) {
			if (!objBusSu [x].activeSelf) {
				controllaatt++;
			}
		}
		// For example, 6 of 12 pairs gives 0.5.
		return (controllaatt/12f);
	}
	/// <summary>
	/// Mirror of RilasciaBusserUp with the rows swapped: a top tile spot is a target, and a nearer
	/// bottom spot cancels the match.
	/// </summary>
	public void RilasciaBusserDown(){
		xpos=Input.mousePosition.x;
		ypos=Input.mousePosition.y;
		int indvicino = 0;
		float dist=10000000;
		float distcur=0f;
		for (int x = 0; x < 12; x++) {
			distcur=((xpos-myGMiniBusSu[x].xinipos)*(xpos-myGMiniBusSu[x].xinipos))+
				((ypos-myGMiniBusSu[x].yinipos)*(ypos-myGMiniBusSu[x].yinipos));
			if(distcur<dist){
				indvicino=x;
				dist=distcur;
			}
		}
		for (int x = 0; x < 12; x++) {
			distcur=((xpos-myGMiniBusgiu[x].xinipos)*(xpos-myGMiniBusgiu[x].xinipos))+
				((ypos-myGMiniBusgiu[x].yinipos)*(ypos-myGMiniBusgiu[x].yinipos));
			if(distcur<dist){
				indvicino=-1;
				dist=distcur;

			}
		}
		myGMiniBusgiu [lastSelectedDown].riposizionaOrigine ();
		if (indvicino>=0 && inselezioneDown) {
			int indicevicino = myGMiniBusSu [indvicino].indice;
			if (indicevicino == myGMiniBusgiu [lastSelectedDown].indice) {
				objBusGiu [lastSelectedDown].SetActive (false);
				objBusSu [indvicino].SetActive (false);
			}
		}
		controllaCompletezza ();
		inselezioneDown=false;
	}
}
