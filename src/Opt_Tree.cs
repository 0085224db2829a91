/*
 * Swaps the shader on each material of this object's renderer to a transparent variant chosen by a
 * quality level, but only when XML_DB.g_lis_GV_I holds more than 55 entries.
 */
using UnityEngine;

public class Opt_Tree : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	
	
	
	// TREES
	public void				ShaderUpdate(int nQuality)
	{
	    if(XML_DB.g_lis_GV_I.Count>55)
	    {
		for(int i=0; i < this.renderer.materials.Length; i++)
		{	 
		    // Quality values other than 1, 2 and 3 leave the shaders unchanged.
		    switch( nQuality )
		    {
			    // Tree
				case 3: { this.renderer.materials[ i ].shader = Shader.Find("Transparent/Cutout/Diffuse");     break;}
				case 2: { this.renderer.materials[ i ].shader = Shader.Find("Transparent/Diffuse");     break;}
				case 1: { this.renderer.materials[ i ].shader = Shader.Find("Transparent/VertexLit");       break;}
		    }
		    
		}
	    }
	}



}
