/*
 * Reports to MyGestore whether the device is online, by two routes: TestSuInternet starts a ping
 * that Update polls each frame, and testBillionairehtml fetches a web page in a coroutine. Either
 * route ends in a single mettiInInternet call.
 */
using UnityEngine;
using System.Collections;

public class Connessione : MonoBehaviour
{
	public Gestore MyGestore;
	private const bool allowCarrierDataNetwork = false;
	private const string pingAddress = "8.8.8.8"; // Google Public DNS server
	private const float waitingTime = 2.0f;

	private Ping ping;
	private float pingStartTime;

	public void Start()
	{

	}

	public void Update()
	{

		if (ping != null) {
			bool stopCheck = true;
			if (ping.isDone) {
				InternetAvailable ();
			} else if (Time.time - pingStartTime < waitingTime) {
				stopCheck = false;
			} else {
				InternetIsNotAvailable ();
			}
			// If check is over ...
			if (stopCheck) {
				// ... free up resources
				ping = null;
			}
		}
	}

	public void TestSuInternet(){
		// While a ping is pending, further calls are ignored rather than restarting the timer.
		if (ping == null) {
			ping = new Ping(pingAddress);
			pingStartTime = Time.time;
		}
	}

    private void InternetIsNotAvailable()
	{
		MyGestore.mettiInInternet(false);

        Debug.Log("No Internet :(");
    }

    private void InternetAvailable()
	{
		MyGestore.mettiInInternet(true);
		Debug.Log("Internet is available! ;)");
    }


    public void testBillionairehtml()
    {
        string url = "http://www.gamesite.example/Games/Billionaire.html";
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequesta(www));
    }


    IEnumerator WaitForRequesta(WWW www)
    {
        // Resumes once the request has finished; any error, including no connection, reports
        // offline.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            MyGestore.mettiInInternet(true);
        }
        else
        {
            MyGestore.mettiInInternet(false);
        }
    }
}
