/*
 * On every physics step, locks or unlocks the second and third world menu entries. Each entry is
 * hidden, made non-interactive and has its label faded to 0.7 alpha while the previous world's
 * record is zero and it is not unlocked. Otherwise it is shown and fully enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gest_menu : MonoBehaviour
{
	public Gestore MyGestore;
	public GameObject M2play;
	public GameObject M3play;
	public Button M2But;
	public Button M3But;
	public Text txtM2But;
	public Text txtM3But;

	// Use this for initialization
	void Start()
	{

	}

	void FixedUpdate()
	{
		// While no Gestore is assigned, the entries keep whatever state they had.
		if (MyGestore != null)
		{
			if (MyGestore.MinSuperrecordM1 == 0 && !MyGestore.unlock2)
			{
				M2play.SetActive(false);
				M2But.interactable = false;
				txtM2But.color = new Color(txtM2But.color.r, txtM2But.color.g, txtM2But.color.b, 0.7f);
			}
			else
			{
				M2play.SetActive(true);
				M2But.interactable = true;
				txtM2But.color = new Color(txtM2But.color.r, txtM2But.color.g, txtM2But.color.b, 1f);
			}

			if (MyGestore.MinSuperrecordM2 == 0 && !MyGestore.unlock3)
			{
				M3play.SetActive(false);
				M3But.interactable = false;
				txtM3But.color = new Color(txtM3But.color.r, txtM3But.color.g, txtM3But.color.b, 0.7f);
			}
			else
			{
				M3play.SetActive(true);
				M3But.interactable = true;
				txtM3But.color = new Color(txtM3But.color.r, txtM3But.color.g, txtM3But.color.b, 1f);
			}
		}
	}
}
