/*
 * Runs the main loop of an idle business game. For the current world (mondoCorrente) it keeps
 * parallel per-business arrays of level, stored coins, storage cap, per-minute earning and upgrade
 * timer, and moves collected coins into a spendable counter and a lifetime counter. Start loads
 * the unlock flags, the leaderboard data and the coin balance. IniziaMondo selects a world and
 * ApriInfo reloads that world's save, crediting the time spent offline. FixedUpdate advances the
 * timers and earnings. SalvaInfo writes the state back every few seconds and on pause or quit.
 * Leaderboard calls are chained coroutines: send the score, then fetch the top list, then fetch
 * the player's own rank. sonoinmenu gates the per-step work and both save methods.
 */
using UnityEngine;
using System.Collections;
using System;


using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using UnityEngine.Analytics;




public class Gestore : MonoBehaviour
{


	/// <summary>
	/// Multiplier passed to DaterDati for cap, earning and upgrade time. RestartBusiness multiplies
	/// it by 1.1 on every restart, so two restarts give 1.21. It is saved and loaded with the
	/// world.
	/// </summary>
	[HideInInspector] public float paramrestart = 1f;  //1.0f  

	public DaterDati MyDaterDati;
	public MondoCentro MyMondoCentro;
	public Connessione MyConnessione;
	public Adviser MyAdviser;
	public Gestore_Colonna MyGestore_Colonna;
	public ExtraCentrale MyExtraCentrale;

	public GameObject objpanelMenu;
	public GameObject objpanelGame;
	public GameObject objpanelexit;
	public GameObject objpanelSubexit;
	public GameObject objpanelInfoMenu;
    public GameObject objpanelInfoMenu2;
    public GameObject objpanelInfoMenuBilly;



	public bool sonoinmenu;
	public GameObject imgInX2;
	public GameObject imgTVInX2;
	public GameObject imgTVInX2zzz;

	public Button ButMenu;
	public Button BotClassifica;
	public Button BotRateme;
	public Button BotOther;
	public Button BotStartCentro;
	public Button BotStartDx;
	public Button BotUpdate;

	/// <summary>
	/// World being played. Values 1 to 3 select the M1 to M3 records and the file "M{n}info.txt".
	/// World 0 uses the O4 leaderboard, and the switches send any other value to the M1 slots by
	/// default.
	/// </summary>
	[HideInInspector]	public int mondoCorrente;
	/// <summary>
	/// Leaderboard the request chain works on. It can differ from mondoCorrente because
	/// impostaleaderboard sets it directly.
	/// </summary>
	[HideInInspector]	public int mondoClassifica;
	/// <summary>
	/// Index of the business on screen. It indexes every per-business array, so it must stay below
	/// their common length.
	/// </summary>
	[HideInInspector]	public int indicecorrente;
	/// <summary>
	/// Level 0 means the business is not opened yet. Opened businesses count as open in busaperti
	/// and numbusOpened and earn offline in ApriInfo.
	/// </summary>
	[HideInInspector]	public int[] LivelloBusiness;
	[HideInInspector]	public bool[] pienoMagazzino;
	[HideInInspector]	public bool[] InUpgradeLivello;
	/// <summary>
	/// Earning per minute. FixedUpdate and ApriInfo divide by 60 to credit it per second.
	/// </summary>
	public float[] earningBussAttuale;

	/// <summary>
	/// These arrays are written and read element by element in a fixed order by SalvaInfo and
	/// ApriInfo, so their lengths must not change between a save and a load.
	/// </summary>
	public float[] moneteMagazzino;
	public float[] maxMagazzinoAttuale;
	public float[] TempoMancanteUpgradeLivello;

	/// <summary>
	/// Lifetime earnings of the current run. It only grows through Portafoglio and
	/// modulaAddDollars, and modulaAddDollars caps it at one billion.
	/// </summary>
	private int DollariTotali;
	/// <summary>
	/// Spendable cash. Start and RestartBusiness set it to BaseDollatiIniziale, and it is reduced
	/// by Az_butStart.
	/// </summary>
	public int DollariCassa;
	/// <summary>
	/// Dollars waiting to be credited. modulaAddDollars drains them a few units per fixed step.
	/// </summary>
	public int DollaridaAggiungere;



	public Text txtTuttiDollari;
	public Text txtCorrentiDollari;

	public Text txt_timeUpgrade;
	public Slider slid_timeUpgrade;

	public Text txt_inmagazzino;
	public Text txt_Maxinmagazzino;

	/// <summary>
	/// While true, FixedUpdate credits each business twice per step.
	/// </summary>
	public bool inPerX2;

	/// <summary>
	/// Seconds of doubling left. VistoVideo sets it to Maxtimex2, and ApriInfo subtracts offline
	/// time from it.
	/// </summary>
	private float timex2;
	public GameObject objx2icon;
	public gest_barraTime Mygest_barraTime;




	public GameObject objRegalo;
	/// <summary>
	/// Gift countdown. The gift appears when this goes below zero, stays visible for
	/// temporegaloinfase seconds, and then the countdown restarts from maxtemporegalo.
	/// </summary>
	private float temporagalo=30f;
	private float maxtemporegalo=120f;
	private float temporegaloinfase=12f;

	/// <summary>
	/// Connection-test timer. After a test it is set negative, -120 when connected or -10 when not,
	/// and the next test runs once it climbs back above zero.
	/// </summary>
	private float timeinternet;
	[HideInInspector] public bool InternetConnesso;

	/// <summary>
	/// Seconds until the next autosave. modulaAddDollars shortens it to 0.8 so credited dollars are
	/// saved soon.
	/// </summary>
	private float deltatimesalvataggio=5.0f;

	private DateTime datasalvataggio;
	private int numrestart;
	private int superrecord;

	/// <summary>
	/// Minutes taken to reach one billion in each world. 0 means not reached yet, and a lower value
	/// is better.
	/// </summary>
	[HideInInspector] public int MinSuperrecordM1;
	[HideInInspector] public int MinSuperrecordM2;
	[HideInInspector] public int MinSuperrecordM3;
	int MinSuperrecordO4;
	/// <summary>
	/// Last lifetime total seen in each world. It is sent as the score while the world has no
	/// billion time.
	/// </summary>
	int MaxTotalDollarsM1;
	int MaxTotalDollarsM2;
	int MaxTotalDollarsM3;
	private float Maxtimex2=600f;

	public Text txtseBillionario2;
	public Text txtTimebillioninPanel;

	public GameObject objtxtseBillionario1;
	public GameObject objtxtseBillionario2;
	public GameObject objtxtseBillionarioTime;




	private float tempoAggiornaInizioGioco;
	private DateTime DataInizioGioco;
	public Text txt_timedaInizio;


	/// <summary>
	/// Server-side ids for each leaderboard. 0 means none yet. The first successful add-score
	/// response fills it.
	/// </summary>
	int myidM1;
	int myidM2;
	int myidM3;
	int myidO4;

	public String myname="Anonymous";
	public GameObject PanelClassifica;
	public GameObject PannelloBillionario;
    bool sonobilliorario=false;
    public GameObject objButBillionario;


	/// <summary>
	/// Starting cash used by Start and RestartBusiness.
	/// </summary>
	private int BaseDollatiIniziale=135;

	/// <summary>
	/// Each leaderboard has three endpoints: add a score (query idh, puntih, nickh), get the top
	/// list, and get a rank (query idh).
	/// </summary>
	private string URLAddScoreM1  = "http://scores.example/Games/billionaire/leaderboardnew/AddScoreM1.php";
	private string URLGetScoreM1  = "http://scores.example/Games/billionaire/leaderboardnew/TopScoreM1.php";
	private string URLPosScoreM1  = "http://scores.example/Games/billionaire/leaderboardnew/GrabRankM1.php";

	private string URLAddScoreM2  = "http://scores.example/Games/billionaire/leaderboardnew/AddScoreM2.php";
	private string URLGetScoreM2  = "http://scores.example/Games/billionaire/leaderboardnew/TopScoreM2.php";
	private string URLPosScoreM2  = "http://scores.example/Games/billionaire/leaderboardnew/GrabRankM2.php";

	private string URLAddScoreM3  = "http://scores.example/Games/billionaire/leaderboardnew/AddScoreM3.php";
	private string URLGetScoreM3  = "http://scores.example/Games/billionaire/leaderboardnew/TopScoreM3.php";
	private string URLPosScoreM3  = "http://scores.example/Games/billionaire/leaderboardnew/GrabRankM3.php";

	private string URLAddScoreO4  = "http://scores.example/Games/billionaire/leaderboardnew/AddScoreO4.php";
	private string URLGetScoreO4  = "http://scores.example/Games/billionaire/leaderboardnew/TopScoreO4.php";
	private string URLPosScoreO4  = "http://scores.example/Games/billionaire/leaderboardnew/GrabRankO4.php";


    public updated_animo animazio2Bot;

    public Gest_Classifica MyGest_Classifica;

    public bool inexit;
    public bool inQuit;
    /// <summary>
    /// Frame time accumulated since ChiudiApp. Update quits once it passes one second.
    /// </summary>
    private float timequitting=0;

    public InputField fieldClassificaName;

    public Button BotUpgradable;





    private int oldmondo=0;

    private float TimeOnline=0f;


    public Slider slidBilly;

    public GestMinigames MyGestMinigames;

    public bool inminiGamer;
    public GameObject objPanelMinigamer;
    public GameObject ObjFrecciaIniziale;


