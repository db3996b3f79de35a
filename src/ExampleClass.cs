using UnityEngine;

public class ExampleClass : MonoBehaviour
{

    // Creates a new Gradient object and initializes it with
    // a red-to-blue gradient.
    void Start()
    {
        GradientColorKey[] gck = new GradientColorKey[2];
        gck[0].color = Color.red;
        gck[0].time = 0.0F;
        gck[1].color = Color.blue;
        gck[1].time = 1.0F;

        GradientAlphaKey[] gak = new GradientAlphaKey[2];
        gak[0].alpha = 1.0F;
        gak[0].time = 0.0F;
        gak[1].alpha = 0.0F;
        gak[1].time = 1.0F;
        Gradient g = new Gradient();
        g.SetKeys(gck, gak);
        // At 0.25 the result is three-quarters red and one-quarter blue, with alpha 0.75: (0.75,
        // 0, 0.25, 0.75).
        Debug.Log(g.Evaluate(0.25F));
    }

}
