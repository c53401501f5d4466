using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides the panel every three seconds regardless of when it was opened, since the countdown never
/// pauses.
/// </summary>
public class GestMission : MonoBehaviour
{
	public GameObject pannellodachiudere;
	private	float tempochiusura;

	// Use this for initialization
	void Start()
	{
		tempochiusura = 3f;
	}

	// Update is called once per frame
	void Update()
	{
		tempochiusura -= Time.deltaTime;
		if (tempochiusura <= 0f)
		{
			pannellodachiudere.SetActive(false);
			tempochiusura = 3f;
		}
	}
}