    /// <summary>
    /// Filled by revenueMiniGame and added to DollaridaAggiungere when the minigame closes.
    /// LanciaMinigame zeroes both first.
    /// </summary>
    public int revenueMinigameBase;
    public int revenueMinigameMore;
    public GameObject objUnlockUnderwater;
    public GameObject objUnlockSpace;
    /// <summary>
    /// World-unlock flags, persisted in locker.txt by SalvaUnlock and ApriUnlock.
    /// </summary>
    public bool unlock2=false;
    public bool unlock3=false;

    public GameObject objInAppPanel;
    public GameObject objLanciaX2Panel;
    public GameObject objTVIconLanciaX2Panel;
    public GameObject objLanciaUpgradePanel;

    public GameObject objTVIconUpgradePanel;
    public bool inPanelUpgrader;

    public GameObject objTVMinigame ;

    /// <summary>
    /// Start sets 3 and then ApriBillyCoins overwrites it when billic.txt exists. UsaBillyCoins
    /// spends it, and the purchase methods add to it.
    /// </summary>
    public int numBillyCoins;
    public Text txt_BillyCoins;

	void Start ()
    {

        numBillyCoins = 3;
        unlock2 = false;
        unlock3 = false;
        // The flags are reset to false just above, so they stay false when locker.txt does not
        // exist.
        ApriUnlock();

        objpanelInfoMenu.SetActive(false);
        objpanelInfoMenu2.SetActive(false);
        objInAppPanel.SetActive(false);
        inPanelUpgrader = false;
        objpanelInfoMenuBilly.SetActive(false);
		inminiGamer = false;
		objPanelMinigamer.SetActive (false);
		sonoinmenu = true;
        objButBillionario.SetActive(false);
        PannelloBillionario.SetActive(false);
        // chiudituttiPannelli also hides the menu panel, so the menu is shown again a few lines
        // below.
        chiudituttiPannelli ();

		MyExtraCentrale.stopMoneteEsplosione ();
		PanelClassifica.SetActive (false);


		// Provisional start time. ApriInfo replaces it with the saved value when a world opens.
		DataInizioGioco = DateTime.Now;






		InternetConnesso = false;
        inexit = false;
        inQuit = false;
		objpanelexit.SetActive (false);
		objpanelSubexit.SetActive(true);

		indicecorrente = 0;
		objpanelMenu.SetActive (true);




		// Cash is overwritten by ApriInfo when a world is entered.
		DollariCassa = BaseDollatiIniziale;
		DollariTotali = 0;



		// Loads ids, billion times, totals and the nickname before the name field is filled below.
		ApriClass ();
		MyConnessione.testBillionairehtml ();

		// The name field is filled only when a saved name replaced the default.
		if (myname == "Anonymous") 
		{
		} 
		else 
		{
			fieldClassificaName.text = myname;
		}

        ApriBillyCoins();
        aggiornaBillyCoinstxt();
	}



    void aggiornaBillyCoinstxt()
    {
        txt_BillyCoins.text = numBillyCoins.ToString("n0");
    }
	void Update ()
    {
        // GetKey is true on every frame the key is held, so the exit panel is reactivated each of
        // those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            Attivamenuexit();
        }
        // inQuit is set by ChiudiApp. Quit is called only after more than one second of
        // accumulated frame time.
        if (inQuit)
        {
            timequitting += Time.deltaTime;
            if (timequitting > 1)
            {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// Both saves return early while the menu is open, so quitting from the menu writes nothing.
    /// </summary>
    void OnApplicationQuit()
    {
        SalvaInfo();
        SalvaClass();
    }

    /// <summary>
    /// Resuming calls ApriInfo, which reloads the save and credits the seconds elapsed since the
    /// pause-time save.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            SalvaInfo();
        }
        else
        {
            ApriInfo();
        }
    }


    /// <summary>
    /// Per fixed step, in order: connection check, button state, upgrade timers, coin accumulation,
    /// visual state, pending-dollar transfer, doubling timer, gift timer, autosave and elapsed-time
    /// label.
    /// </summary>
    void FixedUpdate()
	{

        // In the menu no world state is advanced, so offline time is credited only through
        // ApriInfo.
        if (sonoinmenu)
        {
            return;

        }
        aggiornatestiDollari();

		timeinternet = timeinternet + Time.fixedDeltaTime;
		// A positive timer triggers a test and is pushed back to a negative wait. During the wait,
		// each step reapplies the last known state to the UI.
		if (timeinternet > 0)
		{
			
			MyConnessione.TestSuInternet ();
			if (InternetConnesso)
			{
                timeinternet =-120 ;
			}
			else
			{

                timeinternet =-10 ;
			}
		}
		else
		{
			
			mettiInInternet (InternetConnesso);
		}

        //se ho dollari per lo start
        if (DollariCassa >= MyDaterDati.costoupdate(mondoCorrente, indicecorrente, LivelloBusiness[indicecorrente]))
        {
            // Start, upgrade and upgradable buttons are enabled only when cash covers the cost of
            // the next level of the business on screen.
            BotStartCentro.interactable = true;
            BotStartDx.interactable = true;
            BotUpdate.interactable = true;

            BotUpgradable.interactable = true;
        }
        else
        {
            BotStartCentro.interactable = false;
            BotStartDx.interactable = false;
            BotUpdate.interactable = false;
            BotUpgradable.interactable = false;
        }


        //controllo in upgrade

        for (int i=0;i< InUpgradeLivello.Length ; i++)
        {
            
            // Every business counts down independently. When its timer crosses zero, the level
            // rises, the cap and earning are refreshed, and the game is saved at once.
            if (InUpgradeLivello[i])
            {

                TempoMancanteUpgradeLivello [i] = TempoMancanteUpgradeLivello [i] - Time.fixedDeltaTime;

                if (TempoMancanteUpgradeLivello[i] < 0)
                {
                    TempoMancanteUpgradeLivello [i] = 0;
                    InUpgradeLivello [i] = false;

                    incrementaLivelloBusiness (i);

                    SalvaInfo ();
                    if (i == indicecorrente)
                    {

                        AttivaanimazioCentrale();
                    }
                }

                // For the business on screen, a running upgrade shows its countdown. One that has
                // just ended refreshes the view through impostaIndice so the finished state
                // appears.
                if (i == indicecorrente)
                {
                    if (InUpgradeLivello[i])
                    {
                        mettiTempoUpgrade();

                    }
                    else
                    {
                        MyMondoCentro.neverIndixed = true;
                        MyMondoCentro.impostaIndice(indicecorrente);
                    }
                }
            }
            
		}

        for (int i=0;i<moneteMagazzino.Length;i++)
		{
			//se non e' in upgrade
			if (!InUpgradeLivello[i]) 
			{
				// Earning is per minute. With an earning of 120 and a 0.02 step, each step adds
				// 0.04, about 2 per second. The doubled branch adds the same amount again.
				moneteMagazzino [i] = moneteMagazzino [i] + earningBussAttuale [i] * Time.fixedDeltaTime/60;

				if (inPerX2) {
					moneteMagazzino [i] = moneteMagazzino [i] + earningBussAttuale [i] * Time.fixedDeltaTime/60;
				}

				// Coins are clamped to the cap and the full flag is set. Only startSvotamag clears
				// the flag.
				if (moneteMagazzino [i] > maxMagazzinoAttuale [i]) 
				{
					moneteMagazzino [i] = maxMagazzinoAttuale [i];
					pienoMagazzino [i] = true;
				}

                //aggiorno la grafica se e' quello in cui mi trovo
                if (i == indicecorrente)
                {
                    txt_inmagazzino.text = "$ " + moneteMagazzino[i].ToString("N0");
                    MyGestore_Colonna.aggiornacolonnamonete(moneteMagazzino[i], maxMagazzinoAttuale[i]);
                }

                
            }
            else
            {
                // Reached for any business in upgrade, not only the one on screen, so the coin
                // effect is hidden for that step.
                MyExtraCentrale.vedimonetine(false);
            }
            
            
		}

        // A full store turns the stored-amount text pink. Otherwise falling coins are shown only
        // when earning exceeds 0.5 per minute.
        if (pienoMagazzino[indicecorrente])
        {
            MyExtraCentrale.vedimonetine(false);
            TestoBottoneRiscuotiColore(1);
        }else
        {
            if (earningBussAttuale [indicecorrente] > 0.5)
            {
                MyExtraCentrale.vedimonetine(true);
            }

            TestoBottoneRiscuotiColore(0);

        }

        if (InUpgradeLivello[indicecorrente])
        {
            MyExtraCentrale.vedimonetine(false);
        }

        //attivo i pippi
        MyMondoCentro.coloraPippoli();



		//add dollari al totale delle monete da buttare nel porfoglio centralizzato
		if (DollaridaAggiungere > 0)
		{
			// Called every fixed step while dollars are pending, so large amounts drain over many
			// steps.
			modulaAddDollars ();
		}

			
			
		//controllo stato X2
		if (timex2 > 0)
		{
			// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so this matches
			// the other timers.
			timex2 = timex2 - Time.deltaTime;
			Mygest_barraTime.aggiorna (timex2, Maxtimex2);
		}
		else 
		{

			inPerX2 = false;
		}

		if (inPerX2) {
            objx2icon.SetActive(true);
        } else {
			objx2icon.SetActive(false);
		}









		//REGALO
		if (mondoCorrente > 0) 
		{


			// Gift logic runs only in worlds above 0. With the countdown starting at 30, the gift
			// appears after 30 seconds if more than one leading business is open. It is hidden at
			// -12, and the next one comes 120 seconds later.
			temporagalo = temporagalo - Time.fixedDeltaTime;
			if (temporagalo < 0) {

				if (busaperti() > 1) {
					objRegalo.SetActive (true);
				}

				if (temporagalo < -temporegaloinfase) {
					temporagalo = maxtemporegalo;
					objRegalo.SetActive (false);
				}
			} else {
				objRegalo.SetActive (false);
			}


		

		} else 
		{
			objRegalo.SetActive (false);
		}

		//salvatore
		deltatimesalvataggio = deltatimesalvataggio - Time.fixedDeltaTime;
		// Autosave every 5 seconds, or sooner after modulaAddDollars sets 0.8.
		if (deltatimesalvataggio < 0)
		{
			SalvaInfo ();
			deltatimesalvataggio = 5;
		}


		//tempoAggiornaInizioGioco
		tempoAggiornaInizioGioco = tempoAggiornaInizioGioco - Time.fixedDeltaTime;
		// The elapsed-time label is refreshed every 3 seconds.
		if (tempoAggiornaInizioGioco < 0) {
			tempoAggiornaInizioGioco = 3;
			mettitempotrascorsoInizioGioco ();
		}

	}

