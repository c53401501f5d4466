/*
 * Shows a countdown as mm:ss text and fills the slider to tempo divided by maxtempo.
 */
using UnityEngine;
using UnityEngine.UI;

public class gest_barraTime : MonoBehaviour {

    public Text txt_time;
    public Slider barraslid;
    
    public void aggiorna(float tempo, float maxtempo)
    {
        int t1 = (int)tempo;
        int tum = t1 / 60;
        int tus = t1 % 60;
        txt_time.text = string.Format("{0:00}:{1:00}", tum, tus);

        barraslid.value = tempo / maxtempo;
    }
}
