/*
 * Builds the achievements screen from saved progress. Start reads fifteen stored integer flags and
 * places one icon prefab per flag, choosing the active or inactive version by the flag's value.
 * The flags are written elsewhere in this code when an achievement unlocks, for example by
 * AnimalClick and Clock, and this screen only reads them. The icons are created once when the
 * scene starts, so they show the saved state at load time.
 */
using UnityEngine;

public class Achivments : MonoBehaviour
{
    /// <summary>
    /// Holds one flag per achievement. Index i mirrors the saved key numbered i + 1, so index 2
    /// holds fa3. A missing key reads as 0, which means locked.
    /// </summary>
    int[] Archivments = new int[15];

    void Start()
    {
        Archivments[0] = PlayerPrefs.GetInt("fa1", 0);
        Archivments[1] = PlayerPrefs.GetInt("fa2", 0);
        Archivments[2] = PlayerPrefs.GetInt("fa3", 0);
        Archivments[3] = PlayerPrefs.GetInt("fa4", 0);
        Archivments[4] = PlayerPrefs.GetInt("fa5", 0);
        Archivments[5] = PlayerPrefs.GetInt("fa6", 0);
        Archivments[6] = PlayerPrefs.GetInt("fa7", 0);
        Archivments[7] = PlayerPrefs.GetInt("fa8", 0);
        Archivments[8] = PlayerPrefs.GetInt("fa9", 0);
        Archivments[9] = PlayerPrefs.GetInt("fa10", 0);
        Archivments[10] = PlayerPrefs.GetInt("fa11", 0);
        Archivments[11] = PlayerPrefs.GetInt("fa12", 0);
        Archivments[12] = PlayerPrefs.GetInt("fa13", 0);
        Archivments[13] = PlayerPrefs.GetInt("fa14", 0);
        Archivments[14] = PlayerPrefs.GetInt("fa15", 0);

        // Each flag chooses between two prefab paths: exactly 0 loads the inactive icon and any
        // other value loads the active one. Icons sit in three columns at x -3.89, -0.91 and 2.15,
        // with five rows per column from y 1.65 down to -2.45. For example, after AnimalClick sets
        // fa3 to 1, index 2 is 1 and the rabbit icon at (-3.89, -0.42) is the active one.
        Instantiate(Resources.Load(Archivments[0]==0 ? "Achiv/open_normal_mode_noactive" : "Achiv/open_normal_mode_active"), new Vector3(-3.89f, 1.65f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[1]==0 ? "Achiv/7_alarms_noactive" : "Achiv/7_alarms_active"), new Vector3(-3.89f, 0.64f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[2]==0 ? "Achiv/20_rabbits_noactive" : "Achiv/20_rabbits_active"), new Vector3(-3.89f, -0.42f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[3]==0 ? "Achiv/20_dogs_noactive" : "Achiv/20_dogs_active"), new Vector3(-3.89f, -1.48f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[4]==0 ? "Achiv/20_cats_noactive" : "Achiv/20_cats_active"), new Vector3(-3.89f, -2.45f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        // The second column starts here and reuses the same five row heights.
        Instantiate(Resources.Load(Archivments[5]==0 ? "Achiv/open_hard_mode_noactive" : "Achiv/open_hard_mode_active"), new Vector3(-0.91f, 1.65f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[6]==0 ? "Achiv/20_pigs_noactive" : "Achiv/20_pigs_active"), new Vector3(-0.91f, 0.64f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[7]==0 ? "Achiv/20_cows_noactive" : "Achiv/20_cows_active"), new Vector3(-0.91f, -0.42f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[8]==0 ? "Achiv/20_chiken_noactive" : "Achiv/20_chiken_active"), new Vector3(-0.91f, -1.48f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[9]==0 ? "Achiv/10_lvl_noactive" : "Achiv/10_lvl_active"), new Vector3(-0.91f, -2.45f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[10] == 0 ? "Achiv/20_lvl_noactive" : "Achiv/20_lvl_active"), new Vector3(2.15f, 1.65f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[11] == 0 ? "Achiv/30_lvl_noactive" : "Achiv/30_lvl_active"), new Vector3(2.15f, 0.64f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[12] == 0 ? "Achiv/play_all_noactive" : "Achiv/play_all_active"), new Vector3(2.15f, -0.42f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[13] == 0 ? "Achiv/500_hard_noactive" : "Achiv/500_hard_active"), new Vector3(2.15f, -1.48f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load(Archivments[14] == 0 ? "Achiv/650_hard_noactive" : "Achiv/650_hard_active"), new Vector3(2.15f, -2.45f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
    }

    void Update()
    {

    }
}