	/// <summary>
	/// Splits the seconds since DataInizioGioco into days, hours, minutes and seconds. For example,
	/// 90061 seconds prints as 1d 1° 1' 1''.
	/// </summary>
	private void mettitempotrascorsoInizioGioco()
	{
		int mytmp = 0;

		mytmp = (int)((DateTime.Now - DataInizioGioco).TotalSeconds);

		int giorni = mytmp / 86400; // 1 giorno 24 h
		mytmp = mytmp - (giorni * 86400);

		int ore = mytmp / 3600; // 1 ora 60 minuti
		mytmp = mytmp - (ore * 3600);

		int minuti = mytmp / 60; // 1 minuto 60 secondi
		mytmp = mytmp - (minuti * 60);

		txt_timedaInizio.text = giorni.ToString () + "d " + ore.ToString () + "° " + minuti.ToString () + "' " + mytmp.ToString () + "''";
	}


	/// <summary>
	/// Any positive argument selects the pink colour used for a full store, and zero or less
	/// selects white.
	/// </summary>
	public void TestoBottoneRiscuotiColore(int par)
	{
		if (par > 0) 
		{

			txt_inmagazzino.color =   new Color(1.0f,0.6705882f,1.0f);
		} else 
		{
			txt_inmagazzino.color = Color.white;
		}

	}

	//ritorna il numero di business aperti
	public int busaperti()
	{
		// Counts only the leading run of opened businesses and stops at the first level 0. Levels
		// {3,1,0,2} give 2, while numbusOpened gives 3 for the same array.
		int busa = 0;

		for (int i = 0; i < LivelloBusiness.Length; i++) {
			if (LivelloBusiness [i] > 0) 
			{
				busa++;
			} else {
				break;
			}
		}

		return busa;
	}

	/// <summary>
	/// Raises the level and refreshes the cap and earning. Counting leading businesses before and
	/// after detects the step that first makes 12 contiguous opened businesses.
	/// </summary>
	void incrementaLivelloBusiness(int indo)
	{
		int busa1 = busaperti ();
		LivelloBusiness[indo]++;
		AggiornaParametriLivello(indo);
		int busa2 = busaperti ();


        // World 1 unlocks the underwater world through unlock2, and world 2 unlocks the space
        // world through unlock3. Both flags are written to locker.txt immediately.
        if (busa2 == 12 && busa1 <12)
        {
            if (mondoCorrente == 1)
            {
                objUnlockUnderwater.SetActive(true);
                unlock2 = true;
            }
            if (mondoCorrente == 2)
            {
                objUnlockSpace.SetActive(true);
                unlock3 = true;
            }

            SalvaUnlock();
        }
	}

	/// <summary>
	/// Recomputes the cap and earning from DaterDati for the current world, level and paramrestart.
	/// Every level change must be followed by this call, or the old rates stay in effect.
	/// </summary>
	void AggiornaParametriLivello(int indo)
	{
		maxMagazzinoAttuale[indo] = MyDaterDati.deposito(mondoCorrente, indo, LivelloBusiness[indo], paramrestart);
		earningBussAttuale[indo] = MyDaterDati.earning(mondoCorrente, indo, LivelloBusiness[indo], paramrestart);
	}


	/// <summary>
	/// Stores the connection state, switches the doubling icons, and enables the leaderboard, rate
	/// and other-games buttons only when connected.
	/// </summary>
	public void mettiInInternet(bool modo)
	{
		InternetConnesso = modo;
		if (inPerX2)
        {
			imgInX2.SetActive (true);
			imgTVInX2.SetActive (false); 
			imgTVInX2zzz.SetActive (false); 
		} else 
		{
			imgInX2.SetActive (false);
			imgTVInX2.SetActive (true); 
		}

		if (InternetConnesso) {
			BotClassifica.interactable = true;
		} else 
		{
			BotClassifica.interactable = false;
		}
		if (InternetConnesso) {
			BotRateme.interactable = true;
		} else 
		{
			BotRateme.interactable = false;
		}
		if (InternetConnesso) {
			BotOther.interactable = true;
		} else 
		{
			BotOther.interactable = false;
		}
	}

    /// <summary>
    /// Hides the sub-exit panel and starts the one-second quit timer checked in Update.
    /// </summary>
    public void ChiudiApp()
    {
        objpanelSubexit.SetActive(false);
        inQuit = true;
    }



    /// <summary>
    /// Hides the menu, exit and game panels but keeps the sub-exit panel active, so the next exit
    /// panel opens with it.
    /// </summary>
    void chiudituttiPannelli()
    {
        objpanelMenu.SetActive(false);
        objpanelexit.SetActive(false);
        objpanelSubexit.SetActive(true);


		objpanelGame.SetActive (false);
    }

	public void IniziaMondo(int intmondo)
	{
        objUnlockUnderwater.SetActive(false);
        objUnlockSpace.SetActive(false);
        objInAppPanel.SetActive(false);
        objLanciaX2Panel.SetActive(false);
        objLanciaUpgradePanel.SetActive(false);
		// Logs the world-start analytics event before any state changes.
		analytico_startMondo (intmondo);
		indicecorrente = 0;
		mondoCorrente = intmondo;
		chiudituttiPannelli ();




		objpanelGame.SetActive (true);
        // Worlds 0 and 1 both use background 0, and world n above 1 uses n-1.
        if (intmondo == 0)
        {
            MyMondoCentro.impostaSfondo(0);
        }
        else
        {
            MyMondoCentro.impostaSfondo(intmondo - 1);
        }




        MyMondoCentro.neverIndixed = true;
        MyMondoCentro.impostaIndice (0);


        // sonoinmenu must be false and mondoCorrente set before ApriInfo. ApriInfo returns early
        // in the menu and builds its file path from mondoCorrente.
        sonoinmenu = false;



		//carica tutto
		ApriInfo ();

        // Refreshed a second time because ApriInfo has replaced the levels and upgrade states
        // shown by the earlier call.
        MyMondoCentro.neverIndixed = true;
        MyMondoCentro.impostaIndice(indicecorrente);


        
        Portafoglio(0);

        // Billionaire state is derived from the loaded lifetime total, so reopening a capped world
        // shows the button without a new record being set.
        if (DollariTotali >= 1000000000)
        {
            sonobilliorario = true;
        }else
        {
            sonobilliorario = false;

        }
        if (sonobilliorario)
        {
            objButBillionario.SetActive(true);
        }else
        {
            objButBillionario.SetActive(false);
        }

        // Replaces the digit-count value that ApriInfo put on this slider with the number of
        // opened businesses.
        slidBilly.value = numbusOpened();

        // The starting arrow appears only in world 1, and only while at most one business is open.
        ObjFrecciaIniziale.SetActive(false);
        if (intmondo == 1)
        {
            ObjFrecciaIniziale.SetActive(true);
            if (numbusOpened() > 1)
            {
                ObjFrecciaIniziale.SetActive(false);
            }
        }
	}

	/// <summary>
	/// Saves before setting sonoinmenu, because both save methods return early once it is true.
	/// </summary>
	public void InFaseMenu()
    {
        SalvaInfo();
        SalvaClass();
        sonoinmenu = true;
        chiudituttiPannelli ();
		objpanelMenu.SetActive (true);
    }


    //premuto uno dei due bottoni start
    public void Az_butStart()
    {
        
        // A business already upgrading ignores the press. Otherwise, if cash covers the cost of
        // its current level, the cost is deducted and a timer starts.
        if (InUpgradeLivello[indicecorrente]) { return; }

        int val=MyDaterDati.costoupdate(mondoCorrente, indicecorrente, LivelloBusiness[indicecorrente]);

        if (val <= DollariCassa)
        {
            InUpgradeLivello[indicecorrente] = true;
            // A negative amount reduces only cash, so spending never lowers the lifetime total.
            Portafoglio( - val);

            // The level is not raised here. FixedUpdate, chiudiupgradecorrente or ApriInfo raise
            // it when the timer ends.
            TempoMancanteUpgradeLivello[indicecorrente] = MyDaterDati.tempoupdate(mondoCorrente, indicecorrente, LivelloBusiness[indicecorrente],paramrestart);

            mettiTempoUpgrade();
            MyMondoCentro.neverIndixed = true;
            MyMondoCentro.impostaIndice(indicecorrente);

            SalvaInfo();
        }
        slidBilly.value = numbusOpened();
    }

