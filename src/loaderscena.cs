using UnityEngine;
using UnityEngine.SceneManagement;

public class loaderscena : MonoBehaviour {

    private float dtimeinizio;
    private bool incaricamento;


    // Use this for initialization
    void Start () {
        dtimeinizio = 0;
        incaricamento = false;
    }
	
	// Update is called once per frame
	void Update () {
        dtimeinizio += Time.deltaTime;
        // Waits just over half a second before loading the "Main" scene; the flag makes the load
        // request happen only once.
        if (incaricamento == false && dtimeinizio > 0.5)
        {
            incaricamento = true;
            SceneManager.LoadScene("Main");
        }
	}
}
