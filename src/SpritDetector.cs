/*
 * Shows Time.time in textt whenever the pointer is pressed on this object. At Start it makes sure
 * a Physics2DRaycaster exists so 2D colliders receive pointer events. It also logs once on the
 * first Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpritDetector : MonoBehaviour, IPointerDownHandler
{

    public Text textt;
    // Use this for initialization
    void Start()
    {
        isFirstUpdate = true;
        AddPhysics2DRaycaster();
        
    }
    bool isFirstUpdate;

    private void AddPhysics2DRaycaster()
    {

        Physics2DRaycaster physicsRaycaster = FindObjectOfType<Physics2DRaycaster>();
        // The raycaster goes on the main camera only when none exists anywhere in the scene.
        if (physicsRaycaster == null)
        {
            Camera.main.gameObject.AddComponent<Physics2DRaycaster>();
        }
    }



    public void OnPointerDown(PointerEventData eventData)
    {
      // Adding string.Empty turns the float time into its string form.
      textt.text = Time.time+string.Empty;
    }

    // Update is called once per frame
    void Update()
    {

        if (isFirstUpdate)
        {
            Debug.Log("Started   ");
            isFirstUpdate = false;
        }
    }

    public void dummy()
    {
        Debug.Log("Dummy Click");
    }
}
