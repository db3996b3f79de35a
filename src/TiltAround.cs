/*
 * Loads a speed setting and horizontal bounds at start, and writes input field edits back to prefs
 * under the key HelloOne. The speed read in Start comes from the text that OnValueChanged saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiltAround : MonoBehaviour
{
    private Vector3 mLocalEularAngles; 

    public float speed;
    public float rotationDelemeter;
    public float minX, maxX;
    public float accValue;
    public Text mText;
    private float first;
    private float second;
    private float check = 0.001f;

    public InputField mInputField;

    Vector3 rot;

    bool isTapToStart = false;    

    float curSpeed;

    float rotationZ;
    
    void Start()
    {
        check = 0.001f;
        speed = 500;
        int savedSpeed = 0;
        // Find returns null when this path is missing, and GetComponent then throws.
        mText = GameObject.Find("UiCanvas/fga").GetComponent<Text>();
        // TryParse leaves savedSpeed at 0 on failure, so the saved value replaces 500 only when it is
        // a positive integer.
        int.TryParse(CommonNonMono.Get().GetPrefs("HelloOne"), out savedSpeed);

        if (savedSpeed > 0) {
            speed = savedSpeed;
        }
        
        rotationDelemeter = 5;
        mLocalEularAngles = transform.localEulerAngles;
        SetMiniMaxX();

    }

    public void SetMiniMaxX () {
        float[] minMax = CommonNonMono.Get().GetMiniMaxX();
        // Same 0.1 inward margin as the other steering components.
        minX = minMax [0]+0.1f;
        maxX = minMax [1]-0.1f;
    }
    
    void Update()
    {
    }

    public void OnTapToStart() {
        isTapToStart = true;
    }

    public void OnValueChanged()
    {
        // The text is trimmed before saving; Start keeps 500 unless it parses as a positive
        // integer.
        CommonNonMono.Get().SetPrefs("HelloOne",mInputField.text.Trim());
        Debug.Log("fdsfdsf   :  "+mInputField.text.Trim());
    }
  
    public void InputFieldDelimeter()
    {

    }   
}
