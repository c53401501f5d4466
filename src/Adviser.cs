/*
 * Shows Unity Ads video adverts and turns a fully watched video into a reward on MyGestore. Awake
 * initializes the ads service once, unless testNoAdv is set. Each of the three Lancia methods then
 * shows an advert and calls its own Gestore reward with 1, but only when the result reads
 * Finished. With testNoAdv set, no advert is shown and the reward is granted at once, so the
 * reward flow runs without the ads service.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Adviser : MonoBehaviour {

	public bool testNoAdv = false;
	public Gestore MyGestore;

	void Awake () {

		string gameId = "YOUR_UNITY_ADS_GAME_ID";

		if (!testNoAdv) {
			if (Advertisement.isSupported && !Advertisement.isInitialized) {
				Advertisement.Initialize(gameId, false);
			} else {
				Debug.Log("Platform not supported");
			}
			Debug.Log("Sveglio il adv unity");
		}else{
			Debug.Log("In Test  -----  Adv disattivato");
		}
	}

	/// <summary>
	/// MiniG_Sorteggiate calls this to choose between showing the advert button and its
	/// placeholder.
	/// </summary>
	public bool prontoilVideo(){
		return Advertisement.IsReady();
	}

	public void LanciaAdv(){					// colui che sveglia l'ADV Unity se ci sono le condizioni
		Debug.Log("ADV Unity in azione");
		if (!testNoAdv) {
			// If no advert is ready, nothing is shown and no reward is given.
			var ready = Advertisement.IsReady();
			if (ready) {
				var options = new ShowOptions {
					resultCallback = result => {
						Debug.Log ("Risultato ADV Unity : " + result.ToString ());
						// The result is compared by its enum name, so Skipped or Failed views fall
						// into the empty branch and grant nothing.
						if (string.Compare (result.ToString (), "Finished") == 0) {
							MyGestore.VistoVideo (1);
						} else {
						}
					}
				};
				// A null placement id shows the default placement.
				Advertisement.Show (null, options);
			} else {
			}
		} else {
			MyGestore.VistoVideo (1);
		}
	}

	public void LanciaAdvUpgrader(){					// colui che sveglia l'ADV Unity se ci sono le condizioni
		if (!testNoAdv) {
			var ready = Advertisement.IsReady();
			if (ready) {
				var options = new ShowOptions {
					resultCallback = result => {
						if (string.Compare (result.ToString (), "Finished") == 0) {
							MyGestore.VistoVideoUpgrader (1);
						} else {
						}
					}
				};
				Advertisement.Show (null, options);
			} else {
			}
		} else {
			MyGestore.VistoVideoUpgrader (1);
		}
	}

	public void LanciaAdvMinigame(){					// colui che sveglia l'ADV Unity se ci sono le condizioni
		if (!testNoAdv) {
			var ready = Advertisement.IsReady();
			if (ready) {
				var options = new ShowOptions {
					resultCallback = result => {
						if (string.Compare (result.ToString (), "Finished") == 0) {
							MyGestore.eseguiUpMinigame (1);
						} else {
						}
					}
				};
				Advertisement.Show (null, options);
			} else {
			}
		} else {
			MyGestore.eseguiUpMinigame (1);
		}
	}
}
