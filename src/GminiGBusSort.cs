/*
 * Image slot that imposta fills with the world sprite for an index, and annulla resets to
 * baseSprite with index -1; Start stores its start position.
 */
using UnityEngine;
using UnityEngine.UI;

public class GminiGBusSort : MonoBehaviour {
	public Image myimg;
	public Sprite baseSprite;
	public MondoCentro myMondoCentro;
	public int indice;
	public float xinipos;
	public float yinipos;
	// Use this for initialization
	void Start () {
		xinipos=gameObject.transform.position.x;
		yinipos=gameObject.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Unlike the other tiles, clearing also swaps the picture back to the blank sprite.
	/// </summary>
	public void annulla(){
		myimg.sprite=baseSprite;
		indice = -1;
	}
	public void imposta(int ind,int mondos){
		indice=ind;
		switch(mondos){
		case 1:
			myimg.sprite=myMondoCentro.imgbusiness1[ind];
			break;
		case 2:
			myimg.sprite=myMondoCentro.imgbusiness2[ind];
			break;
		case 3:
			myimg.sprite=myMondoCentro.imgbusiness3[ind];
			break;
		}
	}

}
