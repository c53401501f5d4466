/*
 * Pulses the X and Y scale of ObjToAnimate. Inizia starts a run, and Update grows the scale at
 * Speed per second past 1.25, then shrinks it below 0.875. After three such cycles, about 1.8
 * seconds at Speed 1.2, Update resets the scale to 1 and the component disables itself on the next
 * frame.
 */
using UnityEngine;

public class AnimaIcone : MonoBehaviour {
    
	private int voltescal;
	private bool inAnimazione;
	private float scalo = 1f;
	private bool vadoup = true;
	private float Speed = 1.2f;
	public GameObject ObjToAnimate;

	void Start () {
	}

	/// <summary>
	/// A call during a run only re-enables the component and does not restart the cycle count.
	/// </summary>
	public void Inizia(){
		enabled = true;
		if (!inAnimazione) {
			inAnimazione = true;
			vadoup = true;
			voltescal = 0;
			scalo = 1f;
		}
	}

	void Update () {
		if (inAnimazione) {
			float maxson = 0.25f;
			if (vadoup) {
				scalo += Time.deltaTime * Speed;
				ObjToAnimate.transform.localScale = new Vector3(scalo,scalo,1f);
				if (scalo > 1f + maxson) {
					vadoup = false;
				}
			} else {
				scalo -= Time.deltaTime * Speed;
				ObjToAnimate.transform.localScale = new Vector3(scalo,scalo,1f);
				if (scalo < 1f - (maxson / 2f)) {
					vadoup = true;
					voltescal++;
					if (voltescal > 2) {
						inAnimazione = false;
						ObjToAnimate.transform.localScale = new Vector3(1f,1f,1f);
						voltescal = 0;
					}
				}
			}
		} else {
			enabled = false;
		}
	}
}
