/*
 * Fills a leaderboard of text rows from '#'-separated strings. svuota resets it for the world
 * chosen in Gestore.mondoClassifica: it sets the title, blanks every row, greys rows from index 7
 * on, shows the waiting text and highlights that world's button. riempitutto fills the top rows
 * from name/score pairs. riempiMe then either highlights the player's top row or writes the
 * player's neighbourhood into the grey rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gest_Classifica : MonoBehaviour {
    public Gestore Mygestore;
    public Text txttitolo;
    public Text[] txtNome;
    public Text[] txtPunti;
    public Text txtwaiter;
    public Text[] txtPosizio;
    public Text[] txtBottoni;
    public GameObject rifer;
    
	// Use this for initialization
	void Start () {
	
	}

    public void svuota()
    {
        switch (Mygestore.mondoClassifica)
        {
            case 1: txttitolo.text = "Ground"; break;
            case 2: txttitolo.text = "UnderWater"; break;
            case 3: txttitolo.text = "Space"; break;
        }
        for (int i = 0; i < txtNome.Length; i++)
        {
            txtPosizio[i].text = ".";
            txtPunti[i].text = "..";
            txtNome[i].text = "..";
            txtPosizio[i].color = Color.black;
            txtPunti[i].color = Color.black;
            txtNome[i].color = Color.black;
        }
        // Rows from index 7 onward are kept for entries outside the top ranks, which riempiMe
        // writes.
        for (int i = 7; i < txtNome.Length; i++)
        {
            txtPosizio[i].text = ".";
            txtPunti[i].text = "..";
            txtNome[i].text = "..";
            txtPosizio[i].color = Color.gray;
            txtPunti[i].color = Color.gray;
            txtNome[i].color = Color.gray;
        }
        txtwaiter.enabled = true;
        // The loop starts at 1 because buttons are indexed directly by world number 1 to 3, so
        // txtBottoni needs at least four entries.
        for (int i = 1; i < txtBottoni.Length; i++)
        {
            txtBottoni[i].color = Color.white;
        }
        txtBottoni[Mygestore.mondoClassifica].color = Color.yellow;


    }

    /// <summary>
    /// Each token ends at a '#'. Tokens alternate name, score, name, score, and any text after the
    /// last '#' is dropped.
    /// </summary>
    public void riempitutto(string riga)
    {
        int contaconte = 0;
        string parole = string.Empty;
        bool flipnome = true;
        for(int i=0; i < riga.Length;i++){
            if(riga[i] == '#')
                {
                        if(flipnome)
                        {
                            txtNome[contaconte].text = parole;

                        }
                        else
                        {
                            // int.Parse throws if a score token is not a plain integer.
                            int iz = int.Parse(parole);
                        
                          // Scores of one billion or more hold a minute count. Example: 1099995000
                          // minus 1e9 is 99995000, and 100000000 minus that is 5000 minutes, which
                          // is 3 days (4320), 11 hours (660) and 20 minutes, shown as "Billionaire
                          // 3g 11h 20m".
                          if(iz < 1000000000){ txtPunti[contaconte].text = iz.ToString("N0"); }else{
                               
                                iz -= 1000000000;
                                iz = (100000000 - iz);
                                int giorni = iz / 1440;
                                iz -= giorni * 1440;
                                int ore =  iz / 60;
                                iz -= ore * 60;
                                txtPunti[contaconte].text = "Billionaire "+giorni.ToString()+"g "+ore.ToString()+"h "+iz.ToString()+"m";
                         }
                          txtPosizio[contaconte].text = (contaconte + 1).ToString() + "°";

                            contaconte++;

                        // Parsing stops once every score row is filled, ignoring any further
                        // pairs.
                        if(contaconte > txtPunti.Length -1){break;}
                        }

                        flipnome = !flipnome;
                        parole = string.Empty;
                    }else
                    {
                    parole += riga[i];
                    }
        }

    }

    /// <summary>
    /// The first token is the player's position. If it is below 7, that top row turns white and the
    /// position is returned. Otherwise the following position/name/score triplets fill rows from
    /// index 7 onward. The return value is the position token, or "?" when the string holds no '#'.
    /// </summary>
    public string riempiMe(string riga, int fasso)
    {
        txtwaiter.enabled = false;
        Debug.Log("Riga "+riga+"   "+fasso);
        string pa = "?";
        // contariga is always used as contariga - 1, so writing starts at row index 7.
        int contariga = 8;
        string parole = string.Empty;
        int campo = -1;
        int ivalue;
        int tpos = 0;
        for (int i = 0; i < riga.Length; i++)
        {
            if (riga[i] == '#')
            {

                switch (campo)
                {
                    case -1:
                        pa = parole;
                        tpos = int.Parse(parole);
                        if (tpos < 7)
                        {
                            txtPosizio[tpos - 1].color = Color.white;
                            txtNome[tpos - 1].color = Color.white;
                            txtPunti[tpos - 1].color = Color.white;
                            return pa;
                        }
                        else
                        {
                        Debug.Log("pos "+tpos.ToString());
                        campo++;
                        }
                        break;
                    case 0:
                        // The triplet whose position matches the player's is drawn in white to
                        // mark the player.
                        if (tpos == int.Parse(parole))
                        {
                            txtPosizio[contariga - 1].color = Color.white;
                            txtNome[contariga - 1].color = Color.white;
                            txtPunti[contariga - 1].color = Color.white;
                          
                        }
                        txtPosizio[contariga-1].text = parole + "°";
                        campo++;
                        break;
                    case 1:
                        txtNome[contariga - 1].text = parole;
                        campo++;
                        break;
                    case 2:
                        ivalue = int.Parse(parole);
                        if (ivalue < 1000000000)
                        {
                            txtPunti[contariga - 1].text = ivalue.ToString("N0");
                        }
                        else
                        {

                            ivalue -= 1000000000;
                            ivalue = (100000000 - ivalue);
                            int giorni = ivalue / 1440;
                            ivalue -= giorni * 1440;
                            int ore = ivalue / 60;
                            ivalue -= ore * 60;
                            // Same decoding as in riempitutto, but this path labels days with "d".
                            txtPunti[contariga - 1].text = "Billionaire " + giorni.ToString() + "d " + ore.ToString() + "h " + ivalue.ToString() + "m";
                        }
            
                        // Resetting to 0, not -1, makes the next token read as a position, so the
                        // first token is the only one taken as the player's position.
                        campo = 0;

                        contariga++;




                        break;

                   

                }
                parole = string.Empty;
            }
            else
            {
               
                parole += riga[i];
            }
        }
        return pa;
        
    }



}
