/*
 * Drives the game scripts through the stub engine and checks what they leave behind. Tests build
 * objects by hand, set the static keys and axes in Input, and send Start, Update, OnRenderImage or
 * script commands through SendMessage. They then assert on the shown camera, lives and score, the
 * board's rotation and effect material values. The last test feeds Main a fixed input and compares
 * its printed lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// ControllerData and Input are static, so every test stays in this one class and runs in turn.
public class ScriptTests {

	static CameraUpdater NewCameraUpdater(){
		GameObject main = new GameObject();
		CameraUpdater updater = main.AddComponent<CameraUpdater>();
		updater.controllerData = main.AddComponent<ControllerData>();
		updater.camera0 = new GameObject().AddComponent<Camera>();
		updater.camera1 = new GameObject().AddComponent<Camera>();
		updater.camera2 = new GameObject().AddComponent<Camera>();
		return updater;
	}

	/// <summary>
	/// Replaces the held keys before sending Update but leaves Input.axes alone, so axis values set
	/// earlier, even by another test, still apply in this frame.
	/// </summary>
	static void Frame(GameObject obj, params string[] keys){
		Input.keysHeld.Clear();
		Input.keysHeld.AddRange(keys);
		obj.SendMessage("Update");
	}

	static void Send(GameObject obj, string message, int times){
		for(int i = 0; i < times; i++){
			obj.SendMessage(message);
		}
	}

	static void Render(GameObject cam, int width, int height){
		cam.SendMessage("OnRenderImage", new RenderTexture(width, height, 0), new RenderTexture(width, height, 0));
	}

	static bool[] Shown(CameraUpdater updater){
		return new bool[] { updater.camera0.enabled, updater.camera1.enabled, updater.camera2.enabled };
	}

	static void AssertRotation(double x, double y, double z, double w, Quaternion rotation){
		Assert.Equal(x, rotation.x, 5);
		Assert.Equal(y, rotation.y, 5);
		Assert.Equal(z, rotation.z, 5);
		Assert.Equal(w, rotation.w, 5);
	}

	[Fact]
	public void KeysShowOneCameraAndTheLowerKeyWins(){
		CameraUpdater updater = NewCameraUpdater();
		for(int i = 1; i <= 3; i++){
			Frame(updater.gameObject, i.ToString());
			Assert.Equal(new bool[] { i == 1, i == 2, i == 3 }, Shown(updater));
			Assert.Equal(i, updater.controllerData.GetCameraPref());
		}
		Frame(updater.gameObject, "3", "2");
		Assert.Equal(new bool[] { false, true, false }, Shown(updater));
		Assert.Equal(2, updater.controllerData.GetCameraPref());
	}

	[Fact]
	public void NewCameraUpdaterAppliesTheStoredPref(){
		// The pref is set through a ControllerData on an unrelated object, so a fresh updater
		// showing camera 3 on an empty frame means the pref outlives that instance.
		Frame(new GameObject().AddComponent<ControllerData>().gameObject, "3");
		CameraUpdater updater = NewCameraUpdater();
		Frame(updater.gameObject);
		Assert.Equal(new bool[] { false, false, true }, Shown(updater));
	}

	[Fact]
	public void LivesAndScoreAreSharedAndUnbounded(){
		ControllerData a = new GameObject().AddComponent<ControllerData>();
		ControllerData b = new GameObject().AddComponent<ControllerData>();
		// Traced across both instances, lives go 3, 4, 6, 5, -5 and score goes 0, 1, 6, -4, which
		// is why b reads -5 and -4 though most calls went to a.
		a.SetLives(3);
		a.AddLife();
		b.AddLives(2);
		a.SubtractLife();
		b.SubtractLives(10);
		a.SetScore(0);
		a.Score1();
		b.Score5();
		a.AddToScore(-10);
		Assert.Equal(new int[] { -5, -4 }, new int[] { b.GetLives(), b.GetScore() });
	}

	static TiltControl Tilt(TiltControl.RotationAxes axes){
		GameObject board = new GameObject();
		if(axes == TiltControl.RotationAxes.RotXAndY){
			board.AddComponent<Rigidbody>();
		}
		TiltControl tilt = board.AddComponent<TiltControl>();
		tilt.axes = axes;
		board.SendMessage("Start");
		Input.axes["Horizontal"] = 100F;
		Input.axes["Vertical"] = -100F;
		Frame(board);
		return tilt;
	}

	[Fact]
	public void TiltFollowsTheAxesWithinTheLimits(){
		double s = Math.Sin(5 * Math.PI / 180), c = Math.Cos(5 * Math.PI / 180);
		TiltControl tilt = Tilt(TiltControl.RotationAxes.RotXAndY);
		Assert.True(tilt.rigidbody.freezeRotation);
		// A quaternion holds the half angle, so (0, sin 5°, 0, cos 5°) is a 10-degree turn about
		// y; the combined value equals the Hamilton product (0, 0, -s, c) * (s, 0, 0, c).
		AssertRotation(c * s, -s * s, -s * c, c * c, tilt.transform.rotation);
		AssertRotation(0, s, 0, c, Tilt(TiltControl.RotationAxes.RotX).transform.rotation);
		AssertRotation(s, 0, 0, c, Tilt(TiltControl.RotationAxes.RotY).transform.rotation);
		// 370 and -370 are expected back as 10 and -10 inside the limits, while 730 is expected at
		// the upper limit 90.
		Assert.Equal(new float[] { 10F, -10F, 90F }, new float[] { TiltControl.ClampAngle(370F, -90F, 90F), TiltControl.ClampAngle(-370F, -90F, 90F), TiltControl.ClampAngle(730F, -90F, 90F) });
	}

	[Fact]
	public void ReverseTiltsBackAndResetGoesToIdentity(){
		GameObject board = new GameObject();
		TiltControl tilt = board.AddComponent<TiltControl>();
		tilt.transform.rotation = new Quaternion(1F, 0F, 0F, 0F);
		board.SendMessage("Start");
		Input.axes["Horizontal"] = 1F;
		Input.axes["Vertical"] = 0F;
		Frame(board);
		board.SendMessage("toggleReverse");
		Frame(board);
		AssertRotation(1, 0, 0, 0, tilt.transform.rotation);
		board.SendMessage("resetRotation");
		Input.axes["Horizontal"] = 0F;
		Frame(board);
		AssertRotation(0, 0, 0, 1, tilt.transform.rotation);
	}

	[Fact]
	public void MotionBlurHandsTheClampedAmountAndKeepsTheFrameSize(){
		GameObject cam = new GameObject();
		MotionBlur2 blur = cam.AddComponent<MotionBlur2>();
		blur.blurAmount = 0.8F;
		Render(cam, 640, 480);
		Assert.Equal(0.2, blur.material.GetFloat("_AccumOrig"), 5);
		RenderTexture accum = blur.material.GetTexture("_AccumTexture");
		Render(cam, 640, 480);
		Assert.Same(accum, blur.material.GetTexture("_AccumTexture"));
		Send(cam, "OnDisable", 1);
		Render(cam, 640, 480);
		Assert.NotSame(accum, blur.material.GetTexture("_AccumTexture"));
		Render(cam, 640, 200);
		Assert.Equal(200, blur.material.GetTexture("_AccumTexture").height);
		// StartRunsOneFramePerLine expects a 0.1 step (one blurUp turns 0.8 into _AccumOrig 0.1),
		// so three steps up pass 1 and twelve down pass 0, and both checks hit the clamp.
		Send(cam, "blurUp", 3);
		Render(cam, 640, 200);
		Assert.Equal(0.0, blur.material.GetFloat("_AccumOrig"), 5);
		Send(cam, "blurDown", 12);
		Render(cam, 640, 200);
		Assert.Equal(1.0, blur.material.GetFloat("_AccumOrig"), 5);
	}

	[Fact]
	public void VortexHandsAngleCenterAndRadius(){
		GameObject cam = new GameObject();
		VortexEffect2 vortex = cam.AddComponent<VortexEffect2>();
		vortex.radius = 0.4F;
		vortex.center = new Vector3(0.5F, 0.25F, 0F);
		Send(cam, "changeAngleUp", 3);
		Send(cam, "changeAngleDown", 1);
		// Three steps up and one down are expected to leave 2 degrees, which reach the material in
		// radians through RenderDistortion.
		Render(cam, 640, 480);
		Assert.Equal(2 * Math.PI / 180, vortex.material.GetFloat("_Angle"), 5);
		Assert.Equal(0.4, vortex.material.GetFloat("_Radius"), 5);
		Assert.Equal(0.25F, vortex.material.GetVector("_Center").y);
	}

	[Fact]
	public void StartRunsOneFramePerLine(){
		Application.loadedLevelName = "";
		// On the first line, key 2 shows camera1, lives and score are set, and one blurUp gives
		// _AccumOrig 0.1; the empty level name gives the double space. The second line holds q and
		// sets Horizontal to 1, and camera1 stays shown without its key.
		Console.SetIn(new StringReader("2 SetLives:2 SetScore:0 blurUp\nHorizontal=1 q\n"));
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Main();
		Assert.Equal("camera1 lives 2 score 0 level  rotation (0, 0, 0, 1) _AccumOrig 0.1\n"
			+ "camera1 lives 2 score 0 level preloader rotation (0, 0, -0.009, 1) _AccumOrig 0.1\n", output.ToString());
	}
}
