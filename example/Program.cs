// The start: does the engine's part for one scene, one frame for each line of standard input.
using System;
using UnityEngine;

public class Program {

	/// <summary>
	/// Passes the message to each object in array order; each object calls it on every component
	/// that has a method of that name, with args as the argument list.
	/// </summary>
	static void Send(GameObject[] scene, string message, params object[] args){
		foreach(GameObject obj in scene){
			obj.SendMessage(message, args);
		}
	}

	public static void Main(){
		GameObject main = new GameObject();
		ControllerData controllerData = main.AddComponent<ControllerData>();
		CameraUpdater cameraUpdater = main.AddComponent<CameraUpdater>();
		cameraUpdater.controllerData = controllerData;
		Camera[] cameras = { new GameObject().AddComponent<Camera>(), new GameObject().AddComponent<Camera>(), new GameObject().AddComponent<Camera>() };
		cameraUpdater.camera0 = cameras[0];
		cameraUpdater.camera1 = cameras[1];
		cameraUpdater.camera2 = cameras[2];
		MotionBlur2 blur = cameras[1].gameObject.AddComponent<MotionBlur2>();
		blur.blurAmount = 0.8F;
		VortexEffect2 vortex = cameras[2].gameObject.AddComponent<VortexEffect2>();
		vortex.radius = 0.5F;
		vortex.center = new Vector3(0.5F, 0.5F, 0F);
		GameObject board = new GameObject();
		board.AddComponent<Rigidbody>();
		TiltControl tilt = board.AddComponent<TiltControl>();
		// Every message reaches the scripts in this order, so main's ControllerData and
		// CameraUpdater act before the cameras and the board.
		GameObject[] scene = { main, cameras[0].gameObject, cameras[1].gameObject, cameras[2].gameObject, board };
		Send(scene, "Awake");
		Send(scene, "Start");

		string line;
		while((line = Console.ReadLine()) != null){
			// A key held (1), an axis value (Horizontal=1), or a message with an int argument or none.
			Input.keysHeld.Clear();
			Input.axes.Clear();
			foreach(string word in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)){
				// Splitting on both signs makes parts[0] the name and parts[1] the value:
				// Horizontal=1 sets an axis, SetLives:2 sends SetLives(2), 2 is held as a key and
				// blurUp is sent with no argument.
				string[] parts = word.Split('=', ':');
				if(word.Contains("=")){
					Input.axes[parts[0]] = float.Parse(parts[1]);
				}
				else if(word.Contains(":")){
					Send(scene, parts[0], int.Parse(parts[1]));
				}
				else if(word.Length == 1){
					Input.keysHeld.Add(word);
				}
				else{
					Send(scene, word);
				}
			}
			Send(scene, "Update");

			// The first enabled camera counts as shown, and it is the only one sent OnRenderImage,
			// with new 640×480 textures each frame.
			int shown = Array.FindIndex(cameras, c => c.enabled);
			cameras[shown].gameObject.SendMessage("OnRenderImage", new RenderTexture(640, 480, 0), new RenderTexture(640, 480, 0));
			Quaternion r = tilt.transform.rotation;
			string text = string.Format("camera{0} lives {1} score {2} level {3} rotation ({4:0.###}, {5:0.###}, {6:0.###}, {7:0.###})",
				shown, controllerData.GetLives(), controllerData.GetScore(), Application.loadedLevelName, r.x, r.y, r.z, r.w);
			// Only the effect that just rendered is read, because the stub Material throws for a
			// name that was never set.
			if(shown == 1){
				text += string.Format(" _AccumOrig {0:0.###}", blur.material.GetFloat("_AccumOrig"));
			}
			else if(shown == 2){
				text += string.Format(" _Angle {0:0.###}", vortex.material.GetFloat("_Angle"));
			}
			Console.WriteLine(text);
		}
	}
}
