/*
 * Shows and hides the extra widgets of one business slot. disattivaExtracentrale hides its
 * buttons, upgrade panel, glass, coin images and flying coins, and clears the level text.
 * attivaesplosione shows the exploding coins for one second, after which the countdown in Update
 * hides them through stopMoneteEsplosione.
 */
using UnityEngine;
using UnityEngine.UI;


public class ExtraCentrale : MonoBehaviour
{
	public Gestore MyGestore;
	public GameObject butStartbussiness;
	public GameObject butRiscuoti;
	public GameObject butAdvConcludiupper;
	public GameObject Pannello_inUpgrade;
	public Text txtlivelloCorrente;
	public GameObject Bicchiere;
	public Image[] imgMonetine;
	public GameObject[] MoneteEsplosive;
	public GameObject GropMoneteVolanti;
	private float tempoesplosione;

	// Use this for initialization
	void Start()
	{

	}

	void Update()
	{
		if (tempoesplosione > 0f)
		{
			tempoesplosione -= Time.deltaTime;
			if (tempoesplosione <= 0f)
			{
				stopMoneteEsplosione();
			}
		}
	}

	public void disattivaExtracentrale()
	{
		butStartbussiness.SetActive(false);
		butRiscuoti.SetActive(false);
		butAdvConcludiupper.SetActive(false);
		Pannello_inUpgrade.SetActive(false);
		txtlivelloCorrente.text = string.Empty;
		Bicchiere.SetActive(false);
		vedimonetine(false);
		GropMoneteVolanti.SetActive(false);
	}

	public void vedimonetine(bool stato)
	{
		for (int i = 0; i < imgMonetine.Length; i++)
		{
			imgMonetine[i].enabled = stato;
		}
		// Outside the Gestore's x2 mode, only the first three coin images can show, so
		// vedimonetine(true) leaves any from index 3 onward hidden.
		if (!MyGestore.inPerX2)
		{
			for (int i = 3; i < imgMonetine.Length; i++)
			{
				imgMonetine[i].enabled = false;
			}
		}
	}

	public void attivaesplosione()
	{
		stopMoneteEsplosione();
		// A second call during an explosion restarts the full one-second timer.
		tempoesplosione = 1f;
		for (int i = 0; i < MoneteEsplosive.Length; i++)
		{
			MoneteEsplosive[i].SetActive(true);
		}
	}
	public void stopMoneteEsplosione()
	{
		for (int i = 0; i < MoneteEsplosive.Length; i++)
		{
			MoneteEsplosive[i].SetActive(false);
		}
	}
}
