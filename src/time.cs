/*
 * Teisi freezes scaled game time, and Saisei restores normal speed.
 */
using UnityEngine;

public class time : MonoBehaviour {

    public void Teisi()
    {
        Time.timeScale = 0;
    }
    public void Saisei()
    {
        Time.timeScale = 1;
    }
}
