/*
 * Keeps the five most recent log strings, each stamped with the local time, and draws them as
 * labels stacked from the top-left corner while TestMode is on.
 */
using UnityEngine;
using System;

public class DebugManager : MonoBehaviour {
    public static DebugManager instance;
    public bool TestMode;
    public string[] DebugText = new string[5];

    private void Start()
    {
        DontDestroyOnLoad(this);
        instance = this;
    }

    private void OnGUI()
    {
        if (TestMode == true)
        {
            // Rows are 20 pixels tall and run from y=0 to y=80.
            GUI.Label(new Rect(0, 0, Screen.width, 20), DebugText[0]);
            GUI.Label(new Rect(0, 20, Screen.width, 20), DebugText[1]);
            GUI.Label(new Rect(0, 40, Screen.width, 20), DebugText[2]);
            GUI.Label(new Rect(0, 60, Screen.width, 20), DebugText[3]);
            GUI.Label(new Rect(0, 80, Screen.width, 20), DebugText[4]);
        }
    }


    /// <summary>
    /// Each entry moves down one slot, bottom first, so nothing is overwritten before it is copied;
    /// the old slot 4 is dropped.
    /// </summary>
    public void GetData(string Datastring)
    {
        DebugText[4] = DebugText[3];
        DebugText[3] = DebugText[2];
        DebugText[2] = DebugText[1];
        DebugText[1] = DebugText[0];
        DebugText[0] = "(" + DateTime.Now +") "+ Datastring;

    }

}