    void mettiTempoUpgrade()
    {
        int minuti = 0;
        int secondi = 0;
        int secondi_tot = 0;

        float tempoAtt = MyDaterDati.tempoupdate(mondoCorrente, indicecorrente, LivelloBusiness[indicecorrente],paramrestart);

        // Truncates and adds one, so 61.3 seconds left shows 62, which prints as 01:02 and never
        // as 00:00 while running.
        secondi_tot = (int)TempoMancanteUpgradeLivello[indicecorrente] + 1;

        minuti = secondi_tot / 60;
        secondi = secondi_tot % 60;

        txt_timeUpgrade.text = string.Format("{0:00}:{1:00}", minuti, secondi);

        // Percentage of the upgrade done. With a total of 100 and 25 seconds left, the slider
        // reads 75.
        slid_timeUpgrade.value = 100 *( tempoAtt - TempoMancanteUpgradeLivello[indicecorrente] ) / tempoAtt;


    }
	//aggiorna quanti dollari ho
	private void aggiornatestiDollari()
	{
        

        // N0 formats with the culture's group separators and no decimals.
        txtTuttiDollari.text = string.Empty + DollariTotali.ToString("N0");

		txtCorrentiDollari.text = string.Empty + DollariCassa.ToString("N0");
	}

    /// <summary>
    /// Positive amounts go to both counters. Zero or negative amounts change only cash.
    /// </summary>
    void Portafoglio(int valore)
    {
        //funzione usata per aggiungere o togliere
        if (valore>0)
        {
            DollariTotali = DollariTotali+valore;
		    DollariCassa = DollariCassa + valore;
        }else
        {
            DollariCassa = DollariCassa + valore;
        }

    }

    public void startSvotamag()
    {
        //prendo i soldi dal mio magazzino e li metto in DollaridaAggiungere e li aggiungo poco a poco al totale

        DollaridaAggiungere = DollaridaAggiungere + (int)moneteMagazzino[indicecorrente] ;
        // Stored coins are truncated to whole dollars. Pending dollars are raised to at least 1,
        // so a collect on an empty store still credits one dollar.
        if (DollaridaAggiungere < 1)
        {
            DollaridaAggiungere = 1;
        }
        moneteMagazzino[indicecorrente] = 0;
        pienoMagazzino[indicecorrente] = false;

        MyExtraCentrale.attivaesplosione();
        TestoBottoneRiscuotiColore(0);
    }

	/// <summary>
	/// Counts every opened business, gaps included.
	/// </summary>
	private int numbusOpened()
	{
		int busa = 0;

		for (int i = 0; i < LivelloBusiness.Length; i++)
		{
			if (LivelloBusiness[i] > 0)
				busa++;

		}

		return busa;
	}
    /// <summary>
    /// For each nonzero digit among the lowest nine of the pending amount, moves one unit of that
    /// place value. Pending 305 has nonzero units and hundreds, so 101 is moved and 204 remains.
    /// Amounts therefore drain in steps that shrink digit by digit.
    /// </summary>
    void modulaAddDollars()
    {
        int modulo = DollaridaAggiungere;
        int resto;
        int unita = 1;

        for (int i = 0; i < 9; i++)
        {
            resto = modulo % 10;
            if (resto > 0)
            {
                DollaridaAggiungere = DollaridaAggiungere - unita;
                DollariTotali = DollariTotali + unita;
                DollariCassa = DollariCassa + unita;
            }
            unita = unita * 10;
            modulo = modulo / 10;
        }
        deltatimesalvataggio = 0.8f;

        // Caps the lifetime total at one billion. The first time this run reaches it, the minutes
        // since DataInizioGioco (at least 1) are recorded.
        if (DollariTotali >= 1000000000)
        {
            DollariTotali = 1000000000;

            if (!sonobilliorario)
            {
                int tempopassato = (int)(DateTime.Now - DataInizioGioco).TotalMinutes;
                if (tempopassato < 1) tempopassato = 1;
                int valoredasalvare = 0;
                switch (mondoCorrente)
                {
                    case 1:
                        valoredasalvare = MinSuperrecordM1;
                        break;
                    case 2:
                        valoredasalvare = MinSuperrecordM2;
                        break;
                    case 3:
                        valoredasalvare = MinSuperrecordM3;
                        break;
                    default:
                        valoredasalvare = MinSuperrecordM1;
                        break;
                }
                // A stored 0 means no record, so the current time is taken. Otherwise the smaller
                // time wins: a stored 3000 and a current 2500 keep 2500.
                if (valoredasalvare == 0) valoredasalvare = tempopassato;
                else
                {
                    if (valoredasalvare > tempopassato) valoredasalvare = tempopassato;
                }




                Debug.Log("Billion interno " + valoredasalvare);
                switch (mondoCorrente)
                {
                    case 1:
                        MinSuperrecordM1 = valoredasalvare;
                        break;
                    case 2:
                        MinSuperrecordM2 = valoredasalvare;
                        break;
                    case 3:
                        MinSuperrecordM3 = valoredasalvare;
                        break;
                    default:
                        MinSuperrecordM1 = valoredasalvare;
                        break;
                }

                if (!sonobilliorario)
                {
                    apripannelloBillonario();
                }
                sonobilliorario = true;
                // Both files are saved right away so the new record and the capped total persist
                // together.
                SalvaClass();
                SalvaInfo();
                aggiornadxBillionario();
            }

        }
        if (sonobilliorario)
        {
            objButBillionario.SetActive(true);
        }


    }
    /// <summary>
    /// Shows the "not yet" text when the world has no billion time, otherwise the time text.
    /// Minutes are split into days and hours, so 1505 prints as 1d 1h 5m.
    /// </summary>
    void aggiornadxBillionario()
    {
        int valoredasalvare = 0;
        switch (mondoCorrente)
        {
            case 1:
                valoredasalvare = MinSuperrecordM1;
                break;
            case 2:
                valoredasalvare = MinSuperrecordM2;
                break;
            case 3:
                valoredasalvare = MinSuperrecordM3;
                break;
            default:
                valoredasalvare = MinSuperrecordM1;
                break;
        }

        int mytmp = 0;
        int ore;
        int minuti;

        if (valoredasalvare == 0)
        {
            objtxtseBillionario1.SetActive(true);
            objtxtseBillionario2.SetActive(false);
            objtxtseBillionarioTime.SetActive(false);
        }
        else
        {
            objtxtseBillionario2.SetActive(true);
            objtxtseBillionarioTime.SetActive(true);
            objtxtseBillionario1.SetActive(false);
        }


        mytmp = valoredasalvare;
        int giorni = mytmp / 1440;
        mytmp = mytmp - (giorni * 1440);

        ore = mytmp / 60;
        mytmp = mytmp - (ore * 60);

        minuti = mytmp;

        txtseBillionario2.text =giorni.ToString()+"d "+ ore.ToString() + "h " + minuti.ToString() + "m";

    }




	/// <summary>
	/// Starts Maxtimex2 seconds of doubling, saves, and logs ad event type 0. The argument is not
	/// read.
	/// </summary>
	public void VistoVideo(int ind)
	{
		Debug.Log ("Visto video da gestore");
		//attivo l 'X2
		timex2 =Maxtimex2;
		inPerX2 = true;
		SalvaInfo ();

		analytico_Adv (0);
	}

	/// <summary>
	/// Completes the running upgrade of the business on screen at once, then hides the fast-upgrade
	/// panel, saves, and logs ad event type 1.
	/// </summary>
	public void VistoVideoUpgrader(int ind)
	{
		chiudiupgradecorrente ();
        AttivaanimazioCentrale ();
        HideFastUpgradePanel();

		SalvaInfo ();

		analytico_Adv (1);
	}

	/// <summary>
	/// Does nothing unless the business on screen is upgrading. Otherwise it clears the timer,
	/// raises the level through incrementaLivelloBusiness, refreshes the view and saves.
	/// </summary>
	private void chiudiupgradecorrente()
	{
		if (InUpgradeLivello [indicecorrente]) 
		{
			InUpgradeLivello [indicecorrente] = false;
			TempoMancanteUpgradeLivello [indicecorrente] = 0;

			incrementaLivelloBusiness (indicecorrente);

			MyMondoCentro.neverIndixed = true;
			MyMondoCentro.impostaIndice (indicecorrente);

			SalvaInfo ();

            slidBilly.value = numbusOpened();


		}
	}

	/// <summary>
	/// Raises a level directly, with no cost and no timer, then saves and plays the central
	/// animation.
	/// </summary>
	private void eseguiupgradeDaNulla(int indo)
	{
		incrementaLivelloBusiness (indo);
		MyMondoCentro.impostaIndice (indo);
        

		SalvaInfo ();
        AttivaanimazioCentrale();
	}

    public void AttivaanimazioCentrale()
    {
        animazio2Bot.Inizia();
    }

    public void ApriRateMe()
	{
		Application.OpenURL ("market://details?id=com.example.billionaire");
	}

	public void ApriOtherGame()
	{
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }


    /// <summary>
    /// Writes the two unlock flags as "True"/"False" lines, in the order ApriUnlock reads them
    /// back. The file is overwritten in place.
    /// </summary>
    public void SalvaUnlock()
    {
        string path = string.Empty;
        path = Application.persistentDataPath + "/locker.txt";
        if (path != string.Empty)
        {
            StreamWriter writer = new StreamWriter(path);

            writer.WriteLine(string.Empty + unlock2);
            writer.WriteLine(string.Empty + unlock3);
            writer.Flush();
            writer.Close();
        }
    }

