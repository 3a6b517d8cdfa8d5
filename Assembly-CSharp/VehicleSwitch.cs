using UnityEngine;

public class VehicleSwitch : MonoBehaviour 
{
	public Texture vehicle1Texture;
	public Texture vehicle2Texture;
	public Texture vehicle3Texture;
	// Use this for initialization
	void Start () 
	{
		// Only vehicle ids 3, 4 and 5 have a skin; any other value leaves the material's texture
		// unchanged.
		switch (UserPrefs.currentVehicle) 
		{ 
			case 3: 
			renderer.material.mainTexture = vehicle1Texture;
			break;
		case 4: 
			renderer.material.mainTexture = vehicle2Texture;
			break;
		case 5: 
			renderer.material.mainTexture = vehicle3Texture;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
