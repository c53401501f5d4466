/*
 * Routes the shared minigame screen to one of four games. SpecificoMinigame opens the base and
 * background, hides every game panel, stores the chosen number and calls that game's starta. The
 * later timer and ad calls go to the game stored there, and closeminigame hides the base.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestMinigames : MonoBehaviour {
	public GameObject BaseMinigamses;

	public GameObject ObjBackgroundMinigame;
	public GameObject ObjMinigameCoppie;
	public GameObject ObjMinigameRuota;
	public GameObject ObjMinigameRiordina;
	public GameObject ObjMinigameBicchiere;
	public MiniG_Bicchiere MyMiniG_Bicchiere;

	public MiniG_Riordina MuMiniG_Riordina;

	public MiniG_Accoppia MyMiniG_Accoppia;

	public MiniG_Sorteggiate MyMiniG_Sorteggiate;

	public int minigameinAzioneInd;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// ind 1 is Riordina, 2 Accoppia, 3 Sorteggiate and 4 Bicchiere; any other value opens only the
	/// empty background.
	/// </summary>
	public void SpecificoMinigame(int ind){
		BaseMinigamses.SetActive (true);
		ObjBackgroundMinigame.SetActive (true);
		ObjMinigameCoppie.SetActive (false);
		ObjMinigameRuota.SetActive (false);
		ObjMinigameRiordina.SetActive (false);
		ObjMinigameBicchiere.SetActive (false);
		minigameinAzioneInd = ind;
		switch (ind) {
		case 1:
			MuMiniG_Riordina.starta ();
			break;
		case 2:
			MyMiniG_Accoppia.starta ();
			break;
		case 3:
			MyMiniG_Sorteggiate.starta ();
			break;
		case 4:
			MyMiniG_Bicchiere.starta ();
			break;
		}
		
	}
	/// <summary>
	/// With a stored value outside 1 to 4 nothing is called, so SpecificoMinigame must have chosen
	/// a game first.
	/// </summary>
	public void startaTimeMinigame(){
		switch (minigameinAzioneInd) {
		case 1:
			MuMiniG_Riordina.startaTime ();
			break;
		case 2:
			MyMiniG_Accoppia.startaTime ();
			break;
		case 3:
			MyMiniG_Sorteggiate.startaTime ();
			break;
		case 4:
			MyMiniG_Bicchiere.startaTime ();
			break;
		}
	}

	public void UsatoAdvMinigame(){
		switch (minigameinAzioneInd) {
		case 1:
			MuMiniG_Riordina.IncrementaTimeconAdv ();
			break;
		case 2:
			MyMiniG_Accoppia.IncrementaTimeconAdv ();
			break;
		case 3:
			MyMiniG_Sorteggiate.IncrementaTimeconAdv ();
			break;
		case 4:
			MyMiniG_Bicchiere.IncrementaTimeconAdv ();
			break;
		}
	}

	/// <summary>
	/// Leaves the game panels and their state as they are; the next SpecificoMinigame hides them
	/// and restarts the chosen game.
	/// </summary>
	public void closeminigame(){
		BaseMinigamses.SetActive (false);

	}

}
