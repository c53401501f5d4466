/*
 * Fills the right-hand detail panel for the business slot selected in Gestore: world
 * mondoCorrente, slot indicecorrente. It reads the slot's level, upgrade flag and remaining
 * upgrade time from Gestore. It asks DaterDati for the title, storage, earnings, upgrade duration
 * and cost, both at the current level and at the next level. Level 0 shows the start controls and
 * any higher level shows the upgrade controls, while an upgrade in progress hides both.
 * MondoCentro calls it at the end of each index change, so the panel shows whatever index is set
 * at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestoreDXPanel : MonoBehaviour {

    public DaterDati MyDaterDati;
    public Gestore MyGestore;
    public Adviser MyAdviser;
    public Text DxTitoloBus;
    public Text DxLivello;
    public Text Dxcontiene;
    public Text Dxearning;
    public Text DxcontieneNext;
    public Text DxearningNext;
    public Text DxTimeUpgrade;
    public Text DxcostoStart;
    public Text DxcostoStartCentrale;
    public Text Dxcostoupdate;
    public GameObject objimgstart;
    public GameObject objimgUpgrade;
    public GameObject butAdvConcludiupper;
    public GameObject bottoneUpgradeDx;
    public GameObject bottoneStartDx;
    public GameObject objUpgrader;
    public Text txtUpgradable;

    /// <summary>
    /// Keeps no state of its own and reads every value fresh, so it must run after
    /// Gestore.indicecorrente or the slot's level changes, or the panel shows stale figures.
    /// </summary>
    public void ImpostaPannellodx()
    {
        int tu = 0;
        int tum = 0;
        int tus = 0;
        DxTitoloBus.text = MyDaterDati.TitoloBusiness(MyGestore.mondoCorrente, MyGestore.indicecorrente);
        DxLivello.text = "" + MyGestore.LivelloBusiness[MyGestore.indicecorrente];

        // Level 0 means the business has not been started yet, so the start image and button are
        // shown instead of the upgrade ones.
        if (MyGestore.LivelloBusiness[MyGestore.indicecorrente] == 0)
        {
            objimgstart.SetActive(true);
            objimgUpgrade.SetActive(false);
            bottoneUpgradeDx.SetActive(false);
            bottoneStartDx.SetActive(true);
        }
        else
        {
            objimgstart.SetActive(false);
            objimgUpgrade.SetActive(true);
            bottoneUpgradeDx.SetActive(true);
            bottoneStartDx.SetActive(false);
        }
        // Runs after the level branch so that an upgrade in progress overrides it and hides all
        // four start and upgrade controls. The finish-early button is switched on only while
        // TempoMancanteUpgradeLivello is above -60.
        if(MyGestore.InUpgradeLivello[MyGestore.indicecorrente])
        {
            if(MyGestore.TempoMancanteUpgradeLivello[MyGestore.indicecorrente] > -60)
            { butAdvConcludiupper.SetActive(true); }
            objimgstart.SetActive(false);
            objimgUpgrade.SetActive(false);
            bottoneUpgradeDx.SetActive(false);
            bottoneStartDx.SetActive(false);
        }
        else
        {
            butAdvConcludiupper.SetActive(false);
        }
        objUpgrader.SetActive(false);
        Dxcontiene.text = "" + MyDaterDati.deposito(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente], MyGestore.paramrestart).ToString("N0");
        Dxearning.text = "" + MyDaterDati.earning(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente], MyGestore.paramrestart).ToString("N0") + "/min";
        // Passing level + 1 lets the panel set the current storage and earnings beside the values
        // the slot will have after the next upgrade.
        DxcontieneNext.text = "" + MyDaterDati.deposito(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente] + 1, MyGestore.paramrestart).ToString("N0");
        DxearningNext.text = "" + MyDaterDati.earning(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente] + 1, MyGestore.paramrestart).ToString("N0") + "/min";
        // The duration is truncated to whole seconds, then split into minutes and seconds, e.g.
        // 125.7 becomes 125, so tum is 2, tus is 5 and the text is "02:05". Minutes are not
        // capped, so 3600 seconds shows "60:00".
        tu = (int)MyDaterDati.tempoupdate(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente], MyGestore.paramrestart);
        tum = tu / 60;
        tus = tu % 60;
        DxTimeUpgrade.text = string.Format("{0:00}:{1:00}", tum, tus);
        // At level 0 the cost for the current level is the start price and is written to both
        // start labels. Otherwise it is the upgrade price. txtUpgradable copies whichever label
        // was just filled.
        if (MyGestore.LivelloBusiness[MyGestore.indicecorrente] == 0)
        {
            DxcostoStart.text = "$ " + MyDaterDati.costoupdate(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente]).ToString("N0");
            DxcostoStartCentrale.text = "$ " + MyDaterDati.costoupdate(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente]).ToString("N0");
            txtUpgradable.text = DxcostoStartCentrale.text;
        }
        else
        {
            Dxcostoupdate.text = "$ " + MyDaterDati.costoupdate(MyGestore.mondoCorrente, MyGestore.indicecorrente, MyGestore.LivelloBusiness[MyGestore.indicecorrente]).ToString("N0");
            txtUpgradable.text = Dxcostoupdate.text;
        }
    }
}
