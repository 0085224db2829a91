/*
 * Swaps the shader on each material of this object's renderer to a reflective or vertex-lit
 * variant chosen by a quality level, but only when XML_DB.g_lis_GV_I holds more than 55 entries.
 */
using UnityEngine;

public class Opt_Reflect : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{	
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	
	
	
	
	// CAR
	public void				ShaderUpdate(int nQuality)
	{
	    if(XML_DB.g_lis_GV_I.Count>55)
	    {
		for(int i=0; i < this.renderer.materials.Length; i++)
		{	 
		    // Quality values other than 1, 2 and 3 leave the shaders unchanged.
		    switch( nQuality )
		    {
			    // Car	
				case 3: { this.renderer.materials[ i ].shader = Shader.Find("Reflective/Specular");     break;}
				case 2: { this.renderer.materials[ i ].shader = Shader.Find("Reflective/Diffuse");     break;}
				case 1: { this.renderer.materials[ i ].shader = Shader.Find("Mobile/VertexLit");       break;}
		    }
		    
		}
	    }
	}



}
