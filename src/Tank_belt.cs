/*
 * Scrolls a track texture: each call to moving advances a stored UV offset and applies it to one
 * material of this object's renderer.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Tank_belt : MonoBehaviour {
  	public int materialIndex = 0;
  	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
  	private Vector2 uvOffset = Vector2.zero;
    public string textureName = "_MainTex";
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    public void moving(float fDir, float fScale)
    {
        uvAnimationRate.x = fDir ;
        // With fDir 1, fScale 2 and a 0.02 s frame, offset.x grows by 0.04; the offset still
        // accumulates while the renderer is disabled.
        uvOffset += (uvAnimationRate * Time.deltaTime * fScale);
        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset (textureName, uvOffset);
        }
    }
}