    /// <summary>
    /// Reads two lines with bool.Parse. A missing or malformed line makes Parse throw.
    /// </summary>
    public void ApriUnlock()
    {
        string path = string.Empty;
        path = Application.persistentDataPath + "/locker.txt";
        if (File.Exists(path))
        {
            StreamReader reader = new StreamReader(path);

            using (reader)
            {
                string par = reader.ReadLine();
                unlock2 = bool.Parse(par);

                par = reader.ReadLine();
                unlock3 = bool.Parse(par);

                reader.Close();
            }
        }
    }

    /// <summary>
    /// Skipped in the menu and for worlds above 8. The layout is: save time, start time, lifetime
    /// total, cash, paramrestart, restart count, superrecord, doubling flag and seconds, then each
    /// array in full. ApriInfo reads it in exactly this order.
    /// </summary>
    public void SalvaInfo()
    {
        if (sonoinmenu) { return; }
        if (mondoCorrente > 8) { return; }

        string path = string.Empty;
		path = Application.persistentDataPath + "/M" + mondoCorrente.ToString () + "info.txt";
		if (path != string.Empty)
        {
            // The state is written to a ".tmp" file first and swapped in by
            // sostituisciSalvataggio.
            StreamWriter writer = new StreamWriter(path + ".tmp");


            //data attuale
            datasalvataggio = DateTime.Now;
            // Dates and floats use their default ToString here and Parse in ApriInfo, so both
            // follow the current culture's format.
            writer.WriteLine(string.Empty + datasalvataggio);
			writer.WriteLine(DataInizioGioco);
            writer.WriteLine(string.Empty + DollariTotali);
            writer.WriteLine(string.Empty + DollariCassa);
            writer.WriteLine(string.Empty + paramrestart);
			writer.WriteLine(string.Empty + numrestart);
			writer.WriteLine(string.Empty + superrecord);
			writer.WriteLine(string.Empty + inPerX2);
			writer.WriteLine(string.Empty + timex2);

            for (int i = 0; i < LivelloBusiness.Length; i++)
            {
                writer.WriteLine(string.Empty + LivelloBusiness[i]);
            }

            for (int i = 0; i < moneteMagazzino.Length; i++)
            {
                writer.WriteLine(string.Empty + moneteMagazzino[i]);
            }

            for (int i = 0; i < pienoMagazzino.Length; i++)
            {
                writer.WriteLine(string.Empty + pienoMagazzino[i]);
            }

            for (int i = 0; i < maxMagazzinoAttuale.Length; i++)
            {
                writer.WriteLine(string.Empty + maxMagazzinoAttuale[i]);
            }

            for (int i = 0; i < earningBussAttuale.Length; i++)
            {
                writer.WriteLine(string.Empty + earningBussAttuale[i]);
            }

            for (int i = 0; i < InUpgradeLivello.Length; i++)
            {
                writer.WriteLine(string.Empty + InUpgradeLivello[i]);
            }
            for (int i = 0; i < TempoMancanteUpgradeLivello.Length; i++)
            {
                writer.WriteLine(string.Empty + TempoMancanteUpgradeLivello[i]);
            }



            writer.Flush();
            writer.Close();
            sostituisciSalvataggio(path);
        }
    }

    //the save written whole takes the old one's place at once, so a save cut short leaves the old one
    private void sostituisciSalvataggio(string path)
    {
        // File.Replace needs an existing destination, so the very first save of a world uses Move
        // instead. The null argument keeps no backup copy.
        if (File.Exists(path))
        {
            File.Replace(path + ".tmp", path, null);
        }
        else
        {
            File.Move(path + ".tmp", path);
        }
    }

    /// <summary>
    /// Defaults applied before loading, so a world without a save starts fresh. The caps and
    /// earnings are computed for level 0.
    /// </summary>
    private void azzeraValori()
    {
        DollariTotali = 0;
        DollariCassa = 105;
        numrestart = 0;
        paramrestart = 1;
        datasalvataggio = DateTime.Now;
		DataInizioGioco = DateTime.Now;
		superrecord = 0;
		inPerX2 = false;
		timex2 = 0;

        for (int i = 0; i < LivelloBusiness.Length; i++)
        {
            LivelloBusiness[i] = 0;
        }

        for (int i = 0; i < moneteMagazzino.Length; i++)
        {
            moneteMagazzino[i] = 0;
        }

        for (int i = 0; i < pienoMagazzino.Length; i++)
        {
            pienoMagazzino[i] = false;
        }

        for (int i = 0; i < maxMagazzinoAttuale.Length; i++)
        {
            AggiornaParametriLivello(i);
        }

        for (int i = 0; i < InUpgradeLivello.Length; i++)
        {
            InUpgradeLivello[i] = false;
        }
        for (int i = 0; i < TempoMancanteUpgradeLivello.Length; i++)
        {
            TempoMancanteUpgradeLivello[i] = 0;
        }
    }

    private void ApriInfo()
    {
        if (sonoinmenu)
        {
            return;
        }

        // Everything is reset first, so fields not found in the file keep fresh-world values.
        azzeraValori();

        string path = string.Empty;
		path = Application.persistentDataPath + "/M" + mondoCorrente.ToString () + "info.txt";
		if (File.Exists(path))
        {
            StreamReader reader = new StreamReader(path);

            using (reader)
            {
                string par = reader.ReadLine();
                datasalvataggio = DateTime.Parse(par);
				par = reader.ReadLine();
				DataInizioGioco = DateTime.Parse(par);
				par = reader.ReadLine();
                DollariTotali = int.Parse(par);
                par = reader.ReadLine();
                DollariCassa = int.Parse(par);
                par = reader.ReadLine();
                paramrestart = float.Parse(par);
				par = reader.ReadLine();
				numrestart = int.Parse(par);
				par = reader.ReadLine();
				superrecord = int.Parse(par);
				par = reader.ReadLine();
				inPerX2 = bool.Parse(par);
				par = reader.ReadLine();
				timex2 = float.Parse(par);


                for (int i = 0; i < LivelloBusiness.Length; i++)
                {
                    par = reader.ReadLine();
                    LivelloBusiness[i] = int.Parse(par);
                }

                for (int i = 0; i < moneteMagazzino.Length; i++)
                {
                    par = reader.ReadLine();
                    moneteMagazzino[i]= float.Parse(par);
                }

                for (int i = 0; i < pienoMagazzino.Length; i++)
                {
                    par = reader.ReadLine();
                    pienoMagazzino[i] = bool.Parse(par);
                }

                for (int i = 0; i < maxMagazzinoAttuale.Length; i++)
                {
                    par = reader.ReadLine();
                    maxMagazzinoAttuale[i] = float.Parse(par);
                }

                for (int i = 0; i < earningBussAttuale.Length; i++)
                {
                    par = reader.ReadLine();
                    earningBussAttuale[i] = float.Parse(par);
                }

                for (int i = 0; i < InUpgradeLivello.Length; i++)
                {
                    par = reader.ReadLine();
                    InUpgradeLivello[i] = bool.Parse(par);
                }
                for (int i = 0; i < TempoMancanteUpgradeLivello.Length; i++)
                {
                    par = reader.ReadLine();
                    TempoMancanteUpgradeLivello [i] = float.Parse(par);
                }



                reader.Close();

                // Seconds between the last save and now. This is the offline time credited below.
                int secin = (int)(DateTime.Now - datasalvataggio).TotalSeconds;

                Debug.Log("sec : "+secin);

                // Without doubling, no doubled seconds are credited offline.
                if (!inPerX2)
                {
                    timex2 = 0;
                }

                {
                    int temps;
                    float timex2Attuale;
                    for (int i = 0; i < moneteMagazzino.Length; i++)
                    {
                        // For each business: temps is the normal earning time, and timex2Attuale
                        // is the extra doubled time, capped at the offline time.
                        temps = secin;
                        timex2Attuale=timex2;
                        //allineo i valori massimi
                        if (timex2Attuale> temps)
                        {
                            timex2Attuale = temps;
                        }

                        // An upgrade pending offline consumes time first. With 200 seconds left
                        // and 600 offline, it finishes, the level rises, and the remaining 400
                        // seconds earn at the new rate. The doubled time drops by 200 as well. If
                        // the upgrade does not finish, both values end at zero.
                        if (InUpgradeLivello[i])
						{
                            timex2Attuale = timex2Attuale - TempoMancanteUpgradeLivello[i];
                            if (timex2Attuale <= 0)
                            {
                                timex2Attuale = 0;
                            }


							TempoMancanteUpgradeLivello[i] = TempoMancanteUpgradeLivello[i] - temps;
                            temps = 0;
                            if (TempoMancanteUpgradeLivello[i] <= 0)
                            {

                                InUpgradeLivello[i] = false;
                                temps = (int)(-TempoMancanteUpgradeLivello[i]);
                                TempoMancanteUpgradeLivello[i] = 0;

                                incrementaLivelloBusiness(i);
                            }
                        }

                        // Only opened businesses earn. Offline, 600 seconds at 60 per minute with
                        // 300 doubled seconds adds 600 + 300 = 900, then the cap applies.
                        if (LivelloBusiness[i] > 0)
                        {
                            moneteMagazzino[i] = moneteMagazzino[i] + earningBussAttuale[i] * (temps / 60f);

                            moneteMagazzino[i] = moneteMagazzino[i] + earningBussAttuale[i] * (timex2Attuale/ 60f);


                            //controllo depositi pieni
                            if (moneteMagazzino[i] >= maxMagazzinoAttuale[i])
                            {
                                moneteMagazzino[i] = maxMagazzinoAttuale[i];
                                pienoMagazzino[i] = true;
                            }
                        }
                    }
				}







				// Offline time is taken off the remaining doubling once for the whole world,
				// ending doubling when it runs out.
				timex2 = timex2 - secin;
				if (timex2 <= 0) {
					timex2 = 0;
					inPerX2 = false;
				}


                // The slider gets the digit count of the lifetime total, and the save is written
                // immediately so the next load measures offline time from now.
                int decifre = DollariTotali.ToString().Length;
                slidBilly.value = decifre;
				SalvaInfo ();

            }
        }
    }






