/*
 * Runs a timed sorting minigame. One drawn business at a time is shown on ObjLoSorteggio, and the
 * player drags it onto one of 12 slots; only a drop nearest the drawn slot fills that slot and
 * draws the next. starta resets the board and shows the pre-game panel, IncrementaTimeconAdv may
 * extend the time, startaTime starts the countdown, and Update counts down and makes the dragged
 * object follow the pointer. The round ends in fineGioco when all 12 slots are filled or time runs
 * out; fineGioco passes the fraction filled and the time left to MyGestore and shows the revenue.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class MiniG_Sorteggiate : MonoBehaviour
{

    public Gestore MyGestore;
    public Adviser MyAdviser;
    public Sprite baseSprite;
    public GameObject[] MyobjBus;
    public GminiGBusSort[] MyMiniGBus;
    public GameObject ObjLoSorteggio;
    public GminiGBusSort SorteggioMiniGSort;
    public MondoCentro myMondoCentro;
    float timetoplay;
    public Text txtsecondi;
    public Text txtTitoloGame;
    bool inselezione = false;
    public GameObject objGameOver;
    public GameObject BaseMinigamer;
    /// <summary>
    /// Pointer position while dragging, and the position the dragged object returns to on release
    /// or at game end.
    /// </summary>
    float xpos, ypos, xposini, yposini;
    /// <summary>
    /// Count of slots filled this round; NuovaUscita draws among the 12 - posizionate unfilled
    /// slots.
    /// </summary>
    int posizionate = 0;
    int UltimoSorteggio = 0;
    public GameObject objPreGamePanel;
    public GameObject objButCloseMinigame;        // chiudi subito il MiniGame
    public bool startedTime = false;
    public Text txtInfoPregame1;
    public Text txtInfoPregame2;
    public GameObject TVAdvLocale;
    public Text txtEndGame1;
    public Text txtEndGame2;
    public Text txtEndGame3;
    public Text txtEndGame4;
    public Text txtEndGame5;
    public Text txtEndGame6;
    public GameObject BillyBut;
    public GameObject Tvzzzz;

    public void starta()
    {
        objPreGamePanel.SetActive(true);
        objButCloseMinigame.SetActive(true);
        TVAdvLocale.SetActive(true);
        inselezione = false;
        startedTime = false;
        posizionate = 0;
        UltimoSorteggio = 0;
        ObjLoSorteggio.SetActive(true);
        objGameOver.SetActive(false);
        BaseMinigamer.SetActive(true);
        // annulla runs on every slot before the first draw, since NuovaUscita chooses only among
        // slots whose indice is negative.
        for (int g = 0; g < 12; g++)
        {
            MyMiniGBus[g].annulla();
        }
        NuovaUscita();
        timetoplay = 12.48f;	// 12 Bus from the 2 times per 1 sec e 0.5
        txtsecondi.text = timetoplay.ToString("n0");
        objGameOver.SetActive(false);
        txtTitoloGame.text = "Set in order all the 12 business";
        txtInfoPregame1.text = "in 12 sec";
        txtInfoPregame2.text = "with an Adv or 1 Billy ...";
        txtEndGame6.text = "... in 36 sec";
        if (MyAdviser.prontoilVideo())
        {
            TVAdvLocale.SetActive(true);
            Tvzzzz.SetActive(false);
        }
        else
        {
            TVAdvLocale.SetActive(false);
            Tvzzzz.SetActive(true);
        }
        BillyBut.SetActive(true);
    }

    public void startaTime()
    {
        objPreGamePanel.SetActive(false);
        objButCloseMinigame.SetActive(false);
        startedTime = true;
    }

    public void IncrementaTimeconAdv()
    {
        TVAdvLocale.SetActive(false);
        timetoplay = 36.48f;	// 36 Bus from the 2 times per 1 sec e 0.5
        txtsecondi.text = timetoplay.ToString("n0");
        txtInfoPregame1.text = "in 36 sec";
        txtInfoPregame2.text = string.Empty;
        txtEndGame6.text = string.Empty;
        objButCloseMinigame.SetActive(false);
        BillyBut.SetActive(false);
        Tvzzzz.SetActive(false);
    }

    void Update()
    {
        if (startedTime)
        {
            if (timetoplay > 0)
            {
                timetoplay -= Time.deltaTime;
                // The > 0 guard above, together with the clamp to 0, means fineGioco(false) runs
                // once: for example, 0.01 left with a 0.02 frame becomes -0.01, ends the game and
                // is clamped to 0.
                if (timetoplay <= 0f)
                {
                    fineGioco(false);
                }
                if (timetoplay < 0f)
                {
                    timetoplay = 0f;
                }
                txtsecondi.text = timetoplay.ToString("n0");
            }
            // SelezionataBusser sets inselezione; the object follows the pointer only while
            // startedTime holds, and fineGioco clears startedTime.
            if (inselezione)
            {
                xpos = Input.mousePosition.x;
                ypos = Input.mousePosition.y;
                ObjLoSorteggio.transform.position = new Vector2(xpos, ypos);
            }
        }
    }

    public void fineGioco(bool completo)
    {
        // The arguments are 1, the whole seconds left (the cast truncates, so 3.9 becomes 3), the
        // fraction of slots filled, and whether all 12 were filled. The two totals are read from
        // MyGestore right after this call.
        MyGestore.revenueMiniGame(1, (int)timetoplay, completezza(), completo);
        int TotRevenueMgame = MyGestore.revenueMinigameBase;
        int TotRevenueMgameMore = MyGestore.revenueMinigameMore;
        objGameOver.SetActive(true);
        objButCloseMinigame.SetActive(true);
        // A drag still in progress when time runs out is cancelled, and the object goes back to
        // where the drag began.
        if (inselezione)
        {	// rimetto esatamente nella posizione vecchia
            ObjLoSorteggio.transform.position = new Vector2(xposini, yposini);
            inselezione = false;
        }
        startedTime = false;
        if (completo)
        {
            txtEndGame1.text = "Game Completed";
        }
        else
        {
            txtEndGame1.text = "Set " + contatoregiusti().ToString() + " of 12 in Order";
        }
        if (completo)
        {
            txtEndGame2.text = "You Get Full Revenue for :";
        }
        else
        {
            txtEndGame2.text = "so you get Revenue for :";
        }
        txtEndGame3.text = "$ " + TotRevenueMgame.ToString("n0");
        if (completo)
        {
            txtEndGame4.text = "More Time Performance :";
        }
        else
        {
            txtEndGame4.text = string.Empty;
        }
        if (completo)
        {
            txtEndGame5.text = "$ " + TotRevenueMgameMore.ToString("n0");
        }
        else
        {
            txtEndGame5.text = string.Empty;
        }
    }

    public void SelezionataBusser()
    {
        xposini = ObjLoSorteggio.transform.position.x;
        yposini = ObjLoSorteggio.transform.position.y;
        inselezione = true;
    }

    /// <summary>
    /// Runs after every release; fineGioco(true) fires once all 12 slots have a non-negative
    /// indice.
    /// </summary>
    void controllaEsattezza()
    {
        int controllaatt = 0;
        for (int i = 0; i < 12; i++)
        {
            if (MyMiniGBus[i].indice >= 0)
            {
                controllaatt++;
            }
        }
        if (controllaatt >= 12)
        {	// ho terminato le 12
            fineGioco(true);
        }
    }

    float completezza()
    {
        int controllaatt = 0;
        for (int i = 0; i < 12; i++)
        {
            if (MyMiniGBus[i].indice >= 0)
            {
                controllaatt++;
            }
        }
        // Example: 9 filled slots give 9 / 12f = 0.75; the float divisor keeps this from being
        // integer division, which would give 0.
        return controllaatt / 12f;
    }

    int contatoregiusti()
    {
        int controllaatt = 0;
        for (int i = 0; i < 12; i++)
        {
            if (MyMiniGBus[i].indice >= 0)
            {
                controllaatt++;
            }
        }
        return controllaatt;
    }

    /// <summary>
    /// Finds the slot whose stored start position (xinipos, yinipos) is nearest the pointer by
    /// squared distance, which picks the same slot as true distance without a square root.
    /// </summary>
    public void RilasciaBusser()
    {
        xpos = Input.mousePosition.x;
        ypos = Input.mousePosition.y;
        int pos = 0;
        float dist = 10000000f;
        float distcur = 0f;
        for (int i = 0; i < 12; i++)
        {
            distcur = ((xpos - MyMiniGBus[i].xinipos) * (xpos - MyMiniGBus[i].xinipos)) + ((ypos - MyMiniGBus[i].yinipos) * (ypos - MyMiniGBus[i].yinipos));
            if (distcur < dist)
            {
                pos = i;
                dist = distcur;
            }
        }
        Debug.Log("aa " + pos.ToString());
        // Only a drop nearest the drawn slot, made during a drag, fills that slot and draws the
        // next; any other drop just sends the object back to its start.
        if (pos == UltimoSorteggio && inselezione)
        {
            MyMiniGBus[UltimoSorteggio].imposta(UltimoSorteggio, MyGestore.mondoCorrente);
            posizionate++;
            NuovaUscita();
        }
        ObjLoSorteggio.transform.position = new Vector2(xposini, yposini);
        inselezione = false;
        controllaEsattezza();
    }

    /// <summary>
    /// Picks the prossimo-th unfilled slot in index order. Example: with slots 0 and 3 filled and
    /// prossimo 2, contarif reaches 0, 1 and 2 at slots 1, 2 and 4, so slot 4 is drawn.
    /// </summary>
    public void NuovaUscita()
    {
        int prossimo = UnityEngine.Random.Range(0, 12 - posizionate);
        int contarif = -1;
        int postrovata = 0;
        bool found = false;
        for (int i = 0; i < 12; i++)
        {
            if (MyMiniGBus[i].indice < 0)
            {
                contarif++;
            }
            if (contarif == prossimo)
            {
                postrovata = i;
                found = true;
                break;
            }
        }
        UltimoSorteggio = postrovata;
        SorteggioMiniGSort.imposta(postrovata, MyGestore.mondoCorrente);
        // When all 12 slots are filled, prossimo is 0 and contarif stays at -1, so nothing is
        // found and the drawn object is hidden.
        if (!found)
        {
            ObjLoSorteggio.SetActive(false);
        }
    }
}
