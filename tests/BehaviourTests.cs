using UnityEngine;
using Xunit;

public class BehaviourTests : SceneTest
{
	[Fact]
	public void LookAtBehaviourFacesItsTarget()
	{
		LookAtBehaviour marker = Make("Marker", Vector3.zero).AddComponent<LookAtBehaviour>();
		LookAtBehaviour idle = Make("Idle", Vector3.zero).AddComponent<LookAtBehaviour>();
		marker.Target = Make("Target", new Vector3(3, 4, 0)).transform;
		Engine.Run(.1f);
		AssertFacing(marker.transform, new Vector3(3, 4, 0));
		// idle gets no Target and is expected to keep its starting facing, +z.
		AssertFacing(idle.transform, Vector3.forward);
	}

	[Fact]
	public void LookAtCameraBehaviourTurnsAboutTheVerticalToTheCamera()
	{
		LookAtCameraBehaviour sign = Make("Sign", Vector3.zero).AddComponent<LookAtCameraBehaviour>();
		Engine.Run(.1f);
		AssertFacing(sign.transform, Vector3.forward);
		GameObject camera = Make("Camera", new Vector3(5, 10, 0));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Engine.Run(.1f);
		// The camera is at (5, 10, 0), yet the sign is expected to face level along +x: only its
		// turn about y follows the camera.
		AssertFacing(sign.transform, new Vector3(1, 0, 0));
	}

	[Fact]
	public void RotateBehaviourTurnsByRotationAmountEachSecond()
	{
		RotateBehaviour pickup = Make("Pickup", Vector3.zero).AddComponent<RotateBehaviour>();
		pickup.RotationAmount = new Vector3(0, 90, 0);
		Engine.Run(1);
		// 60 frames at 90 degrees per second make a quarter turn about y, taking forward from +z
		// to +x.
		AssertFacing(pickup.transform, new Vector3(1, 0, 0));
	}

	[Fact]
	public void ScrollBehaviourScrollsTheChosenMaterialWhileShown()
	{
		GameObject river = Make("River", Vector3.zero);
		Renderer renderer = river.AddComponent<Renderer>();
		renderer.materials = new[] { new Material(), new Material() };
		ScrollBehaviour scroll = river.AddComponent<ScrollBehaviour>();
		scroll.materialIndex = 1;
		scroll.uvAnimationRate = new Vector2(.5f, 0);
		Engine.Run(1);
		Assert.Equal(.5f, renderer.materials[1].GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(0, renderer.materials[0].GetTextureOffset("_MainTex").x);
		renderer.enabled = false;
		Engine.Run(1);
		Assert.Equal(.5f, renderer.materials[1].GetTextureOffset("_MainTex").x, 3);
		renderer.enabled = true;
		Engine.Run(1f / 60);
		// One shown frame adds only 0.5 / 60, so passing 1 means the hidden second's 0.5 is
		// expected to count too.
		Assert.True(renderer.materials[1].GetTextureOffset("_MainTex").x > 1);
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 1)]
	[InlineData(5, 2)]
	[InlineData(2, -1)]
	public void VehicleSwitchPutsTheVehiclesTextureOn(int vehicle, int skin)
	{
		UserPrefs.currentVehicle = vehicle;
		GameObject car = Make("Player", Vector3.zero);
		Texture plain = new Texture();
		Texture[] skins = { new Texture(), new Texture(), new Texture() };
		car.AddComponent<Renderer>().material.mainTexture = plain;
		VehicleSwitch vehicleSwitch = car.AddComponent<VehicleSwitch>();
		vehicleSwitch.vehicle1Texture = skins[0];
		vehicleSwitch.vehicle2Texture = skins[1];
		vehicleSwitch.vehicle3Texture = skins[2];
		// The textures are assigned before this frame, in which VehicleSwitch gets Awake and
		// Start.
		Engine.Run(1f / 60);
		Assert.Same(skin < 0 ? plain : skins[skin], vehicleSwitch.renderer.material.mainTexture);
	}

	[Fact]
	public void WalkControllerReversesAfterTwoSecondsAndTurnsBackAfterFour()
	{
		GameObject walker = Make("Walker", Vector3.zero);
		Animator animator = walker.AddComponent<Animator>();
		walker.AddComponent<WalkController>();
		Engine.Run(2.1f);
		Assert.True(animator.GetBool("isReverse"));
		AssertFacing(walker.transform, Vector3.forward);
		Engine.Run(2);
		Assert.False(animator.GetBool("isReverse"));
		// After 4.1 seconds the walker is expected to face -z, a half turn from its start.
		AssertFacing(walker.transform, new Vector3(0, 0, -1));
	}

	[Fact]
	public void WaterEffectSpraysOnTheFirstTouchByThePlayerOnly()
	{
		GameObject tank = Make("Tank", Vector3.zero);
		tank.AddComponent<WaterEffect>();
		tank.AddComponent<Collider>();
		Make("SprayPos", new Vector3(0, 2, 0), tank);
		GameObject truck = Make("Truck", new Vector3(.5f, 0, 0));
		truck.AddComponent<Collider>();
		Engine.Run(.1f);
		Assert.Equal(0, Count("SteamSpray(Clone)"));

		GameObject player = Make("Player", new Vector3(0, 0, .5f));
		player.tag = "Player";
		player.AddComponent<Collider>();
		Engine.Run(.1f);
		Assert.Equal(1, Count("SteamSpray(Clone)"));
		Assert.Equal(2, GameObject.Find("SteamSpray(Clone)").transform.position.y);
		Engine.Run(4.8f);
		// Counting from the first touch, the spray should last past about 4.9 seconds and be gone
		// by about 5.2.
		Assert.Equal(1, Count("SteamSpray(Clone)"));
		Engine.Run(.3f);
		Assert.Equal(0, Count("SteamSpray(Clone)"));

		player.transform.position = new Vector3(0, 0, 5);
		Engine.Run(.1f);
		player.transform.position = Vector3.zero;
		Engine.Run(.1f);
		Assert.Equal(0, Count("SteamSpray(Clone)"));
	}

	[Fact]
	public void FadeOutTextFadesOutOverAHundredFrames()
	{
		GameObject text = Make("Text", Vector3.zero);
		Renderer renderer = text.AddComponent<Renderer>();
		text.AddComponent<fadeOutText>();
		Engine.Run(50f / 60);
		// The expected alpha falls by 0.01 per frame: 0.5 after 50 frames, 0 after 100.
		Assert.Equal(.5f, renderer.material.color.a, 3);
		Engine.Run(50f / 60);
		Assert.Equal(0, renderer.material.color.a, 3);
	}
}
