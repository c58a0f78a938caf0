/*
 * Caps the application's frame rate to the FPS field when the object wakes, and keeps that object
 * alive across scene loads so the cap stays in force.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UpdateFrame : MonoBehaviour
{
    const float fpsMeasurePeriod = 0.5f;
    int m_FpsAccumulator;
    float m_FpsNextPeriod;
    int m_CurrentFps;
    const string display = "{0} FPS";

    public Text m_Text;
    public int FPS = 30;
    // Use this for initialization
    void Awake()
    {
        // Read in Awake, so changing FPS later in the Inspector has no effect until the object is
        // created again.
        Application.targetFrameRate = FPS;
        m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
        DontDestroyOnLoad(gameObject);

    }

    // Update is called once per frame
    void Update()
    {
    }
}
