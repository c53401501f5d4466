/*
 * Drives the horizontal carousel of business slots. Mouse drags move CentroObj by the drag offset.
 * On release it is animated to rest and a new slot index, clamped to 0–11, is written into
 * Gestore. The side previews, status dots, central pieces and right panel are then redrawn. Drag
 * state (isdown, xino, dimxscroll) and settle state (daCocludereScrolla, xDaScrollare,
 * valfinescrollo) are shared between Update, scrollacentro, chiudiscrollacentro and
 * finisciScrolla. All distances are measured in dimscrenno, which Start derives from the scene
 * positions of SxObj and DxObj, so the layout must already be in place when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MondoCentro : MonoBehaviour {

    public Gestore Mygestore;
    public DaterDati MyDaterDati;
    public ExtraCentrale MyExtraCentrale;
    public GestoreDXPanel MyGestoreDXPanel;
    public GameObject[] sfondomondo;

    public Sprite[] imgbusiness1;
    public Sprite[] imgbusiness2;
    public Sprite[] imgbusiness3;

    public GameObject CentroObj;
    public Image imgDollaroLivello;
    /// <summary>
    /// True from the first frame the button is held until release; lets Update tell a new press
    /// from a continuing drag and detect the release frame.
    /// </summary>
    private bool isdown;
    private float xino;
    private float dimxscroll;
    /// <summary>
    /// Drag offset already applied to CentroObj, so scrollacentro moves it only by the change since
    /// the last frame.
    /// </summary>
    float XcentroScrollato;
    bool daCocludereScrolla;
    /// <summary>
    /// Offset still to be covered during the settle animation; its sign gives the direction. When
    /// it reaches exactly 0, finisciScrolla snaps CentroObj back to its start position.
    /// </summary>
    float xDaScrollare;
    private float velscroll;
    private float dimscrenno;
    private float Delta2Ball = 0;
    private float xCentroBallIniziale = 0;
    /// <summary>
    /// Lets impostaIndice redraw once even when the index has not changed. It is set again whenever
    /// a drag passes an eighth of dimscrenno.
    /// </summary>
    public bool neverIndixed = true;

    public GameObject BusCentroObj;
    public GameObject SxObj;
    public GameObject DxObj;
    public GameObject SxObj2;
    public GameObject DxObj2;

    /// <summary>
    /// Settle target chosen on release: 0 returns to the same slot, -1 or -2 moves to a lower
    /// index, 1 or 2 to a higher index.
    /// </summary>
    private int valfinescrollo;

    public Sprite[] imgpippoli;
    public Image[] immo_pippoli;

    public Image imgCentralObj;
    public Image imgSxObj;
    public Image imgDxObj;
    public Image imgSxObj2;
    public Image imgDxObj2;
    /// <summary>
    /// Records whether the side images are at half alpha, so the two colour setters only write when
    /// the state actually changes. Start sets it to true so that setcolorLateraliNulli really
    /// clears them.
    /// </summary>
    bool insenivistalaterali;

    // Use this for initialization
    void Start () {
        XcentroScrollato = 0;
        daCocludereScrolla = false;
        xDaScrollare = 0;
        velscroll = Screen.width / 5.6f;
        // Example: with SxObj at x 100 and DxObj at x 400, Delta2Ball is 300 and dimscrenno is 50.
        // A release past 50 moves one slot, and past 150 moves two.
        Delta2Ball = (DxObj.transform.position.x - SxObj.transform.position.x);
        dimscrenno = Delta2Ball / 6f;
        xCentroBallIniziale = CentroObj.transform.position.x;
        insenivistalaterali = true;
        setcolorLateraliNulli();
    }

    /// <summary>
    /// Hides every background and then shows the one for mondo. An index at or past the array
    /// length leaves all of them hidden.
    /// </summary>
    public void  impostaSfondo(int mondo)
    {
        for (int x = 0; x < sfondomondo.Length; x++)
        {
            sfondomondo[x].SetActive(false);
        }
        if(mondo < sfondomondo.Length)
        { sfondomondo[mondo].SetActive(true); }
    }
	
	// Update is called once per frame
	void Update () {
        // While a settle animation runs, input is ignored and the animation advances by the frame
        // time.
        if (daCocludereScrolla)
        {
            finisciScrolla(Time.deltaTime);
        }
        else
        {
            // Drags are read only when neither the mini-game nor the upgrade panel is open in
            // Gestore.
            if (!Mygestore.inminiGamer && !Mygestore.inPanelUpgrader)
            {
                if (Input.GetMouseButton(0))
                {
                    if (!isdown)
                    {
                        // primo click
                        xino = Input.mousePosition.x;
                        isdown = true;
                        dimxscroll = 0;
                    }
                    else
                    {
                        // stato mouse premuto
                        dimxscroll = Input.mousePosition.x - xino;
                        // A positive offset (dragging right) leads to a lower index. At index 0 it
                        // is cancelled, and at index 11 a leftward drag is cancelled, so the ends
                        // cannot be dragged past.
                        if (Mygestore.indicecorrente == 0 && dimxscroll > 0)
                        {
                            dimxscroll = 0;
                        }
                        if (Mygestore.indicecorrente == 11 && dimxscroll < 0)
                        {
                            dimxscroll = 0;
                        }
                        scrollacentro(dimxscroll);

                    }

                }
                else
                {
                    // dito alzato
                    if (isdown)
                    {
                        isdown = false;
                        // The final offset on release decides whether to move one or two slots or
                        // to settle back.
                        chiudiscrollacentro(dimxscroll);
                    }
                    isdown = false;
                }
            }
        }
    }

    /// <summary>
    /// Moves CentroObj by the change since the last call, e.g. going from 30 to 50 moves it 20 to
    /// the right. Moving more than an eighth of dimscrenno either way re-arms neverIndixed and
    /// fades the side images in to half alpha. A full dimscrenno either way hides the central
    /// extras.
    /// </summary>
    public void scrollacentro(float offx)
    {
        float mydelta = offx - XcentroScrollato;
        if (mydelta > 0)
        {
            CentroObj.transform.Translate(Vector3.right * mydelta);
        }
        else
        {
            CentroObj.transform.Translate(Vector3.left * (-mydelta));
        }
        XcentroScrollato = offx;
        if(XcentroScrollato >=  (dimscrenno / 8f) || XcentroScrollato <= (-dimscrenno / 8f))
        {
            neverIndixed = true;
            setcolorLateraliSemiNulli();
        }
        if (XcentroScrollato >= dimscrenno)
        {
            vedereICentrali(false);
        }
        if (XcentroScrollato <= (-dimscrenno))
        {
            vedereICentrali(false);
        }
    }

    /// <summary>
    /// Example with dimscrenno 50: an offset of 60 gives -1 (one lower index), 160 gives -2, -40
    /// gives 0 and settles back, and -200 gives 2. XcentroScrollato is reset so the next drag
    /// starts from zero.
    /// </summary>
    public void chiudiscrollacentro(float offx)
    {
        daCocludereScrolla = true;
        xDaScrollare = offx;
        XcentroScrollato = 0;
        valfinescrollo = 0;
        if (offx > dimscrenno)
        {
            valfinescrollo = -1;
            if(offx > dimscrenno * 3)
            {
                valfinescrollo = -2;
            }
        }
        else if (offx < -dimscrenno)
        {
            valfinescrollo = 1;
            if (offx < -dimscrenno * 3)
            {
                valfinescrollo = 2;
            }
        }
        else
        {
            xDaScrollare = offx;
        }
    }

    void vedereICentrali(bool modo)
    {
        MyExtraCentrale.disattivaExtracentrale();
    }

    /// <summary>
    /// Each frame moves CentroObj by passo = frame time × velscroll in the direction valfinescrollo
    /// calls for, until the target distance is reached. Any overshoot is trimmed and the index is
    /// changed. The final snap to xCentroBallIniziale then discards any build-up of translation
    /// error.
    /// </summary>
    void finisciScrolla(float timo)
    {
        float passo = timo * velscroll;
        // Settle-back case: moves against the sign of the leftover offset. When the sign flips, it
        // undoes the overshoot and reselects the same index.
        if(valfinescrollo == 0)
        {
            if(xDaScrollare > 0)
            {
                CentroObj.transform.Translate(Vector3.left * passo);
                xDaScrollare = xDaScrollare - passo;
                if (xDaScrollare < 0)
                {
                    CentroObj.transform.Translate(Vector3.left * xDaScrollare);
                    xDaScrollare = 0;
                    daCocludereScrolla = false;
                    impostaIndice(Mygestore.indicecorrente);
                }

            }
            else if (xDaScrollare <= 0)
            {
                CentroObj.transform.Translate(Vector3.right * passo);
                xDaScrollare = xDaScrollare + passo;
                if (xDaScrollare > 0)
                {
                    CentroObj.transform.Translate(Vector3.left * xDaScrollare);
                    xDaScrollare = 0;
                    daCocludereScrolla = false;
                    impostaIndice(Mygestore.indicecorrente);
                }

            }

        }
        else if (valfinescrollo == 1)
        {
            CentroObj.transform.Translate(Vector3.left * passo);
            xDaScrollare = xDaScrollare - passo;
            // The two-unit target is counted from the release offset. Example with dimscrenno 50
            // and a release at -70: steps continue until xDaScrollare reaches -104, then
            // differenzo is 4 and CentroObj moves back right by 4.
            if (xDaScrollare <= (-dimscrenno * 2))
            {
                float differenzo = (-dimscrenno * 2) - xDaScrollare;
                CentroObj.transform.Translate(Vector3.left * (-differenzo));
                xDaScrollare = 0;
                daCocludereScrolla = false;
            }
            if (daCocludereScrolla == false)
            {

                // Shifts CentroObj back before the index changes. The snap below then sets its
                // exact x position anyway.
                CentroObj.transform.Translate(Vector3.right * dimscrenno * 2);
                impostaIndice(Mygestore.indicecorrente + 1);
            }
        }
        else if (valfinescrollo == 2)
        {
            CentroObj.transform.Translate(Vector3.left * passo);
            xDaScrollare = xDaScrollare - passo;
            // Same as the one-slot case, but the target is four dimscrenno and the index moves up
            // by two. impostaIndice clamps it at 11.
            if (xDaScrollare <= (-dimscrenno * 4))
            {
                float differenzo = (-dimscrenno * 4) - xDaScrollare;
                CentroObj.transform.Translate(Vector3.left * (-differenzo));
                xDaScrollare = 0;
                daCocludereScrolla = false;
            }
            if (daCocludereScrolla == false)
            {

                CentroObj.transform.Translate(Vector3.right * dimscrenno * 2);
                impostaIndice(Mygestore.indicecorrente + 2);
            }
        }
        else if (valfinescrollo == -1)
        {
            CentroObj.transform.Translate(Vector3.right * passo);
            xDaScrollare = xDaScrollare + passo;
            // Mirror of the forward case: moves right until two dimscrenno are covered, trims the
            // overshoot and selects the previous slot.
            if (xDaScrollare >= (dimscrenno * 2))
            {
                float differenzo = xDaScrollare - (dimscrenno * 2);
                CentroObj.transform.Translate(Vector3.left * (differenzo));
                xDaScrollare = 0;
                daCocludereScrolla = false;
            }
            if (daCocludereScrolla == false)
            {
                impostaIndice(Mygestore.indicecorrente - 1);
            }
        }
        else if (valfinescrollo == -2)
        {
            CentroObj.transform.Translate(Vector3.right * passo);
            xDaScrollare = xDaScrollare + passo;
            if (xDaScrollare >= (dimscrenno * 4))
            {
                float differenzo = xDaScrollare - (dimscrenno * 4);
                CentroObj.transform.Translate(Vector3.left * (differenzo));
                xDaScrollare = 0;
                daCocludereScrolla = false;
            }
            if (daCocludereScrolla == false)
            {
                impostaIndice(Mygestore.indicecorrente - 2);
            }
        }
        // Reached only when an animation branch has set the leftover to 0. It restores the
        // carousel's start x, ends the animation and clears the side images. Once a slot past the
        // first is selected, the start arrow is hidden.
        if (xDaScrollare == 0)
        {
            CentroObj.transform.position = new Vector3(xCentroBallIniziale, CentroObj.transform.position.y, CentroObj.transform.position.z);
            daCocludereScrolla = false;
            setcolorLateraliNulli();
            if(Mygestore.indicecorrente > 0)
            {
                Mygestore.ObjFrecciaIniziale.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Makes the four side previews fully transparent; does nothing if they are already cleared.
    /// </summary>
    void setcolorLateraliNulli()
    {
        if(insenivistalaterali)
        {
            imgSxObj.color = new Color(1, 1, 1, 0);
            imgDxObj.color = new Color(1, 1, 1, 0);
            imgSxObj2.color = new Color(1, 1, 1, 0);
            imgDxObj2.color = new Color(1, 1, 1, 0);
            insenivistalaterali = false;
        }
    }

    /// <summary>
    /// Sets the four side previews to half alpha while dragging; does nothing if they are already
    /// visible.
    /// </summary>
    void setcolorLateraliSemiNulli()
    {
        if (!insenivistalaterali)
        {
            imgSxObj.color = new Color(1, 1, 1, 0.5f);
            imgDxObj.color = new Color(1, 1, 1, 0.5f);
            imgSxObj2.color = new Color(1, 1, 1, 0.5f);
            imgDxObj2.color = new Color(1, 1, 1, 0.5f);
            insenivistalaterali = true;
        }
    }


    /// <summary>
    /// Clamps to 0–11. Selecting the current index again returns early unless neverIndixed is set,
    /// which is used up by that redraw. indicecorrente is written before the storage text and
    /// images are refreshed, because all of them read it.
    /// </summary>
    public void impostaIndice(int indo)
    {
        if(indo > 11)
        { indo = 11; }
        if (indo < 0)
        { indo = 0; }
        if (Mygestore.indicecorrente == indo)
        {
            if (neverIndixed)
            {
                neverIndixed = false;
            }
            else
            {
                return;
            }
        }
        Mygestore.TestoBottoneRiscuotiColore(0);
        Mygestore.indicecorrente = indo;
        MyExtraCentrale.disattivaExtracentrale();
        Mygestore.txt_Maxinmagazzino.text = MyDaterDati.deposito(Mygestore.mondoCorrente, Mygestore.indicecorrente, Mygestore.LivelloBusiness[Mygestore.indicecorrente], Mygestore.paramrestart).ToString("N0");
        impostaimgIndice(Mygestore.indicecorrente);
    }

    /// <summary>
    /// Worlds 0 and 1 share imgbusiness1, and worlds 2 and 3 use their own arrays. Each fills two
    /// left and two right neighbour previews and disables those past the ends. For example, index 0
    /// hides both left images and shows sprites 1 and 2 on the right. Any other world value leaves
    /// the sprites unchanged but still runs the refreshes below.
    /// </summary>
    void impostaimgIndice(int indo)
    {
        switch(Mygestore.mondoCorrente)
        {
            case 0:
            case 1:
                {
                    if (indo > 0)
                    {
                        imgSxObj.enabled = true;
                        imgSxObj.sprite = imgbusiness1[indo - 1];
                    }
                    else
                    {
                        imgSxObj.enabled = false;
                    }
                    if (indo > 1)
                    {
                        imgSxObj2.enabled = true;
                        imgSxObj2.sprite = imgbusiness1[indo - 2];
                    }
                    else
                    {
                        imgSxObj2.enabled = false;
                    }
                    if (indo < (imgbusiness1.Length - 1))
                    {
                        imgDxObj.enabled = true;
                        imgDxObj.sprite = imgbusiness1[indo + 1];
                    }
                    else
                    {
                        imgDxObj.enabled = false;
                    }
                    if (indo < imgbusiness1.Length - 2)
                    {
                        imgDxObj2.enabled = true;
                        imgDxObj2.sprite = imgbusiness1[indo + 2];
                    }
                    else
                    {
                        imgDxObj2.enabled = false;
                    }
                    imgCentralObj.sprite = imgbusiness1[indo];
                    break;
                }
            case 2:
                {
                    if (indo > 0)
                    {
                        imgSxObj.enabled = true;
                        imgSxObj.sprite = imgbusiness2[indo - 1];
                    }
                    else
                    {
                        imgSxObj.enabled = false;
                    }
                    if (indo > 1)
                    {
                        imgSxObj2.enabled = true;
                        imgSxObj2.sprite = imgbusiness2[indo - 2];
                    }
                    else
                    {
                        imgSxObj2.enabled = false;
                    }
                    if (indo < (imgbusiness1.Length - 1))
                    {
                        imgDxObj.enabled = true;
                        imgDxObj.sprite = imgbusiness2[indo + 1];
                    }
                    else
                    {
                        imgDxObj.enabled = false;
                    }
                    if (indo < imgbusiness1.Length - 2)
                    {
                        imgDxObj2.enabled = true;
                        imgDxObj2.sprite = imgbusiness2[indo + 2];
                    }
                    else
                    {
                        imgDxObj2.enabled = false;
                    }
                    imgCentralObj.sprite = imgbusiness2[indo];
                    break;
                }
            case 3:
                {
                    if (indo > 0)
                    {
                        imgSxObj.enabled = true;
                        imgSxObj.sprite = imgbusiness3[indo - 1];
                    }
                    else
                    {
                        imgSxObj.enabled = false;
                    }
                    if (indo > 1)
                    {
                        imgSxObj2.enabled = true;
                        imgSxObj2.sprite = imgbusiness3[indo - 2];
                    }
                    else
                    {
                        imgSxObj2.enabled = false;
                    }
                    if (indo < (imgbusiness1.Length - 1))
                    {
                        imgDxObj.enabled = true;
                        imgDxObj.sprite = imgbusiness3[indo + 1];
                    }
                    else
                    {
                        imgDxObj.enabled = false;
                    }
                    if (indo < imgbusiness1.Length - 2)
                    {
                        imgDxObj2.enabled = true;
                        imgDxObj2.sprite = imgbusiness3[indo + 2];
                    }
                    else
                    {
                        imgDxObj2.enabled = false;
                    }
                    imgCentralObj.sprite = imgbusiness3[indo];
                    break;
                }
        }
        // These three refreshes read Gestore.indicecorrente, so they run only after it has been
        // updated.
        coloraPippoli();
        VediPezziBusinessCentrali();
        MyGestoreDXPanel.ImpostaPannellodx();
    }

    /// <summary>
    /// Chooses a status dot for each slot. The selected slot gets sprite 0. An upgrade in progress
    /// gets sprite 1, overriding the rest. A started slot gets 4 if its storage is full and 3 if
    /// not. A slot not yet started gets 5 if cash covers its start cost and 2 if not. The loop uses
    /// the dot count to index Gestore's per-slot arrays as well.
    /// </summary>
    public void coloraPippoli()
    {
        for(int x = 0; x < immo_pippoli.Length; x++)
        {
            if(x != Mygestore.indicecorrente)
            {
                if (Mygestore.LivelloBusiness[x] > 0)
                {
                    if (Mygestore.pienoMagazzino[x])
                    {
                        immo_pippoli[x].sprite = imgpippoli[4];
                    }
                    else
                    {
                        immo_pippoli[x].sprite = imgpippoli[3];
                    }
                }
                else if (Mygestore.DollariCassa >= MyDaterDati.costoupdate(Mygestore.mondoCorrente, x, Mygestore.LivelloBusiness[x]))
                {
                    immo_pippoli[x].sprite = imgpippoli[5];
                }
                else
                {
                    immo_pippoli[x].sprite = imgpippoli[2];
                }
                if (Mygestore.InUpgradeLivello[x])
                {
                    immo_pippoli[x].sprite = imgpippoli[1];
                }
            }
            else
            {
                immo_pippoli[x].sprite = imgpippoli[0];
            }
        }
    }

    /// <summary>
    /// A slot not yet started shows its central image and level icon at half alpha. A started slot
    /// shows them opaque with the collect button. During an upgrade the upgrade panel is shown and
    /// the coins and collect button are hidden. The coins and glass appear only for a started slot
    /// that is neither upgrading nor full. It switches some objects only on, after impostaIndice
    /// has already called disattivaExtracentrale.
    /// </summary>
    void VediPezziBusinessCentrali()
    {
        if(Mygestore.LivelloBusiness[Mygestore.indicecorrente] == 0)
        {
            imgCentralObj.color = new Color(1, 1, 1, 0.5f);
            imgDollaroLivello.color = new Color(1, 1, 1, 0.5f);
            if (!Mygestore.InUpgradeLivello[Mygestore.indicecorrente])
            {
                MyExtraCentrale.butStartbussiness.SetActive(true);
            }
            else
            {
                MyExtraCentrale.butRiscuoti.SetActive(false);
            }
        }
        else
        {
            MyExtraCentrale.butRiscuoti.SetActive(true);
            imgCentralObj.color = new Color(1, 1, 1, 1f);
            imgDollaroLivello.color = new Color(1, 1, 1, 1f);
        }
        MyExtraCentrale.txtlivelloCorrente.text = "" + Mygestore.LivelloBusiness[Mygestore.indicecorrente];
        if (Mygestore.InUpgradeLivello[Mygestore.indicecorrente])
        {
            MyExtraCentrale.Pannello_inUpgrade.SetActive(true);
            MyExtraCentrale.vedimonetine(false);
            MyExtraCentrale.GropMoneteVolanti.SetActive(false);
            MyExtraCentrale.butRiscuoti.SetActive(false);
        }
        else
        {
            MyExtraCentrale.GropMoneteVolanti.SetActive(true);
        }
        if (Mygestore.LivelloBusiness[Mygestore.indicecorrente] > 0)
        {
            MyExtraCentrale.Bicchiere.SetActive(true);
            if(!Mygestore.InUpgradeLivello[Mygestore.indicecorrente] && !Mygestore.pienoMagazzino[Mygestore.indicecorrente])
            {
                MyExtraCentrale.vedimonetine(true);
            }
        }
    }

    public void ShowInAppPanel()
    {
        Mygestore.objInAppPanel.SetActive(true);
    }
    public void closeInAppPanel()
    {
        Mygestore.objInAppPanel.SetActive(false);
    }
}
