/*
 * Swaps the car texture on request: Skin_Change loads "carskin/car_<car>_<g_n_Type>_<color>"; car
 * 3, type 0, color 2 gives "carskin/car_3_0_2".
 */
using UnityEngine;

public class carSkin : MonoBehaviour {

    public int g_n_Type = 0;


    void Start () 
    {

    }
	
	void Update () 
    {
	
	}

    public void Skin_Change(int _nCarID, int _nColor)
    {
        string strFileName = "car_" + _nCarID.ToString() + "_" + g_n_Type.ToString() + "_" + _nColor.ToString();

        this.renderer.material.mainTexture = Resources.Load("carskin/" + strFileName) as Texture;
    }
}
