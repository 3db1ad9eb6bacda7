/*
 * A hidden sequence puzzle: act takes 1 to 5 and advances number only when each value follows its
 * predecessor, resetting to 0 otherwise. Reaching 5 makes Update, once, trigger the animation,
 * play a sound, activate SceneChange and store NUM as 5, which Start reads to restore the solved
 * state on later loads.
 */
using UnityEngine;

public class kakusikaidan : MonoBehaviour {
    public Animator ani;
    public int number;
    public GameObject SceneChange;
    bool stop;
    public AudioSource audi;
    public AudioClip SE1;
    public AudioClip SE2;
    void Start () {
        if (PlayerPrefs.GetInt("NUM") == 5)
        {
            number = 5;
        }
	}
	
	// Update is called once per frame
	void Update () {
		if(number == 5 && stop != true)
        {
            ani.SetTrigger("ON");
            stop = true;
            PlayerPrefs.SetInt("NUM", 5);
            SceneChange.SetActive(true);
            audi.PlayOneShot(SE1);
        }
	}
    void act(int num)
    {
        audi.PlayOneShot(SE2);
        // Example: 1,2,3,4,5 ends at 5; 1,2,4 resets to 0 at the 4; a 1 always restarts at 1, even
        // mid-sequence.
        switch (num)
        {
            case 1:
                number = 1;
                break;
            case 2:
                if (number == 1)
                {
                    number = 2;
                }
                else number= 0;
                break;
            case 3:
                if (number == 2)
                {
                    number =3;
                }
                else number = 0;
                break;
            case 4:
                if (number == 3)
                {
                    number = 4;
                }
                else number = 0;
                break;
            case 5:
                if (number == 4)
                {
                    number = 5;
                }
                else number = 0;
                break;

        }
    }
}
