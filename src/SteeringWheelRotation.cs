/*
 * Turns pointer drags on a UI graphic into a steering angle that rotates a wheel image, this
 * object and the horizontal velocity of its Rigidbody2D. Start enables Torque and destroys this
 * component when InitMode returns true; otherwise it disables Torque and wires PointerDown, Drag
 * and PointerUp onto an EventTrigger. PressEvent records the wheel's screen center and starting
 * pointer angle, DragEvent adds angle changes into wheelAngle, and Update springs wheelAngle back
 * toward zero while released and applies it every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SteeringWheelRotation : MonoBehaviour
{

    public Graphic ui_gameObject;
    public RectTransform rectT;
    public RectTransform aliveText_rect;

    /// <summary>
    /// Horizontal bounds from SetMiniMaxX; outside them Update keeps this object upright.
    /// </summary>
    private float minX;
    private float maxX; 


    private Vector2 centerPoint;
    public float maximumSteeringAngle = 200;  // Controls the range of the wheel
    /// <summary>
    /// Degrees per second of spring-back; at 50 and 60 fps each frame removes about 0.83.
    /// </summary>
    private float wheelReleasedSpeed = 50;    // How fast the wheel will spring back
    private Rigidbody2D mRigidBody;
    private float wheelAngle;
    private float wheelPrevAngle;
    private bool wheelBeingHeld;

    Vector2 velocityy = Vector3.zero;

    /// <summary>
    /// DragEvent clamps wheelAngle to plus or minus maximumSteeringAngle, so with 200 an angle of
    /// 100 gives 0.5 and the result stays within -1 to 1.
    /// </summary>
    public float GetClampedValue () {
        return wheelAngle / maximumSteeringAngle;
    }

    public float GetAngle() {
        return wheelAngle;
    }

    void Start()
    {
        // In this mode Torque drives the rotation from the accelerometer instead of touch input.
        if (CommonNonMono.Get().InitMode()) {
            gameObject.GetComponent<Torque>().enabled = true;
            Destroy(this);
        } else {
            gameObject.GetComponent<Torque>().enabled = false;
        }
        InitEventsSystem();
        mRigidBody = gameObject.GetComponent<Rigidbody2D>();

        SetMiniMaxX();
    }

    public void SetMiniMaxX () {
        bool isTiltMode = CommonNonMono.Get().InitMode();
        float[] minMax = CommonNonMono.Get().GetMiniMaxX();
        minX = isTiltMode ?  minMax[0] : minMax[0];
        maxX = isTiltMode ?  minMax[1] : minMax[1];

        // Bounds are pulled 0.1 inward, so a range of -2 to 2 becomes -1.9 to 1.9.
        minX += 0.1f;
        maxX -= 0.1f;
    }

    void Update()
    {
        if (!wheelBeingHeld)
        {
            if (!Mathf.Approximately(0, wheelAngle))
            {
                float Delta = wheelReleasedSpeed * Time.deltaTime;
                // When the remaining angle is smaller than one step, it snaps to zero instead of
                // overshooting; an angle of 0.5 with a step of 0.83 becomes 0.
                if (Mathf.Abs(Delta) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0;
                }
                else if (wheelAngle > 0)
                {
                    wheelAngle -= Delta;
                }
                else
                {
                    wheelAngle += Delta;
                }
            }
        }
        
        // The wheel image turns five times as far as wheelAngle, and the text copies the same
        // rotation.
        rectT.localEulerAngles = Vector3.back * wheelAngle * 5;
        aliveText_rect.localEulerAngles = rectT.localEulerAngles;

        if (transform.position.x < minX || transform.position.x > maxX) {
            transform.localEulerAngles = Constantss.Vector3_Zero;
        } else {
            transform.localEulerAngles = Vector3.back * wheelAngle;
        }


        velocityy = mRigidBody.velocity;
        // Only x is replaced and y keeps its physics value; wheelAngle 30 at a delta time of 0.016
        // gives 4.8, and anything beyond plus or minus 5 is capped.
        velocityy.x = Mathf.Clamp(wheelAngle*Time.deltaTime*10, -5f, 5f);
        mRigidBody.velocity = velocityy;
    }

    private void InitEventsSystem()
    {
        // An existing EventTrigger is reused and entries are appended, so each call adds another
        // set of listeners.
        EventTrigger trigger = ui_gameObject.gameObject.GetComponent<EventTrigger>();
        if (trigger == null)
        trigger = ui_gameObject.gameObject.AddComponent<EventTrigger>();
        if (trigger.triggers == null)
        trigger.triggers = new List<EventTrigger.Entry>();
        
        //PressEvent
        EventTrigger.Entry entry = new EventTrigger.Entry();
        EventTrigger.TriggerEvent pressEvent = new EventTrigger.TriggerEvent();
        UnityEngine.Events.UnityAction<BaseEventData> call = new UnityEngine.Events.UnityAction<BaseEventData>(PressEvent); // Creates the unity action that calls the function
        // When this trigger triggers, call the function
        pressEvent.AddListener(call);
        entry.eventID = EventTriggerType.PointerDown; // Sets the trigger types.
        entry.callback = pressEvent; // Sets the triggers callback
        trigger.triggers.Add(entry);

        
        //DragEvent
        entry = new EventTrigger.Entry();
        pressEvent = new EventTrigger.TriggerEvent();
        call = new UnityEngine.Events.UnityAction<BaseEventData>(DragEvent); // Creates the unity action that calls the function
        // When this trigger triggers, call the function
        pressEvent.AddListener(call);
        entry.eventID = EventTriggerType.Drag; // Sets the trigger types.
        entry.callback = pressEvent; // Sets the triggers callback
        trigger.triggers.Add(entry);

        //ReleaseEvent
        entry = new EventTrigger.Entry();
        pressEvent = new EventTrigger.TriggerEvent();
        call = new UnityEngine.Events.UnityAction<BaseEventData>(ReleaseEvent); // Creates the unity action that calls the function
        // When this trigger triggers, call the function
        pressEvent.AddListener(call);
        entry.eventID = EventTriggerType.PointerUp; // Sets the trigger types.
        entry.callback = pressEvent; // Sets the triggers callback
        trigger.triggers.Add(entry);
    }

    public void PressEvent(BaseEventData eventData)
    {
        // The cast expects pointer data; other event data would make position throw.
        Vector2 pointerPos = (eventData as PointerEventData).position;
        wheelBeingHeld = true;
        // The wheel center is converted to screen space with the press camera so it matches
        // pointer coordinates.
        centerPoint = RectTransformUtility.WorldToScreenPoint((eventData as PointerEventData).pressEventCamera, rectT.position);
        // Vector2.Angle is unsigned, from 0 to 180 measured from up, so DragEvent uses the
        // pointer's side to choose the sign.
        wheelPrevAngle = Vector2.Angle(Vector2.up, pointerPos - centerPoint);
    }

    public void DragEvent(BaseEventData eventData)
    {
        Vector2 dragPos = (eventData as PointerEventData).position;
        float currentAngle = Vector2.Angle(Vector2.up, dragPos - centerPoint);
        
        // Movement within 20 pixels of the center is ignored, where small moves swing the angle
        // sharply.
        if(Vector2.Distance(dragPos, centerPoint) > 20)
        {
            // On the right side a growing angle means clockwise motion and adds; on the left it
            // means counterclockwise and subtracts. A move from 30 to 40 degrees at a delta time
            // of 0.016 adds 0.8.
            if (dragPos.x > centerPoint.x)
            {   
                wheelAngle += (currentAngle - wheelPrevAngle)*Time.deltaTime *5f;
            }
            else
            {
                wheelAngle -= (currentAngle - wheelPrevAngle)*Time.deltaTime *5f;
            }   
        }        

        wheelAngle = Mathf.Clamp(wheelAngle, -maximumSteeringAngle, maximumSteeringAngle);
        // The previous angle is updated even inside the dead zone, so leaving it causes no jump.
        wheelPrevAngle = currentAngle;
    }

    public void ReleaseEvent(BaseEventData eventData)
    {
        // The last pointer movement is applied before spring-back starts.
        DragEvent(eventData);
        wheelBeingHeld = false;
    }
}
