/*
 * On start, writes default on/off values for six check_box preferences whenever the play_init
 * preference reads as zero.
 */
using UnityEngine;

public class PlayerPref_init : MonoBehaviour
{


    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh install with no play_init saved also
        // takes this branch.
        if (PlayerPrefs.GetInt("play_init") == 0)
        {

            PlayerPrefs.SetInt("check_box1", 1);
            PlayerPrefs.SetInt("check_box3",1);
            PlayerPrefs.SetInt("check_box6", 1);

            PlayerPrefs.SetInt("check_box2", 0);
            PlayerPrefs.SetInt("check_box4", 0);
            PlayerPrefs.SetInt("check_box5", 0);
        }
    }

    void Update()
    {
  
    }
}
