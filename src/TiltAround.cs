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

    float rotationnsssZZ;
    
    void Start()
    {
        check = 0.001f;
        speed = 500;
        int _a = 0;
        mText = GameObject.Find("UiCanvas/fga").GetComponent<Text>();
        // TryParse leaves _a at 0 on failure, so the saved value replaces 500 only when it is a
        // positive integer.
        int.TryParse(CommonNonMono.Get().GetPrefs("HelloOne"), out _a);

        if (_a > 0) {
            speed = _a;
        }
        
        rotationDelemeter = 5;
        mLocalEularAngles = transform.localEulerAngles;
        SetMiniMaxX();

    }

    public void SetMiniMaxX () {
        float[] _2 = CommonNonMono.Get().GetMiniMaxX();
        // Limits sit 0.1 inside the lane bounds, the same as the other steering components.
        minX = _2 [0]+0.1f;
        maxX = _2 [1]-0.1f;
    }
    
    void Update()
    {
    }

    public void OnTapToStart() {
        isTapToStart = true;
    }

    public void OnValueChanged()
    {
        // Saved trimmed but unparsed; Start only uses it if it reads as a positive integer.
        CommonNonMono.Get().SetPrefs("HelloOne",mInputField.text.Trim());
        Debug.Log("fdsfdsf   :  "+mInputField.text.Trim());
    }
  
    public void InputFieldDelimeter()
    {

    }   
}
