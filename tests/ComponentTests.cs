using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentTests {

	[Fact]
	public void OrbitCameraZoomsWithinItsRangeAndOrbits() {
		World.play();
		OrbitCamera camera = Object.FindObjectsOfType<OrbitCamera>()[0];
		Input.axes["Mouse ScrollWheel"] = 1;
		World.frames(1);
		Assert.Equal(camera.distanceMin, camera.distance);
		Assert.Equal(camera.distance, Vector3.Distance(camera.transform.position, camera.target.position), 3);
		Input.axes["Mouse ScrollWheel"] = -1;
		World.frames(1);
		Assert.Equal(camera.distanceMin + 5, camera.distance);
		Input.axes["Mouse ScrollWheel"] = -10;
		World.frames(1);
		Assert.Equal(camera.distanceMax, camera.distance);
		Input.axes.Clear();
		Input.axes["Mouse X"] = 1;
		Input.held.Add("Mouse1");
		Vector3 offset = camera.transform.position - camera.target.position;
		World.frames(10);
		Assert.True(Vector3.Distance(offset, camera.transform.position - camera.target.position) > 1);
	}

	[Fact]
	public void CharacterShipMovesForwardTurnsAboutItsPivotAndHovers() {
		World.load("Empty");
		GameObject ship = new GameObject("Character");
		Rigidbody body = ship.AddComponent<Rigidbody>();
		body.useGravity = false;
		ship.AddComponent<CharacterController>();
		PlayerControl control = ship.AddComponent<PlayerControl>();
		control.pivot = new GameObject("Pivot").transform;
		control.pivot.position = new Vector3(5, 0, 0);
		Input.axes["Vertical"] = 1;
		World.frames(50);
		Vector3 at = ship.transform.position;
		Assert.True(at.z > 0.1f && at.y < 0 && at.x == 0);
		Input.axes["Horizontal"] = 1;
		World.frames(50);
		Assert.True(ship.transform.rotation.y > 0.01f && ship.transform.position.x != 0);
		new GameObject("Ground").AddComponent<BoxCollider>().transform.position = ship.transform.position + Vector3.up * -2;
		World.frames(1);
		Assert.True(body.velocity.y > 0);
	}

	[Fact]
	public void CarSetsTorqueOnMotorAxlesAndSteerOnSteeringAxles() {
		World.load("Empty");
		SimpleCarController car = new GameObject("Car").AddComponent<SimpleCarController>();
		WheelCollider wheel() => new GameObject("Wheel").AddComponent<WheelCollider>();
		AxleInfo front = new AxleInfo { leftWheel = wheel(), rightWheel = wheel(), steering = true };
		AxleInfo rear = new AxleInfo { leftWheel = wheel(), rightWheel = wheel(), motor = true };
		car.axleInfos = new List<AxleInfo> { front, rear };
		car.maxMotorTorque = 400;
		car.maxSteeringAngle = 30;
		Input.axes["Vertical"] = 1;
		Input.axes["Horizontal"] = -0.5f;
		World.frames(1);
		Assert.Equal((-15f, -15f, 0f), (front.leftWheel.steerAngle, front.rightWheel.steerAngle, front.leftWheel.motorTorque));
		Assert.Equal((400f, 400f, 0f), (rear.leftWheel.motorTorque, rear.rightWheel.motorTorque, rear.leftWheel.steerAngle));
	}

	[Fact]
	public void TrailDestroysWhatCrossesAnOlderSegmentButACharacter() {
		World.load("Empty");
		TrailRendererCollider trail = new GameObject("Trail").AddComponent<TrailRendererCollider>();
		trail.minVertexDistance = 1;
		GameObject box = new GameObject("Box");
		box.AddComponent<BoxCollider>().transform.position = new Vector3(1, 0, 0);
		GameObject character = new GameObject("Character");
		character.AddComponent<CharacterController>().transform.position = new Vector3(3, 0, 0);
		for(int x = 0; x <= 4; x += 2) {
			trail.transform.position = new Vector3(x, 0, 0);
			World.frames(1);
		}
		Assert.False(box);
		trail.transform.position = new Vector3(6, 0, 0);
		World.frames(1);
		Assert.True(character);
	}

	[Fact]
	public void ReleasingSpacePostsPan() {
		World.load("Empty");
		new GameObject("Sound").AddComponent<TriggerWwiseEvent>();
		Input.held.Add("Space");
		World.frames(1);
		Assert.Empty(AkSoundEngine.posted);
		Input.held.Clear();
		World.frames(1);
		Assert.Equal(new[] { "pan" }, AkSoundEngine.posted);
	}
}
