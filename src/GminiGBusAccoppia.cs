/*
 * Tile of the pairing minigame. imposta sets the index that must match a tile of the other row,
 * along with its world sprite, and annulla frees it to -1 for the shuffle. Start records the
 * position that drops are measured against.
 */
using UnityEngine;
using UnityEngine.UI;
public class GminiGBusAccoppia : MonoBehaviour {
	public int indice;
	public MondoCentro myMondoCentro;
	public Image MyIconImg;
	public float xinipos;
	public float yinipos;

	// Use this for initialization
	void Start () {
		xinipos=gameObject.transform.position.x;
		yinipos=gameObject.transform.position.y;
	}
	
	public void annulla(){
		indice =-1;
	}
	public void imposta(int ind,int mondos){
		indice=ind;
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
	/// <summary>
	/// Puts the tile back at the spot saved in Start, setting z to 0.
	/// </summary>
	public void riposizionaOrigine(){
		gameObject.transform.position = new Vector2(xinipos, yinipos);
	} 
}
