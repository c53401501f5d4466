/*
 * Keeps a single sound on/off setting that starts or stops the background source and shows the
 * matching on/off buttons both in game and in the menu. The same setting gates the coin, tic and
 * toc effects and is saved to a text file in persistentDataPath.
 */
using UnityEngine;
using System.IO;

public class AudioGest : MonoBehaviour {

	public AudioSource IlloSound;
	public AudioSource IlloMonete;
	public AudioSource Illotic;
	public AudioSource Illotoc;
	public GameObject but_OnMenu;
	public GameObject but_OffMenu;
	public GameObject but_On;
	public GameObject but_Off;
	private bool insound = true;
	// Use this for initialization
	void Start () {
		// Loading comes first so that inizializza applies the saved choice rather than the default
		// of on.
		apridata ();
		inizializza ();
	}

	private void inizializza(){
		if (insound) {
			IlloSound.Play ();
		} else {
			IlloSound.Stop ();
		}
		if (insound) {
			but_On.SetActive (true);
			but_OnMenu.SetActive (true);
			but_Off.SetActive (false);
			but_OffMenu.SetActive (false);
		} else {
			but_On.SetActive (false);
			but_OnMenu.SetActive (false);
			but_Off.SetActive (true);
			but_OffMenu.SetActive (true);
		}
	}

	public void Sound_Onner(){
		insound = !insound;
		inizializza ();
		salvadata ();
	}

	public void suonamoneta(){
		if (insound) {
			// The coin effect is not restarted while it is already playing, unlike tic and toc,
			// which Play restarts on each call.
			if (!IlloMonete.isPlaying) {
				IlloMonete.Play ();
			}
		}
	}

	public void suonatic(){
		if (insound) {
			Illotic.Play ();
		}
	}

	public void suonatoc(){
		if (insound) {
			Illotoc.Play ();
		}
	}

	private void salvadata(){
		string NomeFile = string.Empty;
		NomeFile = Application.persistentDataPath + "/Sound.txt";
		if(NomeFile != string.Empty){
			StreamWriter file = new StreamWriter (NomeFile);
			// Writes True or False, the form bool.Parse reads back in apridata.
			file.WriteLine (string.Empty + insound);
			file.Flush();
			file.Close();
		}
	}

	private void apridata(){
		string  NomeFile = string.Empty;
		NomeFile = Application.persistentDataPath + "/Sound.txt";
		// With no saved file the default of on is kept.
		if (File.Exists (NomeFile)) {
			StreamReader sr = new StreamReader (NomeFile);
			if (sr != null) {
				string theLineIwant = "";
				theLineIwant = sr.ReadLine ();
				insound = bool.Parse(theLineIwant);
				sr.Close();
			}
		}
	}

}
