using UnityEngine;

/// <summary>
/// The missile launcher of a tank model: its children are the launcher models, one shown at a time.
/// </summary>
public class Shoot_Missile : MonoBehaviour {

	public void BodyShow(int nModel)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == nModel);
		}
	}
}
