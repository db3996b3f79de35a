using UnityEngine;
using UnityEngine.UI;
public class ObjectBlinker: MonoBehaviour {
    public  Text textt;
	// Use this for initialization
	void Start () {
        StartBlinking();
    }
	
	// Update is called once per frame
	void Update () {
       


    }

    public static void CallToChildThread()
    {
      int d=0;
        while (true)
        {
            Debug.Log("TiemBkkkkk: " + d++);
        }
    }
    void StartBlinking()
    {
        // The first toggle comes one second after Start, then every 0.25 s. A full on-off
        // blink therefore takes 0.5 s.
        InvokeRepeating("ToggleActive", 1, 0.25f);
    }
    void ToggleActive()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
