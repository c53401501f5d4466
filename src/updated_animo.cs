/*
 * Plays a pulse on LoImg after a level-up. Inizia starts it only if it is not already running,
 * shows the plus-one object and sets the label to the current level minus one, so Gestore's level
 * must already be raised. Update grows the scale by 1.2 per second up to just over 1.25, then
 * shrinks it below 0.875. After the third shrink it restores scale 1, hides the plus-one and shows
 * the new level. Each shrink from 1.25 to 0.875 takes about 0.31 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class updated_animo : MonoBehaviour
{

    public Gestore Mygestore;
    public Image LoImg;
    private bool inAnimazione;

    public GameObject testoplus1;
    public Text testoprec;

    private int voltescal;
    private float scalo = 1;
    private bool vadoup = true;
    private float Speed = 1.2f;

    // Use this for initialization
    void Start()
    {
        testoplus1.SetActive(false);
    }

    public void Inizia()
    {
        if (inAnimazione == false)
        {
            inAnimazione = true;
            vadoup = true;
            voltescal = 0;
            scalo = 1;
            testoplus1.SetActive(true);
            testoprec.text = "" + (Mygestore.LivelloBusiness[Mygestore.indicecorrente]-1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(inAnimazione)
        {
            float finalscail = 0.25f;
            if (vadoup == true)
            {
                scalo += Time.deltaTime * Speed;
                LoImg.transform.localScale = new Vector3(scalo, scalo, 1);
                if (scalo > (1 + finalscail))
                {
                    vadoup = false;
                }
            }
            else
            {
                scalo -= Time.deltaTime * Speed;
                LoImg.transform.localScale = new Vector3(scalo, scalo, 1);
                if (scalo < (1 - (finalscail / 2)))
                {
                    vadoup = true;
                    voltescal++;
                    if(voltescal > 2)
                    {
                        inAnimazione = false;
                        testoplus1.SetActive(false);
                        testoprec.text = "" + Mygestore.LivelloBusiness[Mygestore.indicecorrente];
                        LoImg.transform.localScale = new Vector3(1, 1, 1);
                        voltescal = 0;
                    }
                }
            }
        }
    }
}
