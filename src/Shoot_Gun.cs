using UnityEngine;

/// <summary>
/// The gun of a tank model: its children are the gun models, one shown at a time.
/// </summary>
public class Shoot_Gun : MonoBehaviour {

	public void BodyShow(int nModel)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == nModel);
		}
	}
}
