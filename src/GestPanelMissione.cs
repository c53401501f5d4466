/*
 * Shows a mission notice for three seconds. imposta fills in the level, a formatted time and the
 * business sprite, then starts the timer that Update counts down before hiding the panel.
 * chiudiPannelloMissione hides it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestPanelMissione : MonoBehaviour {
    public Image imgBus;
    public Text txtlevelMission;
    public Text txttimeMission;
    public GameObject objPannello;
    public MondoCentro MyMondoCentro;


    private float tempodivista;
	
	// Update is called once per frame
	void Update () {
	 if(tempodivista > 0f){
           tempodivista -= Time.deltaTime;

           if(tempodivista <=0f)
           {
               objPannello.SetActive(false);
           }
     }
	}

    public void imposta (int livvo, int tempistica)
    {
        objPannello.SetActive(true);
        txtlevelMission.text = "Mission : " + livvo.ToString();
        // Example: tempistica 3725 gives 1 hour, 2 minutes and 5 seconds, shown as "1h : 02' :
        // 05''". The hour part is left out when it is zero.
        int checkore = tempistica / 3600;
        tempistica -= (3600 * checkore);
        int secmin = tempistica / 60;
        int secsec = tempistica % 60;

        string str_t = string.Empty;

        if (checkore > 0) { str_t = string.Format("{0:0}h : {1:00}' : {2:00}''", checkore, secmin, secsec); } else { str_t = string.Format("{0:00}' : {1:00}''", secmin, secsec); }

        txttimeMission.text = "in    "+str_t;

        // Levels run twelve per world. Level 13 gives mond 1 and lived 0, so imgbusiness2[0] is
        // used. Levels above 36 keep the previous sprite.
        int mond = (livvo - 1) / 12;
        int lived = (livvo - 1) % 12;
        switch (mond)
        {
            case 0: imgBus.sprite = MyMondoCentro.imgbusiness1[lived]; break;
            case 1: imgBus.sprite = MyMondoCentro.imgbusiness2[lived]; break;
            case 2: imgBus.sprite = MyMondoCentro.imgbusiness3[lived]; break;

        }
        tempodivista = 3f;
    }

    public void chiudiPannelloMissione()
    {
        objPannello.SetActive(false);
    }
}
