/*
 * Lazily created singleton for screen size queries and logging; Print and the string overload of
 * Log have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Utils {
    private Utils() { }
    private static Utils utl = null;
    public static Utils GetInstance() {
        if (utl == null) {
            utl = new Utils ();
        }
        return utl;
    }

    public void Print(string msg) {  
    }
    public static void Log (string msg) {
    }

    public static void Log (float msg) {
        // The prefix marks these float messages in the console.
        Debug.Log ("Utilss_: "+msg);
    }

    public int GetScreenHeight () {
        return Screen.height;
    }

    public int GetScreenWidth() {
        return Screen.width;
    }
}
