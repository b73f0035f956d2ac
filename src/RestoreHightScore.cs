/*
 * On click, erases saved progress: it sets every listed PlayerPrefs key to 0, writes them to disk
 * and reports zero values to the hosting web page, then plays the attached sound.
 */
using UnityEngine;

public class RestoreHightScore : MonoBehaviour
{
    void Start()
    {
    
    }
    void OnMouseDown()
    {
        // Zeroing the Y, N and H scores relocks the normal and hard mode panels, because
        // ModeDlgNormal and ModeDlgHard unlock only at a stored score of 500 or more.
        PlayerPrefs.SetInt("faHighScoreY", 0);
        PlayerPrefs.SetInt("faHighScoreN", 0);
        PlayerPrefs.SetInt("faHighScoreH", 0);
        PlayerPrefs.SetInt("faHighScoreM", 0);
        
        // Nineteen numbered keys are cleared here, including the four fa13x keys.
        PlayerPrefs.SetInt("fa1", 0);
        PlayerPrefs.SetInt("fa2", 0);
        PlayerPrefs.SetInt("fa3", 0);
        PlayerPrefs.SetInt("fa4", 0);
        PlayerPrefs.SetInt("fa5", 0);
        PlayerPrefs.SetInt("fa6", 0);
        PlayerPrefs.SetInt("fa7", 0);
        PlayerPrefs.SetInt("fa8", 0);
        PlayerPrefs.SetInt("fa9", 0);
        PlayerPrefs.SetInt("fa10", 0);
        PlayerPrefs.SetInt("fa11", 0);
        PlayerPrefs.SetInt("fa12", 0);
        PlayerPrefs.SetInt("fa13", 0);
        PlayerPrefs.SetInt("fa131", 0);
        PlayerPrefs.SetInt("fa132", 0);
        PlayerPrefs.SetInt("fa133", 0);
        PlayerPrefs.SetInt("fa134", 0);
        PlayerPrefs.SetInt("fa14", 0);
        PlayerPrefs.SetInt("fa15", 0);

        PlayerPrefs.SetInt("faScoreKiz10", 0);
        // ExternalCall invokes the named JavaScript function on the hosting page: once here for
        // the score stat, then once for each of fifteen achievement codes.
        Application.ExternalCall("Kiz10API.submitStat", "score", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod1", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod2", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod3", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod4", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod5", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod6", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod7", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod8", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod9", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod10", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod11", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod12", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod13", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod14", 0);
        Application.ExternalCall("Kiz10API.submitAchievProgress", "cod15", 0);

        // Save writes the changes to disk now rather than waiting for the application to quit.
        PlayerPrefs.Save();
        audio.Play();
    }
    void Update()
    {
    
    }
}
