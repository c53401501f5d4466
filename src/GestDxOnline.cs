/*
 * Fills two rows of business slots from arrays of counts, one row for the local player and one for
 * the opponent, and shows the opponent's name. A positive count is written as text with its image
 * at full opacity. A count of zero or less blanks the text and fades the image to half alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestDxOnline : MonoBehaviour {
    public Image[] ImgBus1;
    public Image[] ImgBus2;
    public Text[] TxtBus1;
    public Text[] TxtBus2;
    public Text TxtLuiName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void aggiorna_me(int[] param)
    {
        // Text and image arrays are indexed by param's positions, so param must be no longer than
        // either array.
        for (int i=0; i < param.Length;i++)
        {
            if (param[i] <= 0)
            {
                TxtBus1[i].text = string.Empty;
                ImgBus1[i].color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                TxtBus1[i].text = param[i].ToString();
                ImgBus1[i].color = new Color(1f, 1f, 1f, 1f);
            }
           
        }
    }
    public void aggiorna_lui(int[] param)
    {
        for (int i = 0; i < param.Length; i++)
        {
            if (param[i] <= 0)
            {
                TxtBus2[i].text = string.Empty;
                ImgBus2[i].color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                TxtBus2[i].text = param[i].ToString();
                ImgBus2[i].color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }
    public void mettinomeopponent(string loname)
    {
        TxtLuiName.text = loname;
    }
}
