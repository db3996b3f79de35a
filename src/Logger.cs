/*
 * Offers static Log overloads whose bodies discard every argument, so these calls produce no
 * output.
 */
using UnityEngine;

public class Logger
{
    public static void Log(Object obj,string msg)
    {
    }

    public static void Log(Object obj, string msg,string msg2)
    {
    }
    public static void Log(Object obj, int msg, string msg2)
    {
    }
    public static void Log(string msg)
    {
    }
    public static void Log(string msg,string msg2)
    {
    }
}
