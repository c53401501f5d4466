/*
 * Shows the offline-earnings panel for two seconds. inizia stores both amounts, writes the elapsed
 * time and the two revenue labels, then starts the countdown in Update that hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestRevenueOffline : MonoBehaviour {

    public Text txtTimeOffline;
    public Text txtRevOffline;
    public Text txtRevOfflineX2;
    public int valoreOffline;
    public int valoreOfflineX2;
    public GameObject PannelloOffLine;
    private float tempodivista;

	// Use this for initialization
	void Start () {
	
	}
	
		void Update () {
        if(tempodivista > 0f){
           tempodivista -= Time.deltaTime;
           if(tempodivista <=0f)
           {
               PannelloOffLine.SetActive(false);
           }
        }
	}
    public void inizia (int temposec,int valuerev, int valueOffX2)
    {
        PannelloOffLine.SetActive(true);
        valoreOffline = valuerev;
        valoreOfflineX2 = valueOffX2;
        // Example: 125 seconds gives 0 hours, so only "02' : 05''" is written.
        int checkore = temposec / 3600;
        temposec -= (3600*checkore);
        int secmin = temposec / 60;
        int secsec = temposec % 60;

        if(checkore > 0){ txtTimeOffline.text = string.Format("{0:00}h : {1:00}' : {2:00}''",checkore, secmin, secsec); }else{ txtTimeOffline.text = string.Format("{0:00}' : {1:00}''", secmin, secsec); }
	
        // "n0" adds the current culture's digit grouping and shows no decimals.
        txtRevOffline.text = "+$ "+valuerev.ToString("n0");
        txtRevOfflineX2.text = "+$ "+ valueOffX2.ToString("n0");
        
        tempodivista = 2f;
    }
}