	//mostra la clasifica
	public void lanciaLeaderboard()
	{
		// Sets the board to the current world, clears the list, shows the panel and starts the
		// send, top-list, rank chain.
		mondoClassifica = mondoCorrente;
		MyGest_Classifica.svuota ();
		PanelClassifica.SetActive (true);
		mandarecord ();
	}

	/// <summary>
	/// Same as lanciaLeaderboard, but for an explicitly chosen board.
	/// </summary>
	public void impostaleaderboard(int modo)
	{
		mondoClassifica = modo;
		MyGest_Classifica.svuota ();
		PanelClassifica.SetActive (true);
		mandarecord ();
	}

	/// <summary>
	/// Sends the O4 time to the world-0 board. On success the response stores a first id and saves.
	/// </summary>
	public void mandarecordSoloOnline()
	{
		string IDToken = string.Empty;
		string nickToken = string.Empty;
		string puntiToken = string.Empty;
		string ToTURL = string.Empty;

		IDToken = "?idh=" + myidO4;
		// A null name is sent as an empty string. The name is URL-escaped so spaces and symbols
		// survive in the query.
		nickToken = "&nickh=" + WWW.EscapeURL (myname ?? string.Empty);
		puntiToken = "&puntih=" + MinSuperrecordO4;

		ToTURL = URLAddScoreO4 + IDToken + puntiToken + nickToken;

		Debug.Log (" Manda Online " + ToTURL);


		WWW sendscore = new WWW (ToTURL);

		StartCoroutine (WaitForRequestMandasoloOnline (sendscore));

	}


	IEnumerator WaitForRequestMandasoloOnline(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			if (myidO4 == 0) {
				// The first response body is parsed as this player's new id. A later response
				// keeps the existing id.
				myidO4 = int.Parse (www.text);
			}
			SalvaClass ();
		} else {
			Debug.Log ("WWW Error: set my score " + www.error);
		}    
	}



	//mando i punteggi records
	public void mandarecord()
	{
		//per prima cosa imposto il punteggio di 1 miliardo sapendo il tempo per fare il max

		//aggiorno i Toatal dollar maxino
		switch (mondoCorrente) {
		// Before scoring, the current world's lifetime total is stored as its latest total.
		case 1:
			MaxTotalDollarsM1 = DollariTotali;
			break;
		case 2:
			MaxTotalDollarsM2 = DollariTotali;
			break;
		case 3:
			MaxTotalDollarsM3 = DollariTotali;
			break;
		}



		// The best billion time and the latest total are picked for the board being sent, not for
		// the world being played.
		int MinSuperRecordAttivo;
		int PunteggioTotale;
		switch (mondoClassifica)
		{
		case 0:
			MinSuperRecordAttivo = MinSuperrecordO4;
			break;
		case 1:
			MinSuperRecordAttivo = MinSuperrecordM1;
			break;
		case 2:
			MinSuperRecordAttivo = MinSuperrecordM2;
			break;
		case 3:
			MinSuperRecordAttivo = MinSuperrecordM3;
			break;
		default:
			MinSuperRecordAttivo = MinSuperrecordM1;
			break;
		}
		switch (mondoClassifica)
		{
		case 0:
			PunteggioTotale = MinSuperrecordO4;
			break;
		case 1:
			PunteggioTotale = MaxTotalDollarsM1;
			break;
		case 2:
			PunteggioTotale = MaxTotalDollarsM2;
			break;
		case 3:
			PunteggioTotale = MaxTotalDollarsM3;
			break;
		default:
			PunteggioTotale = MaxTotalDollarsM1;
			break;
		}

		int ScoreSorter = 0;

		string IDToken = string.Empty;
		string nickToken = string.Empty;
		string puntiToken = string.Empty;
		string ToTURL = string.Empty;



		if (PunteggioTotale > 1000000000) {
			PunteggioTotale = 1000000000;
		}

		//PunteggioTotale di riferimento da usare sempre per sorter
		ScoreSorter = PunteggioTotale;
		// Once a billion time exists, the score becomes 1,100,000,000 minus the minutes. 2500
		// minutes gives 1,099,997,500, which beats any non-finisher (capped at 1,000,000,000), and
		// fewer minutes scores higher.
		if (MinSuperRecordAttivo > 0) {

			ScoreSorter = 1100000000 - MinSuperRecordAttivo;
		}




		switch (mondoClassifica)
		{
		case 0:
			IDToken = "?idh=" + myidO4;
			break;
		case 1:
			IDToken = "?idh=" + myidM1;
			break;
		case 2:
			IDToken = "?idh=" + myidM2;
			break;
		case 3:
			IDToken = "?idh=" + myidM3;
			break;
		default:
			IDToken = "?idh=" + myidM1;
			break;
		}

		nickToken = "&nickh=" + WWW.EscapeURL (myname ?? string.Empty);

		// World 0 sends the raw O4 minutes instead of the sorter value.
		if (mondoClassifica > 0) {
			puntiToken = "&puntih=" + ScoreSorter;
		} else {
			puntiToken = "&puntih=" + MinSuperrecordO4;
		}

		switch (mondoClassifica)
		{
		case 0:
			ToTURL = URLAddScoreO4 + IDToken + puntiToken + nickToken;
			break;
		case 1:
			ToTURL = URLAddScoreM1 + IDToken + puntiToken + nickToken;
			break;
		case 2:
			ToTURL = URLAddScoreM2 + IDToken + puntiToken + nickToken;
			break;
		case 3:
			ToTURL = URLAddScoreM3 + IDToken + puntiToken + nickToken;
			break;
		default:
			ToTURL = URLAddScoreM1 + IDToken + puntiToken + nickToken;
			break;
		}

		Debug.Log (" Mnabda " + ToTURL);


		WWW sendscore = new WWW (ToTURL);

		StartCoroutine (WaitForRequestManda (sendscore));


	}

	IEnumerator WaitForRequestManda(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {

			// Stores the id returned on the first submission. It saves only when a positive id is
			// held, then asks for the top list.
			switch (mondoClassifica)
			{
			case 0:
				if (myidO4 == 0) {
					myidO4 = int.Parse (www.text);
				}
				if (myidO4 > 0) {
					SalvaClass ();
				}
				break;
			case 1:
				if (myidM1 == 0) {
					myidM1 = int.Parse (www.text);
				}
				if (myidM1 > 0) {
					SalvaClass ();
				}
				break;
			case 2:
				if (myidM2 == 0) {
					myidM2 = int.Parse (www.text);
				}
				if (myidM2 > 0) {
					SalvaClass ();
				}
				break;
			case 3:
				if (myidM3 == 0) {
					myidM3 = int.Parse (www.text);
				}
				if (myidM3 > 0) {
					SalvaClass ();
				}
				break;
			default:
				if (myidM1 == 0) {
					myidM1 = int.Parse (www.text);
				}
				if (myidM1 > 0) {
					SalvaClass ();
				}
				break;
			}





			prendirecord ();
			Debug.Log("Set my score FATTO ----  risponde con : "+ www.text);

		} else {
			Debug.Log ("WWW Error: set my score " + www.error);
		}    
	}

	/// <summary>
	/// Requests the top list of the current board. WaitForRequestRecords then fills the panel and
	/// asks for the player's rank.
	/// </summary>
	public void prendirecord()
	{
		string ToTprendi = string.Empty;

		switch (mondoClassifica)
		{
		case 0:
			ToTprendi = URLGetScoreO4;
			break;
		case 1:
			ToTprendi = URLGetScoreM1;
			break;
		case 2:
			ToTprendi = URLGetScoreM2;
			break;
		case 3:
			ToTprendi = URLGetScoreM3;
			break;
		default:
			ToTprendi = URLGetScoreM1;
			break;
		}





		WWW gerscorep1 = new WWW(ToTprendi);

		StartCoroutine(WaitForRequestRecords(gerscorep1));


	}

	IEnumerator WaitForRequestRecords(WWW www)
	{
		yield return www;
		// check for errors

		if (www.error == null)
		{
			// The raw response text is handed to Gest_Classifica to build the list before the rank
			// request starts.
			MyGest_Classifica.riempitutto(www.text);

			prendimiaposcord ();

		}
		else {
			Debug.Log ("WWW Error: set my score " + www.error);
		}    
	}

	/// <summary>
	/// Asks for this player's rank on the current board using the stored id, which is 0 if no score
	/// has been accepted yet.
	/// </summary>
	public void prendimiaposcord()
	{
		string IDToken = string.Empty;

		string ToTURL = string.Empty;


		switch (mondoClassifica)
		{
		case 0:
			IDToken = "?idh=" + myidO4;
			break;
		case 1:
			IDToken = "?idh=" + myidM1;
			break;
		case 2:
			IDToken = "?idh=" + myidM2;
			break;
		case 3:
			IDToken = "?idh=" + myidM3;
			break;
		default:
			IDToken = "?idh=" + myidM1;
			break;
		}

		switch (mondoClassifica)
		{
		case 0:
			ToTURL = URLPosScoreO4 + IDToken;
			break;
		case 1:
			ToTURL = URLPosScoreM1 + IDToken;
			break;
		case 2:
			ToTURL = URLPosScoreM2 + IDToken;
			break;
		case 3:
			ToTURL = URLPosScoreM3 + IDToken;
			break;
		default:
			ToTURL = URLPosScoreM1 + IDToken;
			break;
		}





		WWW posscore = new WWW(ToTURL);

		StartCoroutine (WaitForRequestPosizione (posscore));

	}

	IEnumerator WaitForRequestPosizione(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {


			// The rank response goes to riempiMe with 0 as its second argument.
			MyGest_Classifica.riempiMe(www.text,0);

		} else {
			Debug.Log ("WWW Error: set my score " + www.error);
		}    
	}




	public void SalvaClass()
	{
        if (sonoinmenu) { return; }
        if (mondoCorrente > 8) { return; }
        // Skipped in the menu and for worlds above 8. The current world's latest total is
        // refreshed before writing.
        switch (mondoCorrente)
		{
		case 1:
			MaxTotalDollarsM1 = DollariTotali;
			break;
		case 2:
			MaxTotalDollarsM2 = DollariTotali;
			break;
		case 3:
			MaxTotalDollarsM3 = DollariTotali;
			break;
		}
		string path = string.Empty;
		path = Application.persistentDataPath + "/classer.txt";
		if (path != string.Empty)
		{
			// Writes 12 lines, in the order ApriClass reads them: four ids, four billion times,
			// three totals, then the name. The write goes through the same temp-file swap as
			// SalvaInfo.
			StreamWriter writer = new StreamWriter(path + ".tmp");

			writer.WriteLine(string.Empty + myidM1);
			writer.WriteLine(string.Empty + myidM2);
			writer.WriteLine(string.Empty + myidM3);
			writer.WriteLine(string.Empty + myidO4);

			writer.WriteLine(string.Empty + MinSuperrecordM1);
			writer.WriteLine(string.Empty + MinSuperrecordM2);
			writer.WriteLine(string.Empty + MinSuperrecordM3);
			writer.WriteLine(string.Empty + MinSuperrecordO4);
			writer.WriteLine(string.Empty + MaxTotalDollarsM1);
			writer.WriteLine(string.Empty + MaxTotalDollarsM2);
			writer.WriteLine(string.Empty + MaxTotalDollarsM3);

			writer.WriteLine(string.Empty + myname);

			writer.Flush();
			writer.Close();
			sostituisciSalvataggio(path);
		}
	}



	private void ApriClass()
	{
		string path = string.Empty;
		path = Application.persistentDataPath + "/classer.txt";
		if (File.Exists(path))
		{
			StreamReader reader = new StreamReader(path);


			using (reader)
			{
				string par = reader.ReadLine();
				myidM1 = int.Parse(par);
				par = reader.ReadLine();
				myidM2 = int.Parse(par);
				par = reader.ReadLine();
				myidM3 = int.Parse(par);
				par = reader.ReadLine();
				myidO4 = int.Parse(par);

				par = reader.ReadLine();
				MinSuperrecordM1 = int.Parse(par);
				par = reader.ReadLine();
				MinSuperrecordM2 = int.Parse(par);
				par = reader.ReadLine();
				MinSuperrecordM3 = int.Parse(par);
				par = reader.ReadLine();
				MinSuperrecordO4 = int.Parse(par);
				par = reader.ReadLine();
				MaxTotalDollarsM1 = int.Parse(par);
				par = reader.ReadLine();
				MaxTotalDollarsM2 = int.Parse(par);
				par = reader.ReadLine();
				MaxTotalDollarsM3 = int.Parse(par);

				par = reader.ReadLine();
				myname = par;

				reader.Close();
			}
		}
		// Runs even when classer.txt is absent, so the billionaire labels always reflect the
		// loaded or zero records.
		aggiornadxBillionario ();
	}



