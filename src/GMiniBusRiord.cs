/*
 * Tile of the reorder minigame. It keeps the business index it now shows, with -1 meaning free
 * during a shuffle. Start saves its start position for nearest-drop checks, and the tile can show
 * a yes or a no marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMiniBusRiord : MonoBehaviour {
	public int indice;
	public MondoCentro myMondoCentro;
	public Image MyIconImg;
	public float xinipos;
	public float yinipos;
	public GameObject objYes;
	public GameObject objNo;

	// Use this for initialization
	void Start () {
		xinipos=gameObject.transform.position.x;
		yinipos=gameObject.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void annulla(){
		indice =-1;
	}
	public void imposta(int ind,int mondos){
		indice=ind;
		// A world other than 1, 2 or 3 still sets indice but keeps the old sprite.
		switch(mondos){
		case 1:
			MyIconImg.sprite=myMondoCentro.imgbusiness1[ind];
			break;
		case 2:
			MyIconImg.sprite=myMondoCentro.imgbusiness2[ind];
			break;
		case 3:
			MyIconImg.sprite=myMondoCentro.imgbusiness3[ind];
			break;
		}
	}
	public void assegnaYesNo(bool yesso){
		if (yesso) {
			objYes.SetActive (true);
			objNo.SetActive (false);
		} else {
			objYes.SetActive (false);
			objNo.SetActive (true);
		}
	}
}
