using UnityEngine;

public class Gestore_Colonna : MonoBehaviour {

    public GameObject[] LeMonete;

    public void svuota()
    {
        for (int x = 0; x < LeMonete.Length; x++)
        {
            LeMonete[x].SetActive(false);
        }
    }

    /// <summary>
    /// Shows a share of the coin objects proportional to monete / maxmonete, e.g. 6 coins with 30
    /// of 60 stored lights the first 3.
    /// </summary>
    public void aggiornacolonnamonete(float monete, float maxmonete)
    {
        // A max of 0.5 or less returns without touching the coins, which also avoids dividing by
        // zero; the column keeps its previous state.
        if(maxmonete <= 0.5f)
        { return; }
        float cvalo = monete / maxmonete;
        int cico = (int)(LeMonete.Length * cvalo);
        // Clamps overfull storage so the index never passes the array end, and a negative ratio to
        // zero so all coins are hidden.
        if(cico > LeMonete.Length)
        { cico = LeMonete.Length; }
        if(cico < 0)
        { cico = 0; }
        for (int x = 0; x < cico; x++)
        {
            LeMonete[x].SetActive(true);
        }
        for (int x = cico; x < LeMonete.Length; x++)
        {
            LeMonete[x].SetActive(false);
        }
    }
}