//tasto cambiato
	public void CambiatoNickName(string newName)
	{
		// SalvaClass returns early in the menu, so a name changed there is written on the next
		// save made inside a world.
		myname=newName;
		SalvaClass ();
	}
	public void chiudiclassifica()
	{
		PanelClassifica.SetActive (false);
	}

    public void chiudipannelloBillonario()
    {
        PannelloBillionario.SetActive(false);
    }

    /// <summary>
    /// Shows the billion panel with the current world's best time, formatted like
    /// aggiornadxBillionario and prefixed with "in : ".
    /// </summary>
    public void apripannelloBillonario()
    {
        PannelloBillionario.SetActive(true);
        int valoredasalvare = 0;
        switch (mondoCorrente)
        {
            case 1:
                valoredasalvare = MinSuperrecordM1;
                break;
            case 2:
                valoredasalvare = MinSuperrecordM2;
                break;
            case 3:
                valoredasalvare = MinSuperrecordM3;
                break;
            default:
                valoredasalvare = MinSuperrecordM1;
                break;
        }


        int mytmp = 0;
        int ore;
        int minuti;

        mytmp = valoredasalvare;
        int giorni = mytmp / 1440;
        mytmp = mytmp - (giorni * 1440);

        ore = mytmp / 60;
        mytmp = mytmp - (ore * 60);

        minuti = mytmp;

        txtTimebillioninPanel.text= "in : "+giorni.ToString() + "d " + ore.ToString() + "h " + minuti.ToString() + "m";
    }

    /// <summary>
    /// Starts a new run in the current world. It clears the billionaire state, resets the counters
    /// and every business, raises paramrestart by 10% and counts the restart.
    /// </summary>
    public void RestartBusiness()
    {
        sonobilliorario = false;
        PannelloBillionario.SetActive(false);
        objButBillionario.SetActive(false);
        DataInizioGioco = DateTime.Now;
        DollariTotali = 0;
        DollariCassa = BaseDollatiIniziale;
        paramrestart =paramrestart*1.1f;
        numrestart =numrestart+ 1;


        for (int i = 0; i < LivelloBusiness.Length; i++)
        {
            LivelloBusiness[i] = 0;
        }

        for (int i = 0; i < moneteMagazzino.Length; i++)
        {
            moneteMagazzino[i] = 0;
        }

        for (int i = 0; i < pienoMagazzino.Length; i++)
        {
            pienoMagazzino[i] = false;
        }

        for (int i = 0; i < maxMagazzinoAttuale.Length; i++)
        {
            // Caps and earnings are recomputed after the levels return to 0, using the new, higher
            // paramrestart.
            AggiornaParametriLivello(i);
        }

        for (int i = 0; i < InUpgradeLivello.Length; i++)
        {
            InUpgradeLivello[i] = false;
        }
        for (int i = 0; i < TempoMancanteUpgradeLivello.Length; i++)
        {
            TempoMancanteUpgradeLivello[i] = 0;
        }


        SalvaInfo();


        mettitempotrascorsoInizioGioco ();
        MyMondoCentro.neverIndixed = true;
        MyMondoCentro.impostaIndice(0);

		// World n logs restart event index n-1, so world 1 gives "Billionaire_1". World 0 gives
		// -1, which matches no case.
		analytico_Restarto (mondoCorrente - 1);
    }

    /// <summary>
    /// Opens the exit confirmation. ChiudiApp finishes the exit and Chiudimenuexit cancels it.
    /// </summary>
    private void Attivamenuexit()
    {
        inexit = true;
        objpanelexit.SetActive(true);
        
        objpanelSubexit.SetActive(true);
    }

    public void Chiudimenuexit()
    {
        inexit = false;
        objpanelexit.SetActive (false);
    }

    public void showInfo()
    {
        objpanelInfoMenu.SetActive(true);
    }
    public void showInfo2()
    {
        objpanelInfoMenu2.SetActive(true);
    }
    public void showInfoBillyMenu()
    {
        objpanelInfoMenuBilly.SetActive(true);
    }
    public void closeInfo()
    {
        objpanelInfoMenu.SetActive(false);
        objpanelInfoMenu2.SetActive(false);
        objpanelInfoMenuBilly.SetActive(false);
    }

	/// <summary>
	/// Resets both minigame rewards and marks the minigame as active.
	/// </summary>
	public void LanciaMinigame()
	{
		revenueMinigameBase = 0;
		revenueMinigameMore = 0;

       
		inminiGamer = true;

        int miniGameChoosen = 0;

        // With integers, Random.Range excludes the upper bound, so the choice is 1 to 4.
        miniGameChoosen = UnityEngine.Random.Range(1, 5); // 1 min comprensiva, max non comprensiva
        if (MyAdviser.prontoilVideo())
        {
            objTVMinigame.SetActive(true);
        }else
        {
            objTVMinigame.SetActive(false);
        }


		MyGestMinigames.SpecificoMinigame (miniGameChoosen);
	}

	public void Gestorecloseminigame()
	{
		inminiGamer = false;
		MyGestMinigames.closeminigame ();
		// The rewards are added to the pending dollars, so modulaAddDollars credits them
		// gradually.
		DollaridaAggiungere  =DollaridaAggiungere  + revenueMinigameBase;
		DollaridaAggiungere = DollaridaAggiungere + revenueMinigameMore;
	}

	public void eseguiUpMinigame(int ind)
	{
		MyGestMinigames.UsatoAdvMinigame ();
    }

	/// <summary>
	/// Both rewards derive from 2.5 times the summed earnings of the opened businesses among the
	/// first 12. With earnings summing to 100, that is 250.
	/// </summary>
	public int revenueMiniGame(int indGame, int secrimasti, float percris,bool risolto)
	{
		revenueMinigameBase = 0;
		revenueMinigameMore = 0;
		float passiveImax = 0;

		for (int i = 0; i < 12; i++)
        {
            if (LivelloBusiness[i] > 0)
            {
                passiveImax = passiveImax + earningBussAttuale[i] * 2.5f;
            }
		}
		if (risolto)
		{
			// A solved game pays the full 250. An unsolved one pays the same scaled by percris, so
			// 0.4 gives 100.
			revenueMinigameBase =(int)(passiveImax);
		}
		else
		{
			revenueMinigameBase = (int)(passiveImax * percris);
		}


		if (risolto)
		{
			// A solved game adds 20% per remaining second, so 3 seconds left on 250 adds 150.
			revenueMinigameMore = (int)(passiveImax * (0.2f * secrimasti));
		} 


		// The return value is always 0. Callers get the rewards through revenueMinigameBase and
		// revenueMinigameMore.
		return 0;

	}
    /// <summary>
    /// Shows the doubling offer. The video icon appears only when the adviser reports a video
    /// ready.
    /// </summary>
    public void MostraX2Panel()
    {
        objLanciaX2Panel.SetActive(true);
        if (MyAdviser.prontoilVideo())
        {
            objTVIconLanciaX2Panel.SetActive(true);
        }
        else
        {
            objTVIconLanciaX2Panel.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the fast-upgrade offer with the same video check, and records that the panel is open.
    /// </summary>
    public void MostraFastUpgradePanel()
    {
        objLanciaUpgradePanel.SetActive(true);
        if (MyAdviser.prontoilVideo())
        {
            objTVIconUpgradePanel.SetActive(true);
        }
        else
        {
            objTVIconUpgradePanel.SetActive(false);
        }
        inPanelUpgrader = true;
    }

    public void HideX2Panel()
    {
        objLanciaX2Panel.SetActive(false);
    }
    public void HideFastUpgradePanel()
    {
        objLanciaUpgradePanel.SetActive(false);
        inPanelUpgrader = false;
    }

    /// <summary>
    /// With no coins, the in-app panel opens. Otherwise one coin is spent and saved before its
    /// effect runs: 1 doubles earnings, 2 finishes the current upgrade, 3 boosts the minigame.
    /// </summary>
    public void UsaBillyCoins(int modo)
    {
        if (numBillyCoins <= 0)
        {
            MyMondoCentro.ShowInAppPanel();
        }
        else
        {
            numBillyCoins--;
            aggiornaBillyCoinstxt();
            SalvaBillyCoins();

            switch(modo)
            {
                case 1:
                    VistoVideo(1);
                    HideX2Panel();
                    break;
                case 2:
                    VistoVideoUpgrader(1);
                    HideFastUpgradePanel();
                    break;
                case 3:
                   eseguiUpMinigame(1);
                    break;
            }
        }
    }

    /// <summary>
    /// Adds 80 coins and saves them immediately.
    /// </summary>
    public void comprati80Billy()
    {
        numBillyCoins = numBillyCoins + 80;
        aggiornaBillyCoinstxt();
        SalvaBillyCoins();
    }
    public void comprati200Billy()
    {
        numBillyCoins = numBillyCoins + 200;
        aggiornaBillyCoinstxt();
        SalvaBillyCoins();
    }
    /// <summary>
    /// Writes the coin count as a single line, overwriting billic.txt in place.
    /// </summary>
    public void SalvaBillyCoins()
    {
        string path = string.Empty;
        path = Application.persistentDataPath + "/billic.txt";
        if (path != string.Empty)
        {
            StreamWriter writer = new StreamWriter(path);
            writer.WriteLine(string.Empty + numBillyCoins);
            writer.Flush();
            writer.Close();
        }
    }

    /// <summary>
    /// Keeps the value set in Start when billic.txt does not exist, then refreshes the label either
    /// way.
    /// </summary>
    private void ApriBillyCoins()
    {
        

        string path = string.Empty;
        path = Application.persistentDataPath + "/billic.txt";
        if (File.Exists(path))
        {
            StreamReader reader = new StreamReader(path);

            using (reader)
            {

                string par = reader.ReadLine();
                numBillyCoins = int.Parse(par);

                reader.Close();
            }
        }
        aggiornaBillyCoinstxt();
    }

	//toglie punti e virgole e converte in intero
	private int togliPtVal(string riga)
	{
		// "1.234,5" becomes "12345" and returns 12345. An empty string, or one holding only
		// separators, returns 0. Any other non-digit character makes int.Parse throw.
		int valore = 0;
		string cifre = string.Empty;

		for (int i = 0; i < riga.Length; i++)
		{
			if (riga[i] == '.' || riga[i] == ',')
			{
				continue;
			}
			cifre += riga[i];
		}

		if (cifre.Length > 0)
		{
			valore = int.Parse(cifre);
		}

		return valore;
	}

	/// <summary>
	/// Sends one custom event per world, named after it, with the world number as a parameter.
	/// Values outside 0 to 3 send nothing.
	/// </summary>
	void analytico_startMondo(int mondo)
	{
		switch (mondo)
		{
		case 0:
			string startWorldOnlineEventName = "Online";
			Dictionary<string, object> startWorldOnlineParam = new Dictionary<string, object> { { "mondo", mondo } };
			Analytics.CustomEvent(startWorldOnlineEventName, startWorldOnlineParam);
			break;
		case 1:
			string startWorldEarthEventName = "Terra";
			Dictionary<string, object> startWorldEarthParam = new Dictionary<string, object> { { "mondo", mondo } };
			Analytics.CustomEvent(startWorldEarthEventName, startWorldEarthParam);
			break;
		case 2:
			string startWorldWaterEventName = "Water";
			Dictionary<string, object> startWorldWaterParam = new Dictionary<string, object> { { "mondo", mondo } };
			Analytics.CustomEvent(startWorldWaterEventName, startWorldWaterParam);
			break;
		case 3:
			string startWorldSpaceEventName = "Space";
			Dictionary<string, object> startWorldSpaceParam = new Dictionary<string, object> { { "mondo", mondo } };
			Analytics.CustomEvent(startWorldSpaceEventName, startWorldSpaceParam);
			break;
		}
	}
	/// <summary>
	/// Logs an adventure start with its level number.
	/// </summary>
	public void analytico_startAvventura(int levvo)
	{
		string nomeEvento = "Avventura";
		Dictionary<string, object> parameter = new Dictionary<string, object> { { "livello", levvo } };
		Analytics.CustomEvent(nomeEvento, parameter);
	}
	/// <summary>
	/// Logs a doubling bought during an adventure, with its level number.
	/// </summary>
	public void analytico_AdvX2Avv(int levvo)
	{
		string nomeEvento = "X2Avv";
		Dictionary<string, object> parameter = new Dictionary<string, object> { { "livello", levvo } };
		Analytics.CustomEvent(nomeEvento, parameter);
	}
	/// <summary>
	/// Type 0 logs the doubling ad, 1 the upgrade ad and 2 the gift ad, each tagged with the
	/// current world.
	/// </summary>
	void analytico_Adv(int tipo)
	{
		switch (tipo)
		{
		case 0:
			string eventNameAdvPer2 = "AdvPer2";
			Dictionary<string, object> paramAdvPer2 = new Dictionary<string, object> { { "mondo", mondoCorrente } };
			Analytics.CustomEvent(eventNameAdvPer2, paramAdvPer2);
			break;
		case 1:
			string eventNameAdvUpgrade = "AdvUpgrade";
			Dictionary<string, object> paramAdvUpgrade = new Dictionary<string, object> { { "mondo", mondoCorrente } };
			Analytics.CustomEvent(eventNameAdvUpgrade, paramAdvUpgrade);
			break;
		case 2:
			string eventNameAdvGift = "AdvGift";
			Dictionary<string, object> paramAdvGift = new Dictionary<string, object> { { "mondo", mondoCorrente } };
			Analytics.CustomEvent(eventNameAdvGift, paramAdvGift);
			break;

		}
	}
	/// <summary>
	/// Index 0 to 2 selects the per-world restart event, each carrying the updated restart count.
	/// </summary>
	void analytico_Restarto(int tipo)
	{
		switch (tipo)
		{
		case 0:
			string restart1EventName = "Billionaire_1";
			Dictionary<string, object> restart1Param = new Dictionary<string, object> { { "restart", numrestart } };
			Analytics.CustomEvent(restart1EventName, restart1Param);
			break;
		case 1:
			string restart2EventName = "Billionaire_2";
			Dictionary<string, object> restart2Param = new Dictionary<string, object> { { "restart", numrestart } };
			Analytics.CustomEvent(restart2EventName, restart2Param);
			break;
		case 2:
			string restart3EventName = "Billionaire_3";
			Dictionary<string, object> restart3Param = new Dictionary<string, object> { { "restart", numrestart } };
			Analytics.CustomEvent(restart3EventName, restart3Param);
			break;
		}
	}
}
