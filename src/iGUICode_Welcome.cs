/*
 * Fades the welcome image out over four frames, then saves a status value, sets the world GUI
 * stage and loads scene index 1.
 */
using UnityEngine;
using iGUI;

public class iGUICode_Welcome : MonoBehaviour {
	#region variables
	// widgets
    [HideInInspector]
    public iGUIContainer container1;
    [HideInInspector]
    public iGUIImage image1;
    // windows
    [HideInInspector]
    public iGUIRoot root1;
    #endregion variables
    #region initialization
	void Awake()
	{
        instance = this;
    }
    #endregion initialization

    private static iGUICode_Welcome instance;
    public static iGUICode_Welcome getInstance()
    {
        return instance;
    }

    /// <summary>
    /// Steps of 0.5 from 1.5 leave the image untouched on frames one and two, then set opacity 0.5
    /// and 0.0; frame four drops below zero.
    /// </summary>
    private float g_fOpacity = 1.5f;

    void Update()
    {
        if (g_fOpacity < 1.0f)
        {
            image1.opacity = g_fOpacity;
        }

        g_fOpacity -= 0.5f;

        if (g_fOpacity < 0.0f)
        {
            PreviewLabs.PlayerPrefs.SetInt("WordGUIStatus", 555);
            GlobalParam.g_nWorldGUIStage = 10;
            Application.LoadLevel(1);
        }

    }
}
