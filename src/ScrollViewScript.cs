/*
 * Sizes and places this object's RectTransform once, at Start, from the screen size. It first
 * picks one of three cases: screen height exactly 1280, IsTab() false, or IsTab() true. That case
 * sets the local y just below the "Canvas/LevelSelect" rect and scales the screen width and height
 * down. The sizeDelta is then set to those scaled values minus 50.
 */
using UnityEngine;

public class ScrollViewScript : SharedObject
{
    private float mwidth, mheight;
    
    // Use this for initialization
    void Start()
    {
        mwidth = Screen.width;
        mheight = Screen.height;
        float viewY;
        // The 1280 test comes before IsTab(). 1280 is above 1100, so IsTab() would return false
        // for it and it would otherwise fall into the second case.
        if (Screen.height == 1280)
        {
            mwidth /= 1.15f;
            mheight /= 1.55f;
            // Places the view 1.45 LevelSelect heights below LevelSelect's local y. The IsTab()
            // case uses 1.4 instead.
            viewY = GameObject.Find("Canvas/LevelSelect").GetComponent<RectTransform>().localPosition.y - GameObject.Find("Canvas/LevelSelect").GetComponent<RectTransform>().rect.height * 1.45f;
        }
        else if (!IsTab())
        {
            mwidth /= 1.5f;
            mheight /= 1.75f;
            viewY = GameObject.Find("Canvas/LevelSelect").GetComponent<RectTransform>().localPosition.y - GameObject.Find("Canvas/LevelSelect").GetComponent<RectTransform>().rect.height * 1.45f;
        }
        else
        {
            viewY = GameObject.Find("Canvas/LevelSelect").GetComponent<RectTransform>().localPosition.y - GameObject.Find("Canvas/LevelSelect").GetComponent<RectTransform>().rect.height * 1.4f;
        }

        RectTransform rt = this.GetComponent<RectTransform>();
        Vector3 temp = rt.localPosition;
        temp.y = viewY;
        rt.localPosition = temp;

        // The second pass undoes the first height divisor and applies a final one, so each case
        // ends at one overall factor: height/1.75 at 1280, height/2.75 when not IsTab(), and
        // height/1.75 again when IsTab(). When IsTab() is true, the width is never scaled.
        if (Screen.height == 1280)
        {
            mheight *= 1.55f;
            mheight /= 1.75f;
        }
        else if (!IsTab())
        {
            mheight *= 1.75f;
            mheight /= 2.75f;
        }
        else
        {
            mheight /= 1.75f;
        }
        
        // Worked example for a 1080x1920 screen, which is not IsTab(): width 1080/1.5=720, so 670;
        // height 1920/2.75≈698.2, so about 648.2.
        rt.sizeDelta = new Vector2(mwidth - 50, mheight - 50);
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
