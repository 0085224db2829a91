/*
 * At start, copies the inspector's scene ID into the static g_s_nSceneID and sets g_bLoad_Done.
 * clsWayPoint holds a centre point with left and right points, their directions and their lengths.
 */
using UnityEngine;
using System.Collections.Generic;
public class gDat_Battle : MonoBehaviour {

    public int g_nSceneID = 0;
    public static int g_s_nSceneID = 0;
    int g_nGameMode = 1;


    public static int ntest = 0;

    public static bool g_bLoad_Done = false;



    public class clsWayPoint
    {
    public Vector3 v3Centre = Vector3.zero;
    public Vector3 v3Left = Vector3.zero;
    public Vector3 v3Right = Vector3.zero;
    public Vector3 v3Left_Dir = Vector3.zero;
    public Vector3 v3Right_Dir = Vector3.zero;

    public float fLen_Left = 0;
    public float fLen_Right = 0;
    }



    //---------------------------
    public static List<clsWayPoint> lis_WayPoint;
    void Start () 
    {
        g_s_nSceneID = g_nSceneID;
        g_bLoad_Done = true;
	}
}
